using Com.Ralvirix.Obdavia.ViewModel;
using log4net;
using System.Windows;
using System.Windows.Controls;

namespace Com.Ralvirix.Obdavia.Authentication.UserManagement
{
    /// <summary>
    /// ChangePasswordView.xaml の相互作用ロジック
    /// </summary>
    public partial class ChangePasswordView : Window
    {
        private ChangePasswordView(Window ownerWindow)
        {
            InitializeComponent();
            // The owner keeps this modal dialog tied to the calling window.
            Owner = ownerWindow;
            DataContext = new ChangePasswordViewModel(this);
        }

        /// <summary>
        /// Static method for showing change password dialog
        /// </summary>
        /// <param name="ownerWindow">owner window</param>
        public static void ShowChangePasswordDialog(Window ownerWindow)
        {
            var view = new ChangePasswordView(ownerWindow);
            // The result of ShowDialog is discarded; a successful change is reported by the view
            // model itself.
            view.ShowDialog();
        }
    }
}
