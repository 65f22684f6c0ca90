using Com.Ralvirix.Obdavia.Authentication.AuthenticationProvider.Local;
using Com.Ralvirix.Obdavia.Authentication.UserManagement;
using Com.Ralvirix.Obdavia.ViewModel;
using Com.Ralvirix.Obdavia.Model;
using log4net;
using System.Windows;
namespace Com.Ralvirix.Obdavia.Authentication
{
    /// <summary>
    /// LoginView.xaml の相互作用ロジック
    /// </summary>
    public partial class LoginView : Window
    {
        private LoginView(Window ownerWindow, TryLoginDelegate tryLogin)
        {
            InitializeComponent();

            Owner = ownerWindow;

            // With no owner the dialog would have no taskbar entry, so it is shown there to let it
            // be activated and focused.
            ShowInTaskbar = Owner == null; // if Owner is null, Owner must be showned in TaskBar for activating and focusing.

            DataContext = new LoginViewModel(this, tryLogin);
        }

        /// <summary>
        /// Static method for showing login dialog
        /// </summary>
        /// <param name="ownerWindow">owner window</param>
        /// <param name="tryLogin">login attempt callback</param>
        public static bool ShowLoginDialog(Window ownerWindow, TryLoginDelegate tryLogin)
        {
            var view = new LoginView(ownerWindow, tryLogin);
            // DialogResult is null when the window is closed without setting it; reading Value
            // then throws InvalidOperationException, so callers expect it to be set.
            return view.ShowDialog().Value;
        }
    }
}
