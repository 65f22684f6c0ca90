/*
 * Holds the connection and search settings for an LDAP directory, with a copy constructor and a
 * Validate method that throws an InvalidLdapSettingException naming the first check that failed.
 * IsValid wraps Validate as a boolean. A UserId containing the $login placeholder makes callers
 * bind with per-login identities built by GetAlternateUserId, and a non-empty DomainName turns on
 * UseNagotiateAuth.
 */
using System;
using System.Runtime.Serialization;
using System.Text.RegularExpressions;

namespace Com.Ralvirix.Obdavia.Authentication.AuthenticationProvider.Ldap
{
    [DataContract]
    public class LdapAuthSetting
    {
        /// <summary>
        /// Placeholder token looked for in UserId; GetAlternateUserId replaces every occurrence
        /// with the login name.
        /// </summary>
        private const string LoginUserVariableName = "$login";

        /// <summary>
        /// Defaults are empty strings rather than null, port 389 and no TLS, so a new instance
        /// fails Validate until HostName, BaseDN and LoginAttributeName are set.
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

        public LdapAuthSetting(LdapAuthSetting source)
        {
            HostName = source.HostName;
            Port = source.Port;
            UseSecureConnection = source.UseSecureConnection;
            ReferralChasing = source.ReferralChasing;
            UserId = source.UserId;
            Password = source.Password;
            DomainName = source.DomainName;
            BaseDN = source.BaseDN;
            AdditionalFilter = source.AdditionalFilter;
            LoginAttributeName = source.LoginAttributeName;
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

        /// <summary>
        /// False when UserId is null, so a half-filled setting never asks for alternate
        /// credentials.
        /// </summary>
        public bool UseAlternateCredential => UserId?.Contains(LoginUserVariableName) ?? false;
        public bool UseNagotiateAuth => !string.IsNullOrEmpty(DomainName);

        /// <summary>
        /// Any exception from Validate yields false and the reason is lost; call Validate directly
        /// to read InvalidReason.
        /// </summary>
        public bool IsValid
        {
            get
            {
                try
                {
                    Validate();
                    return true;
                }
                catch
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Example: UserId "uid=$login,ou=people" with login "user1" gives "uid=user1,ou=people".
        /// Throws when UserId lacks the placeholder, so check UseAlternateCredential first.
        /// </summary>
        public string GetAlternateUserId(string loginUserName)
        {
            if (!UseAlternateCredential) throw new InvalidOperationException("AlternateCredential is unavailable");
            return UserId.Replace(LoginUserVariableName, loginUserName);
        }

        /// <summary>
        /// Checks stop at the first failure, in this order: empty HostName, BaseDN and
        /// LoginAttributeName, then HostName characters, then Port range. UserId, Password and
        /// DomainName are not checked.
        /// </summary>
        public void Validate()
        {
            if (string.IsNullOrEmpty(HostName))
                throw new InvalidLdapSettingException(LdapSettingInvalidReason.HostNameEmpty);
            if (string.IsNullOrEmpty(BaseDN))
                throw new InvalidLdapSettingException(LdapSettingInvalidReason.BaseDNEmpty);
            if (string.IsNullOrEmpty(LoginAttributeName))
                throw new InvalidLdapSettingException(LdapSettingInvalidReason.LoginAttributeNameEmpty);
            // HostName may hold only ASCII letters, digits, hyphens and dots, so "ldap_01" or
            // "host:636" is rejected and a port cannot be embedded here.
            if (!Regex.IsMatch(HostName, "^[a-zA-Z0-9-.]+$"))
                throw new InvalidLdapSettingException(LdapSettingInvalidReason.HostNameContainsProhibitedCharacter);
            // 0 and 65536 are rejected; 389 and 636 pass.
            if (Port < 1 || Port > 65535)
                throw new InvalidLdapSettingException(LdapSettingInvalidReason.PortOutOfRange);
        }


    }
}
