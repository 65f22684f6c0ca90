namespace Com.Ralvirix.Obdavia.Authentication
{
    /// <summary>
    /// A user as the authentication providers hand it out and take it back. A user without
    /// UniqueId is a new one that the provider has not stored yet.
    /// </summary>
    public class User
    {
        /// <summary>
        /// New user: empty name and password, operator rights, no unique ID yet.
        /// </summary>
        public User() : this(string.Empty, string.Empty, Authority.Operator, null)
        {
        }

        /// <summary>
        /// Copy, so an edit dialog can change it without touching the source.
        /// </summary>
        public User(User source) : this(source.UserName, source.Password, source.Authority, source.UniqueId)
        {
        }

        public User(string userName, string password, Authority authority, string uniqueId)
        {
            UserName = userName;
            Password = password;
            Authority = authority;
            UniqueId = uniqueId;
        }

        public string UserName { get; set; }

        public string Password { get; set; }

        public Authority Authority { get; set; }

        /// <summary>
        /// Key of the user in the provider's storage; null for a user not stored yet.
        /// </summary>
        public string UniqueId { get; private set; }
    }
}
