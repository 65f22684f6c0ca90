/*
 * Authenticates and manages the local users kept in LocalUserInfoStorage, a dictionary keyed by
 * unique id. Authenticate matches the typed name ignoring case and the password exactly.
 * UpdateUsers checks each submitted user against the shared UserConstraint. It adds users that
 * have no id under a fresh id and replaces users it already knows. It then checks the resulting
 * set against the current AuthSetting before writing it back. ValidateAuthSetting runs the same
 * whole-set check on a proposed setting with the stored users.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Com.Ralvirix.Obdavia.Authentication.AuthenticationProvider.Local;
using System.Text.RegularExpressions;

namespace Com.Ralvirix.Obdavia.Authentication.AuthenticationProvider.Local
{
    public sealed class LocalAuthenticationProvider : IAuthenticationProvider
    {
        /// <summary>
        /// Prefix of every id made by newUniqueId: it is followed by the 32 hex digits of a new
        /// Guid.
        /// </summary>
        public static string UniqueIdPrefix = "[LOCALUSER]";

        // LocalAuthenticationProvider自体がサポートする機能
        // (LocalAuthenticationProviderが使われているかどうかに関わらず）
        private static readonly AuthenticationProviderCapabilities CAPABILITIES =
            new AuthenticationProviderCapabilities(canAddAndRemoveUser: true,
                                                   canEditUserName: true,
                                                   canEditPassword: true,
                                                   canEditAuthority: true);
        /// <summary>
        /// Per-user rules: name and password must both be non-empty, the name may hold only ASCII
        /// letters and digits, and the password only printable ASCII from space to tilde. For
        /// example, "op1" with "a b!" passes, while "op-1" fails on its name.
        /// </summary>
        private static readonly UserConstraint _userConstraint = new UserConstraint(
            validateUser:
            (User user) =>
            {
                if (string.IsNullOrEmpty(user.UserName)) throw new InvalidUserException(UserInvalidReason.EmptyUserName);
                if (string.IsNullOrEmpty(user.Password)) throw new InvalidUserException(UserInvalidReason.EmptyPassword);
                if (!Regex.IsMatch(user.UserName, "^[a-zA-Z0-9]+$")) throw new InvalidUserException(UserInvalidReason.UserNameContainsProhibitedCharacter);
                // Valid ASCII chars after 0x20(space)
                if (!Regex.IsMatch(user.Password, "^[ -~]+$")) throw new InvalidUserException(UserInvalidReason.PasswordContainsProhibitedCharacter);
            },
            validateUsers:
            (ICollection<User> users) =>
            {
                // Names that differ only in case count as duplicates: "Admin" and "admin" form one
                // group of two, so the whole set is refused.
                int duplicatedUsers = users.GroupBy(user => user.UserName.ToLower()).Where(
                    group => group.Count() > 1).Count();
                if (duplicatedUsers > 0) throw new InvalidUserException(UserInvalidReason.DuplicatedUserName);
            }
        );

        public bool Authenticate(Credential credential, out User user)
        {
            // Find user which has same user name
            IEnumerable<KeyValuePair<string, LocalUserInfo>> matchedUsers =
                LocalUserInfoStorage.Instance.Users.Where(
                    x => string.Compare(x.Value.UserName, credential.UserName, ignoreCase: true) == 0 &&
                         string.Compare(x.Value.Password, credential.Password, ignoreCase: false) == 0);
            // No match gives a null user and false. Two matches (same name apart from case, same
            // password) mean the storage broke the duplicate rule, so the method throws rather
            // than pick one.
            if (matchedUsers.Count() == 0)
            {
                user = null;
            }
            else if (matchedUsers.Count() == 1)
            {
                // The storage key becomes the user's UniqueId, which UpdateUsers later uses to
                // find this entry again.
                user = matchedUsers.First().Value.ToUser(matchedUsers.First().Key);
            }
            else
            {
                throw new SystemException("Local auth user database has collapsed");
            }

            return user != null;
        }

        public IReadOnlyCollection<User> Users
        {
            get
            {
                return new List<User>(LocalUserInfoStorage.Instance.Users.Select(x => x.Value.ToUser(x.Key))).AsReadOnly();
            }
        }

        private static string newUniqueId()
        {
            return UniqueIdPrefix + Guid.NewGuid().ToString("N");
        }

        public IDictionary<User, Exception> UpdateUsers(ICollection<User> users, bool autoRemove)
        {
            Dictionary<User, Exception> failedUsers = new Dictionary<User, Exception>();

            Dictionary<string, LocalUserInfo> newUsers = LocalUserInfoStorage.Instance.Users;

            // With autoRemove, only stored entries whose key equals some submitted UniqueId are
            // kept, so the submitted list becomes the full user set.
            if (autoRemove)
            {
                newUsers = newUsers.Where(
                    currentUser => users.Any(newUser => newUser.UniqueId == currentUser.Key))
                    .ToDictionary(x => x.Key, x => x.Value);
            }

            foreach (User user in users)
            {
                // Validate
                if (user == null)
                {
                    failedUsers.Add(user, new ArgumentNullException("User is null"));
                    continue;
                }
                // A refused user is reported in the result and skipped, and the rest of the list
                // is still applied.
                try
                {
                    UserConstraint.ValidateUser(user);
                }
                catch (Exception ex)
                {
                    failedUsers.Add(user, ex);
                    continue;
                }

                // Update newUsers
                if (string.IsNullOrEmpty(user.UniqueId))
                {
                    // A user without an id is new and gets a fresh key. An id missing from the set
                    // (which may have been filtered above) is reported as UserNotFound instead of
                    // being added.
                    newUsers.Add(newUniqueId(), new LocalUserInfo(user));
                }
                else if (newUsers.ContainsKey(user.UniqueId))
                {
                    newUsers[user.UniqueId] = new LocalUserInfo(user);
                }
                else
                {
                    failedUsers.Add(user,
                       new InvalidUserException(UserInvalidReason.UserNotFound));
                }
            }

            // Runs after every per-user change and before the write. A set with duplicate names,
            // or with no administrator while authentication is on, throws here, and nothing is
            // stored.
            validateRelationship(AuthenticationManager.Instance.AuthSetting, newUsers);

            LocalUserInfoStorage.Instance.Users = newUsers;

            return failedUsers;
        }

        public void ValidateAuthSetting(AuthSetting authSetting)
        {
            validateRelationship(authSetting, LocalUserInfoStorage.Instance.Users);
        }

        /// <summary>
        /// Shared by UpdateUsers (new users, current setting) and ValidateAuthSetting (stored
        /// users, proposed setting). With AuthMethod None, any user set that passes the constraint
        /// is accepted, even one with no administrator.
        /// </summary>
        private static void validateRelationship(AuthSetting authSetting, Dictionary<string, LocalUserInfo> users)
        {
            // Validate AuthSetting
            authSetting.Validate();

            // Validate Users
            _userConstraint.ValidateUsers(new List<User>(users.Select(x => x.Value.ToUser(x.Key))));

            // Validate relationship between AuthSetting and Users
            // AuthMethodが有効な場合はLocal管理者が必須
            if (authSetting.AuthMethod != AuthMethod.None)
            {
                // At least one local admin is needed
                if (!users.Any(x => x.Value.Authority == Authority.Administrator))
                {
                    throw new LocalAdminNotExistException("Need local administrator user");
                }
            }
        }

        public AuthenticationProviderCapabilities Capabilities
        {
            get { return CAPABILITIES; }
        }

        public UserConstraint UserConstraint
        {
            get { return _userConstraint; }
        }
    }
}
