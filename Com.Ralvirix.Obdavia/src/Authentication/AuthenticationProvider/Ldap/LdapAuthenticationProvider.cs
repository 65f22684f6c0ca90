/*
 * Authenticates users against an LDAP directory and maps directory accounts onto application users
 * whose authority is kept in LdapUserInfoStorage under a prefixed upper-case key. Authenticate
 * binds with the login credential, looks up the stored authority (Operator when absent) and
 * promotes the login to Administrator for that session when none of the directory's listed users
 * has a stored Administrator authority. Users queries the directory on every read, binding with
 * alternate credentials when the setting asks for them. UpdateUsers rewrites stored authorities
 * and saves them only after validateRelationship accepts the current auth setting against the new
 * set.
 */
using System;
using System.Collections.Generic;
using System.DirectoryServices.Protocols;
using System.Linq;
using System.Net;
using System.Reflection;
using Com.Ralvirix.Obdavia.Authentication.AuthenticationProvider.Local;
using Com.Ralvirix.Obdavia.Utility.Constants;
using Com.Ralvirix.Obdavia.Utility.Helper;
using log4net;

namespace Com.Ralvirix.Obdavia.Authentication.AuthenticationProvider.Ldap
{
    public sealed class LdapAuthenticationProvider : IAuthenticationProvider
    {
        private static readonly ILog _log = LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Prefix of every stored key; changing it leaves existing entries in storage unmatched.
        /// </summary>
        public static string UniqueIdPrefix = "[LDAPUSER]";
        private static readonly AuthenticationProviderCapabilities CAPABILITIES = 
            new AuthenticationProviderCapabilities(canAddAndRemoveUser: false, 
                                                   canEditUserName: false, 
                                                   canEditPassword: false,
                                                   canEditAuthority: true);
        private static readonly LdapUserInfo DEFAULT_USER_INFO = new LdapUserInfo(Authority.Operator);

        private readonly LdapAuthSetting _authSetting;
        public Func<Credential> AlternateCredentialSupplier { get; set; }

        /// <summary>
        /// The setting is kept by reference and not validated here; the supplier is needed only
        /// when the setting's UserId holds the login placeholder.
        /// </summary>
        public LdapAuthenticationProvider(LdapAuthSetting setting, Func<Credential> alternateCredentialSupplier = null)
        {
            _authSetting = setting;
            AlternateCredentialSupplier = alternateCredentialSupplier;
        }

        public bool Authenticate(Credential credential, out User user)
        {
            user = null;

            // A fresh client per call; a failed bind returns false with user left null.
            LdapClient ldapClient = new LdapClient(_authSetting);
            bool authenticated = ldapClient.Authenticate(credential.UserName, credential.Password);

            if (authenticated)
            {
                // Try to find user registered in PJ
                Dictionary<string, LdapUserInfo> userInfos = LdapUserInfoStorage.Instance.Users;
                string uniqueId = ToUniqueId(credential.UserName);
                LdapUserInfo userInfo;
                if (!userInfos.TryGetValue(uniqueId, out userInfo))
                {
                    // Copied so the temporary promotion below never alters the shared default
                    // instance.
                    userInfo = new LdapUserInfo(DEFAULT_USER_INFO);
                }

                // If login user is not registered as admin and LDAP server has no admin user, login user is registered as admin temporarily.
                if (userInfo.Authority != Authority.Administrator)
                {
                    // Users contacts the directory again here, so the listing must succeed. The
                    // promotion is not saved: userInfo is a copy handed out by storage, and the
                    // next login checks again.
                    if (!Users.Any(x => x.Authority == Authority.Administrator))
                    {
                        _log.Warn("LDAP server has no admin user, so login as an adminitrator temporarily.");
                        userInfo.Authority = Authority.Administrator;
                    }
                }

                user = userInfo.ToUser(credential.UserName, credential.Password);
            }

            return authenticated;
        }

        /// <summary>
        /// Example: "user1" and "User1" both become "[LDAPUSER]USER1", so stored authority ignores
        /// the case of the login name.
        /// </summary>
        public static string ToUniqueId(string userName)
        {
            return UniqueIdPrefix + userName.ToUpper();
        }

        /// <summary>
        /// Each read contacts the directory; names without a stored entry come out as Operator, and
        /// every password is empty.
        /// </summary>
        public IReadOnlyCollection<User> Users
        {
            get
            {
                ICollection<string> queriedUsers = queryLdapServerUsers();

                List<User> users = new List<User>();

                Dictionary<string, LdapUserInfo> userInfos = LdapUserInfoStorage.Instance.Users;
                foreach (string queriedUser in queriedUsers)
                {
                    LdapUserInfo userInfo;
                    string uniqueId = ToUniqueId(queriedUser);
                    if (!userInfos.TryGetValue(uniqueId, out userInfo))
                    {
                        // Shared default is only read by ToUser here, so no copy is made.
                        userInfo = DEFAULT_USER_INFO;
                    }

                    User user = userInfo.ToUser(queriedUser, string.Empty);
                    users.Add(user);
                }

                return users.AsReadOnly();
            }
        }

        private ICollection<string> queryLdapServerUsers()
        {
            LdapClient ldapClient = new LdapClient(_authSetting);
            Credential alternateCredential = null;
            ICollection<string> retQueriedUsers;
            if (_authSetting.UseAlternateCredential)
            {
                alternateCredential = AlternateCredentialSupplier?.Invoke();
                // LDAP result code 49 means invalid credentials, so a missing supplier or a null
                // result is reported like a failed bind.
                if (alternateCredential == null) throw new LdapException(49, "Alternate credentials was not supplied");
                retQueriedUsers = ldapClient.QueryUserList(alternateCredential.UserName, alternateCredential.Password);
            }
            else
            {
                // Without the placeholder no credential is passed and LdapClient decides how to
                // bind.
                retQueriedUsers = ldapClient.QueryUserList(null, null);
            }

            return retQueriedUsers;
        }

        /// <summary>
        /// Returns the users that could not be stored; a validation failure is thrown instead and
        /// leaves storage unchanged.
        /// </summary>
        public IDictionary<User, Exception> UpdateUsers(ICollection<User> users, bool autoRemove)
        {
            Dictionary<User, Exception> failedUsers = new Dictionary<User, Exception>();

            var newUsers = LdapUserInfoStorage.Instance.Users;

            if (autoRemove)
            {
                // Keeps only stored entries whose key is among the given UniqueIds. Example:
                // stored A=Administrator, B=Operator and input [A as Operator] leave A=Operator;
                // with LDAP as the method this then fails the administrator check and nothing is
                // saved.
                newUsers = newUsers.Where(
                    currentUser => users.Any(newUser => newUser.UniqueId == currentUser.Key))
                    .ToDictionary(x => x.Key, x => x.Value);
            }

            foreach (var user in users)
            {
                // A user without a UniqueId would be a new account, which this provider cannot
                // create.
                if (string.IsNullOrEmpty(user.UniqueId))
                {
                    failedUsers.Add(user,
                        new InvalidOperationException("Can not create new user"));
                    continue;
                }
                // Only authority is taken from the user; an existing key is overwritten.
                newUsers[user.UniqueId] = new LdapUserInfo(user);
            }

            // Runs before saving so a rejected change never reaches storage.
            validateRelationship(AuthenticationManager.Instance.AuthSetting, newUsers);

            LdapUserInfoStorage.Instance.Users = newUsers;

            return failedUsers;
        }

        /// <summary>
        /// Checks a proposed auth setting against the currently stored LDAP users.
        /// </summary>
        public void ValidateAuthSetting(AuthSetting authSetting)
        {
            validateRelationship(authSetting, LdapUserInfoStorage.Instance.Users);
        }

        /// <summary>
        /// Administrator checks use stored authorities, not the directory, and apply only when the
        /// method is Ldap: at least one stored LDAP administrator and one local administrator are
        /// required.
        /// </summary>
        private static void validateRelationship(AuthSetting authSetting, Dictionary<string, LdapUserInfo> ldapUsers)
        {
            // Validate authSetting itself
            authSetting.Validate();

            if (authSetting.AuthMethod == AuthMethod.Ldap)
            {
                if (!ldapUsers.Any(x => x.Value.Authority == Authority.Administrator))
                {
                    throw new LdapAdminNotExistException("Need ldap administrator user");
                }

                // Local管理者はいないけど、一応チェックしておく
                if (!new LocalAuthenticationProvider().Users.Any(x => x.Authority == Authority.Administrator))
                {
                    throw new LocalAdminNotExistException("Need local administrator user");
                }
            }

        }

        /// <summary>
        /// Only authority editing is allowed, matching UpdateUsers storing nothing but authority.
        /// </summary>
        public AuthenticationProviderCapabilities Capabilities
        {
            get { return CAPABILITIES; }
        }

        public UserConstraint UserConstraint
        {
            get { return Authentication.AuthenticationProvider.UserConstraint.NoConstraint; }
        }
    }
}
