namespace Com.Ralvirix.Obdavia.Service.Net
{
    /// <summary>
    /// Credentials the user enters when a server refuses a request; null from the callback means
    /// the user cancelled.
    /// </summary>
    public class ServerAuth
    {
        public string Username { get; set; }

        public string Password { get; set; }
    }
}
