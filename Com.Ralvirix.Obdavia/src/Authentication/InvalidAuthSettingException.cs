using System;
using System.Runtime.Serialization;

namespace Com.Ralvirix.Obdavia.Authentication
{
    /// <summary>
    /// An authentication setting that cannot be applied. Its subclasses name the reason
    /// (invalid LDAP setting, no local or LDAP administrator).
    /// </summary>
    [Serializable]
    public class InvalidAuthSettingException : ArgumentException
    {
        public InvalidAuthSettingException() : base() { }
        public InvalidAuthSettingException(string message) : base(message) { }
        public InvalidAuthSettingException(string message, Exception innerException) : base(message, innerException) { }
        public InvalidAuthSettingException(string message, string paramName) : base(message, paramName) { }
        public InvalidAuthSettingException(string message, string paramName, Exception innerException) : base(message, paramName, innerException) { }
        protected InvalidAuthSettingException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }
}
