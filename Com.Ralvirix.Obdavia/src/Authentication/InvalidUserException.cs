using System;

namespace Com.Ralvirix.Obdavia.Authentication
{
    /// <summary>
    /// A user that a provider refuses; InvalidReason selects the message shown to the operator.
    /// </summary>
    public class InvalidUserException : Exception
    {
        public InvalidUserException(UserInvalidReason invalidReason, string message = null)
            : base(message ?? invalidReason.ToString())
        {
            InvalidReason = invalidReason;
        }

        public UserInvalidReason InvalidReason { get; private set; }
    }
}
