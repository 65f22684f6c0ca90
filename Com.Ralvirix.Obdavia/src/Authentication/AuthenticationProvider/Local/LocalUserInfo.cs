/*
 * Stored form of one local user, serialised through its data contract. It holds the name, password
 * and authority but not the unique id: the id is the key under which LocalUserInfoStorage keeps
 * the entry, and ToUser puts it back.
 */
using System;
using System.Runtime.Serialization;

namespace Com.Ralvirix.Obdavia.Authentication.AuthenticationProvider.Local
{
    [DataContract]
    public class LocalUserInfo
    {
#pragma warning disable 0109 // ~の宣言は効果がありません
        [DataMember]
        public new string UserName { get; set; }
#pragma warning restore 0109

        [DataMember]
        public string Password { get; set; }

        [DataMember]
        public Authority Authority { get; set; }

        /// <summary>
        /// Used when no values are given: empty name and password, Operator authority.
        /// </summary>
        public LocalUserInfo()
        {
            UserName = "";
            Password = "";
            Authority = Authority.Operator;
        }

        public LocalUserInfo(string userName, string password, Authority authority)
        {
            if (userName == null || password == null) throw new ArgumentNullException("password must not be null");

            UserName = userName;
            Password = password;
            Authority = authority;
        }

        public LocalUserInfo(LocalUserInfo source) : this(source.UserName, source.Password, source.Authority)
        { }

        public LocalUserInfo(User source) : this(source.UserName, source.Password, source.Authority)
        { }

        /// <summary>
        /// uniqueID is the storage key; LocalAuthenticationProvider passes the dictionary key here.
        /// </summary>
        public User ToUser(string uniqueID)
        {
            return new User(userName: UserName,
                            password: Password,
                            authority: Authority,
                            uniqueId: uniqueID);
        }
    }
}
