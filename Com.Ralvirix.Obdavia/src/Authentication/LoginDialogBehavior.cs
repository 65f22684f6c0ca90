namespace Com.Ralvirix.Obdavia.Authentication
{
    /// <summary>
    /// What the login dialog does after a login attempt: close as accepted, or stay open with
    /// the user name and/or the password cleared.
    /// </summary>
    public class LoginDialogBehavior
    {
        public LoginDialogBehavior(bool closeDialog, bool clearUserName, bool clearPassword)
        {
            CloseDialog = closeDialog;
            ClearUserName = clearUserName;
            ClearPassword = clearPassword;
        }

        public bool CloseDialog { get; private set; }

        public bool ClearUserName { get; private set; }

        public bool ClearPassword { get; private set; }
    }
}
