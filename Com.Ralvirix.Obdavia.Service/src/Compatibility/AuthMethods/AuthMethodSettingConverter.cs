/*
 * Migrates the stored authentication setting file in place. For Precedence data it reads and
 * decrypts the V1_0 setting, maps its method to a V1_2 AuthSetting, and writes the result back to
 * the same path with SecureSerializer.
 */
using System;
using System.IO;
using System.Reflection;
using Com.Ralvirix.Obdavia.Service.Repositories.VersionInfo;
using Com.Ralvirix.Obdavia.Service.Compatibility;
using log4net;
using Com.Ralvirix.Obdavia.Service.Local;
using Com.Ralvirix.Obdavia.Utility.Constants;
using Com.Ralvirix.Obdavia.Utility.Helper;

namespace Com.Ralvirix.Obdavia.Service.Compatibility.AuthMethods
{
    public class AuthMethodSettingConverter : IRepositoriesConverter
    {
        private static ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        private static readonly String DATA_FILE_PATH = Path.Combine(CommonConstants.SETTING_FOLDER, "AuthMethodSetting.dat");

        /// <summary>
        /// Only Precedence (v1.0) data is converted. Every other version leaves the file untouched.
        /// </summary>
        public void Convert(VersionType dataVersion)
        {
            // Any failure while reading, decrypting or writing surfaces as a
            // RepositoriesConverterException tagged AuthenticationInfoError, with the original
            // exception as the inner exception.
            try
            {
                switch (dataVersion)
                {
                    case VersionType.Precedence:
                        // A missing file means there is nothing to migrate, so returning early
                        // avoids creating one.
                        if (!File.Exists(DATA_FILE_PATH))
                        {
                            return;
                        }
                        SecureSerializer.Serialize(convertToV1_2AuthSetting(V1_0.AuthMethodSetting.Read(DATA_FILE_PATH)), DATA_FILE_PATH);
                        break;
                }
            }
            catch (Exception ex)
            {
                throw new RepositoriesConverterException(RepositoriesConverterError.AuthenticationInfoError,
                    "Convert authentication information failed", ex);
            }
        }

        /// <summary>
        /// Only LocalAuth maps to Local, while None, WindowsActiveDirectory and LDAP all become
        /// NoneAuth; for example, a V1_0 value of 4 yields AuthMethod.None with default LDAP
        /// fields.
        /// </summary>
        private static V1_2.AuthSetting convertToV1_2AuthSetting(V1_0.AuthMethodSetting oldSetting)
        {
            //ロカール認証か、指定無しか
            if (oldSetting.AuthMethod == V1_0.AuthMethodType.LocalAuth)
            {
                return V1_2.AuthSetting.LocalAuth;
            }

            return V1_2.AuthSetting.NoneAuth;
        }
    }
}
