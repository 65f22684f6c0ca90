/*
 * Stores the application authority of one LDAP user, defaulting to Operator, and turns it into a
 * User whose unique id comes from LdapAuthenticationProvider.ToUniqueId.
 */
using System.Runtime.Serialization;
using Com.Ralvirix.Obdavia.Authentication.AuthenticationProvider.Ldap;

namespace Com.Ralvirix.Obdavia.Authentication.AuthenticationProvider.Ldap
{
    [DataContract]
    public class LdapUserInfo
    {
        [DataMember]
        public Authority Authority { get; set; }

        public LdapUserInfo()
        {
            Authority = Authority.Operator;
        }

        public LdapUserInfo(Authority authority)
        {
            Authority = authority;
        }

        public LdapUserInfo(LdapUserInfo source) : this(source.Authority)
        { }

        public LdapUserInfo(User source) : this(source.Authority)
        { }

        /// <summary>
        /// The id is derived from userName, so it matches the storage key for that name; the
        /// password is passed through unchanged.
        /// </summary>
        public User ToUser(string userName, string password)
        {
            string uniqueID = LdapAuthenticationProvider.ToUniqueId(userName);

            return new User(userName: userName,
                            password: password,
                            authority: Authority,
                            uniqueId: uniqueID);
        }
    }
}
