using System;
using System.Runtime.Serialization;

namespace Com.Ralvirix.Obdavia.Authentication.AuthenticationProvider.Ldap
{
    /// <summary>
    /// インスタンスを識別するためのみの例外

    /// </summary>
    public class LdapAdminNotExistException : InvalidAuthSettingException
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public LdapAdminNotExistException() : base() { }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public LdapAdminNotExistException(String message) : base(message) { }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public LdapAdminNotExistException(String message, Exception innerException) : base(message, innerException) { }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public LdapAdminNotExistException(String message, String paramName) : base(message, paramName) { }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public LdapAdminNotExistException(String message, String paramName, Exception innerException) : base(message, paramName, innerException) { }

        /// <summary>
        /// シリアル化に必要なメソッド
        /// </summary>
        protected LdapAdminNotExistException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }
}
