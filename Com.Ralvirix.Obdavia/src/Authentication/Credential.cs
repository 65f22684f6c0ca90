namespace Com.Ralvirix.Obdavia.Authentication
{
    /// <summary>
    /// What the login dialog hands to a provider: the typed user name and password.
    /// </summary>
    public class Credential
    {
        public Credential(string userName, string password)
        {
            UserName = userName;
            Password = password;
        }

        public string UserName { get; private set; }

        public string Password { get; private set; }
    }
}
