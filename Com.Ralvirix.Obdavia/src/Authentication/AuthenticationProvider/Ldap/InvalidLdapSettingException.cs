/*
 * Exception raised when an LDAP setting fails validation, carrying which check failed as a reason
 * value alongside an optional message.
 */
namespace Com.Ralvirix.Obdavia.Authentication.AuthenticationProvider.Ldap
{
    public class InvalidLdapSettingException : InvalidAuthSettingException
    {
        public LdapSettingInvalidReason? InvalidReason { get; }

        public InvalidLdapSettingException(LdapSettingInvalidReason invalidReason, string message = null) : base(message)
        {
            InvalidReason = invalidReason;
        }
    }
}
