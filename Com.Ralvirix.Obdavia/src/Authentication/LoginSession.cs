namespace Com.Ralvirix.Obdavia.Authentication
{
    /// <summary>
    /// The logged-in user together with the authentication setting the login was made with.
    /// </summary>
    public class LoginSession
    {
        public LoginSession(User user, AuthSetting authSetting)
        {
            User = user;
            AuthSetting = authSetting;
        }

        public User User { get; private set; }

        public AuthSetting AuthSetting { get; private set; }
    }
}
