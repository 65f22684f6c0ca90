/*
 * Holds the V1_2 authentication setting as a data contract: the chosen method plus LDAP connection
 * details. LocalAuth and NoneAuth each build a fresh instance on every call, so a caller can
 * modify the result without affecting other callers.
 */
using System.Runtime.Serialization;

namespace Com.Ralvirix.Obdavia.Service.Compatibility.AuthMethods.V1_2
{
    /// <summary>
    /// The explicit contract namespace is part of the serialized form, so a reader must expect this
    /// exact namespace to match the data.
    /// </summary>
    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/Com.Ralvirix.Obdavia.Authentication")]
    public class AuthSetting
    {
        public static AuthSetting LocalAuth
        {
            get
            {
                return new AuthSetting
                {
                    AuthMethod = AuthMethod.Local
                };
            }
        }

        public static AuthSetting NoneAuth
        {
            get
            {
                return new AuthSetting
                {
                    AuthMethod = AuthMethod.None
                };
            }
        }

        /// <summary>
        /// These defaults apply to instances created in code, and the static properties rely on
        /// them, so their results always carry a non-null LdapSetting.
        /// </summary>
        public AuthSetting()
        {
            AuthMethod = AuthMethod.None;
            LdapSetting = new LdapAuthSetting();
        }

        [DataMember]
        public AuthMethod AuthMethod { get; set; }
        [DataMember]
        public LdapAuthSetting LdapSetting { get; set; }
    }

    [DataContract]
    public class LdapAuthSetting
    {
        /// <summary>
        /// Strings start empty rather than null, the port starts at 389, the standard unencrypted
        /// LDAP port, and secure connection and referral chasing start off.
        /// </summary>
        public LdapAuthSetting()
        {
            HostName = "";
            Port = 389;
            UseSecureConnection = false;
            ReferralChasing = false;
            UserId = "";
            Password = "";
            DomainName = "";
            BaseDN = "";
            AdditionalFilter = "";
            LoginAttributeName = "";
        }

        [DataMember]
        public string HostName { get; set; }
        [DataMember]
        public int Port { get; set; }
        [DataMember]
        public bool UseSecureConnection { get; set; }
        [DataMember]
        public bool ReferralChasing { get; set; }
        [DataMember]
        public string UserId { get; set; }
        [DataMember]
        public string Password { get; set; }
        [DataMember]
        public string DomainName { get; set; }
        [DataMember]
        public string BaseDN { get; set; }
        [DataMember]
        public string AdditionalFilter { get; set; }
        [DataMember]
        public string LoginAttributeName { get; set; }
    }
}
