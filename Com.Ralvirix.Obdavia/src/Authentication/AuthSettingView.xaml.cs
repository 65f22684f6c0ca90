/*
 * Runs the authentication settings dialog. ShowAuthSettingDialog builds the window with the
 * caller's window as owner, binds a new AuthSettingViewModel that holds this window, and shows it
 * modally until it closes, which the view model triggers by setting DialogResult.
 */
using Com.Ralvirix.Obdavia.Authentication.UserManagement;
using Com.Ralvirix.Obdavia.ViewModel;
using log4net;
using System.Windows;
using System.Windows.Controls;

namespace Com.Ralvirix.Obdavia.Authentication
{
    /// <summary>
    /// AuthSettingView.xaml の相互作用ロジック
    /// </summary>
    public partial class AuthSettingView : Window
    {
        private AuthSettingView(Window ownerWindow)
        {
            InitializeComponent();

            Owner = ownerWindow;
            DataContext = new AuthSettingViewModel(this);
        }

        /// <summary>
        /// Static method for showing auth setting dialog
        /// </summary>
        /// <param name="ownerWindow">owner window</param>
        public static void ShowAuthSettingDialog(Window ownerWindow)
        {
            var view = new AuthSettingView(ownerWindow);
            view.ShowDialog();
        }
    }
}
