using System.Collections.Generic;

namespace Com.Ralvirix.Obdavia.Authentication.AuthenticationProvider
{
    #region public class AuthenticationProviderCapabilities

    /// <summary>
    /// Authentication provider capabilities.
    /// </summary>
    public sealed class AuthenticationProviderCapabilities
    {
        /// <summary>
        /// Gets a value indicating whether this supports adding or removing users.
        /// </summary>
        /// <value>
        /// <c>true</c> if this supports adding or removing users.; otherwise, <c>false</c>.
        /// If value is <c>false</c>, user management operation must be disabled in user management dialog.
        /// </value>
        public bool CanAddAndRemoveUser { get; private set; }

        /// <summary>
        /// Gets a value indicating whether the user name can be edited.
        /// </summary>
        /// <value>
        /// <c>true</c> if this supports modification of user name.; otherwise, <c>false</c>.
        /// </value>
        public bool CanEditUserName { get; private set; }

        /// <summary>
        /// Gets a value indicating whether this supports password modification.
        /// </summary>
        /// <value>
        /// <c>true</c> if this supports password modification.; otherwise, <c>false</c>.
        /// </value>
        public bool CanEditPassword { get; private set; }

        /// <summary>
        /// Gets a value indicating whether this supports authority modification.
        /// </summary>
        /// <value>
        /// <c>true</c> if this supports authority modification.; otherwise, <c>false</c>.
        /// </value>
        public bool CanEditAuthority { get; private set; }

        public AuthenticationProviderCapabilities(
            bool canAddAndRemoveUser, 
            bool canEditUserName, 
            bool canEditPassword, 
            bool canEditAuthority)
        {
            // A provider that can add and remove users must also allow editing the name, the
            // password and the authority. Any other combination with add/remove enabled is
            // rejected here.
            if (canAddAndRemoveUser && !(canEditUserName && canEditPassword && canEditAuthority))
            {
                throw new System.ArgumentException("Invalid capabitities combination");
            }

            this.CanAddAndRemoveUser = canAddAndRemoveUser;
            this.CanEditUserName = canEditUserName;
            this.CanEditPassword = canEditPassword;
            this.CanEditAuthority = canEditAuthority;
        }
    }

	public class UserConstraint
	{
        /// <summary>
        /// Shared instance whose validators accept any input.
        /// </summary>
        public static readonly UserConstraint NoConstraint = new UserConstraint(x => {}, x => {});

        /// <summary>
        /// Validate user. Error is indicated by exception.
        /// </summary>
        public System.Action<User> ValidateUser { get; }

        /// <summary>
        /// Validates the whole list together, for rules across users such as duplicate names.
        /// Errors are reported by exception.
        /// </summary>
        public System.Action<System.Collections.Generic.ICollection<User>> ValidateUsers { get; }

        public UserConstraint(
            System.Action<User> validateUser,
            System.Action<System.Collections.Generic.ICollection<User>> validateUsers)
        {
            this.ValidateUser = validateUser;
            this.ValidateUsers = validateUsers;
        }
	}
    #endregion
}
