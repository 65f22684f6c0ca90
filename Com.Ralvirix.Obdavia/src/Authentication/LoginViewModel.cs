using System.Windows;
using Com.Ralvirix.Obdavia.ViewModel;

namespace Com.Ralvirix.Obdavia.Authentication
{
    /// <summary>
    /// View model of the login dialog. The login command hands the typed credential to the
    /// caller's delegate, whose answer closes the dialog or clears the fields.
    /// </summary>
    public class LoginViewModel : ViewModelBase
    {
        private readonly Window _window;
        private readonly TryLoginDelegate _tryLogin;
        private string _userName = string.Empty;
        private string _password = string.Empty;

        public LoginViewModel(Window window, TryLoginDelegate tryLogin)
        {
            _window = window;
            _tryLogin = tryLogin;
        }

        public string UserName
        {
            get { return _userName; }
            set { SetPropertyAndNotify(ref _userName, value); }
        }

        public string Password
        {
            get { return _password; }
            set { SetPropertyAndNotify(ref _password, value); }
        }

        /// <summary>
        /// Enabled once a user name is typed.
        /// </summary>
        public DelegateCommand LoginCommand
        {
            get
            {
                return new DelegateCommand((param) =>
                {
                    var behavior = _tryLogin(new Credential(UserName, Password ?? string.Empty));
                    if (behavior.ClearUserName)
                    {
                        UserName = string.Empty;
                    }
                    if (behavior.ClearPassword)
                    {
                        Password = string.Empty;
                    }
                    if (behavior.CloseDialog)
                    {
                        _window.DialogResult = true;
                    }
                }, (param) => !string.IsNullOrEmpty(UserName));
            }
        }
    }
}
