/*
 * Version 1.2 local user entry written by the user converter. It is serialised as a data contract
 * holding the name, password and authority.
 */
using System;
using System.Runtime.Serialization;
using System.Security.Cryptography;
using Com.Ralvirix.Obdavia.Utility.Helper;

namespace Com.Ralvirix.Obdavia.Service.Compatibility.Users.V1_2
{
    /// <summary>
    /// Same data contract namespace as the program's LocalUserInfo, which reads LocalUser.dat.
    /// </summary>
    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/Com.Ralvirix.Obdavia.Authentication.AuthenticationProvider.Local")]
    public class LocalUserInfo
    {
        /// <summary>
        /// The ID is a fixed prefix followed by a 32-character hexadecimal GUID without hyphens, so
        /// each call yields a different key.
        /// </summary>
        public static string NewUniqueId()
        {
            return "[LOCALUSER]" + Guid.NewGuid().ToString("N");
        }

        [DataMember]
        public string UserName { get; set; }


        [DataMember]
        public string Password { get; set; }


        [DataMember]
        public Authority Authority { get; set; }


        // コンストラクタ
        public LocalUserInfo()
        {
            // The parameterless form gives empty strings and Operator authority rather than nulls.
            UserName = "";
            Password = "";
            Authority = Authority.Operator;
        }


        public LocalUserInfo(string userName, string password, Authority authority)
        {
            // A null name or a null password throws ArgumentNullException; the authority is not
            // checked.
            if (userName == null || password == null)
            {
                throw new ArgumentNullException("password must not be null");
            }

            UserName = userName;
            Password = password;
            this.Authority = authority;
        }

    }
}
