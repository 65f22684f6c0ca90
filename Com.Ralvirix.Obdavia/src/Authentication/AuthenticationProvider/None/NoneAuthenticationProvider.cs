/*
 * Stands in for a provider with no user store. Every login succeeds as a built-in administrator,
 * and there is no user list. No capability is enabled, so the management view model disables
 * adding, removing and editing.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Com.Ralvirix.Obdavia.Authentication.AuthenticationProvider.None
{
    public sealed class NoneAuthenticationProvider : IAuthenticationProvider
    {
        public static string NoneAuthUniqueId = "[NONEAUTHUSER]Builtin";

        private static readonly AuthenticationProviderCapabilities CAPABILITIES = new AuthenticationProviderCapabilities(canAddAndRemoveUser: false, canEditUserName: false, canEditPassword: false, canEditAuthority: false);

        /// <summary>
        /// The credential is not examined: the result is always true, with an administrator that
        /// has an empty name and password and carries the fixed unique id.
        /// </summary>
        public bool Authenticate(Credential credential, out User user)
        {
            user = new User(userName: "", password: "", authority: Authority.Administrator, uniqueId: NoneAuthUniqueId);
            return true;
        }

        public IReadOnlyCollection<User> Users
        {
            get
            {
                return new Collection<User>(new User[0]);
            }
        }

        public AuthenticationProviderCapabilities Capabilities
        {
            get
            {
                return CAPABILITIES;
            }
        }

        public UserConstraint UserConstraint
        {
            get
            {
                return UserConstraint.NoConstraint;
            }
        }

        /// <summary>
        /// Nothing is stored, and the returned map of per-user failures is always empty.
        /// </summary>
        public IDictionary<User, System.Exception> UpdateUsers(System.Collections.Generic.ICollection<User> users, bool autoRemove)
        {
            return new Dictionary<User, System.Exception>();
        }

        public void ValidateAuthSetting(AuthSetting authSetting)
        {
            authSetting.Validate();
        }
    }
}
