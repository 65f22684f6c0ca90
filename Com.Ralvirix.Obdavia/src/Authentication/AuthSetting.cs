using System;
using System.Runtime.Serialization;
using Com.Ralvirix.Obdavia.Authentication.AuthenticationProvider.Ldap;

namespace Com.Ralvirix.Obdavia.Authentication
{
    /// <summary>
    /// The authentication method and its LDAP server setting, stored in AuthMethodSetting.dat.
    /// The contract namespace is the one the converted files carry (Compatibility V1_2).
    /// </summary>
    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/Com.Ralvirix.Obdavia.Authentication")]
    public class AuthSetting
    {
        public AuthSetting()
        {
            AuthMethod = AuthMethod.None;
            LdapSetting = new LdapAuthSetting();
        }

        /// <summary>
        /// Deep copy; a missing LDAP part (a file written without it) becomes the default one.
        /// </summary>
        public AuthSetting(AuthSetting source)
        {
            AuthMethod = source.AuthMethod;
            LdapSetting = source.LdapSetting == null ? new LdapAuthSetting() : new LdapAuthSetting(source.LdapSetting);
        }

        [DataMember]
        public AuthMethod AuthMethod { get; set; }

        [DataMember]
        public LdapAuthSetting LdapSetting { get; set; }

        public bool IsValid
        {
            get
            {
                try
                {
                    Validate();
                    return true;
                }
                catch (InvalidAuthSettingException)
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// The LDAP part is only checked when LDAP is the method.
        /// </summary>
        /// <exception cref="InvalidAuthSettingException">unknown method or invalid LDAP setting</exception>
        public void Validate()
        {
            if (!Enum.IsDefined(typeof(AuthMethod), AuthMethod))
            {
                throw new InvalidAuthSettingException("Unknown authentication method", "AuthMethod");
            }
            if (AuthMethod == AuthMethod.Ldap)
            {
                LdapSetting.Validate();
            }
        }
    }
}
