using System;

namespace Com.Ralvirix.Obdavia.Authentication
{
    /// <summary>
    /// Carries the session that has just started.
    /// </summary>
    public class SessionChangedEventArgs : EventArgs
    {
        public SessionChangedEventArgs(LoginSession session)
        {
            Session = session;
        }

        public LoginSession Session { get; private set; }
    }
}
