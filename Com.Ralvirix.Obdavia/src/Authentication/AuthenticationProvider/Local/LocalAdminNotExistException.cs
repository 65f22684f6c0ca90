/*
 * Defines an exception that derives from InvalidAuthSettingException and adds no state of its own;
 * each constructor passes its arguments unchanged to the matching base constructor, so handlers
 * can catch it by this type or by its base.
 */
using System;
using System.Runtime.Serialization;

namespace Com.Ralvirix.Obdavia.Authentication.AuthenticationProvider.Local
{
    public class LocalAdminNotExistException : InvalidAuthSettingException
    {
        public LocalAdminNotExistException() : base() { }
        public LocalAdminNotExistException(string message) : base(message) { }
        public LocalAdminNotExistException(string message, Exception innerException) : base(message, innerException) { }
        public LocalAdminNotExistException(string message, string paramName) : base(message, paramName) { }
        public LocalAdminNotExistException(string message, string paramName, Exception innerException) : base(message, paramName, innerException) { }
        /// <summary>
        /// Follows the standard .NET deserialization constructor pattern for exceptions, passing
        /// the serialized data to the base.
        /// </summary>
        protected LocalAdminNotExistException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }
}
