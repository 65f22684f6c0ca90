/*
 * Asks for an access code only while AccessCodeController reports a lock, by showing a modal
 * dialog owned by the caller's window.
 */
using System.Windows;
using System.Windows.Controls;

using Com.Ralvirix.Obdavia.ViewModel.CommonViewModel;
using Com.Ralvirix.Obdavia.Model;
using System.Windows.Interop;
using Lang = Com.Ralvirix.Obdavia.Lang;

namespace Com.Ralvirix.Obdavia.View.CommonView
{
    /// <summary>
    /// AccessCodeInputView.xaml の相互作用ロジック
    /// </summary>
    public partial class AccessCodeInputView : Window
    {
        AccessCodeInputView(Window parent) {
            InitializeComponent();
            Owner = parent;
            DataContext = new AccessCodeInputViewModel(this);
            accessCodeBox.Focus();
        }
        public static bool ValidateAccessCode(Window parent) {
            if (!AccessCodeController.IsLocked) return true;
            new AccessCodeInputView(parent).ShowDialog();
            // The value from ShowDialog is not used; success means the lock was released while the
            // dialog was open.
            return !AccessCodeController.IsLocked;
        }
    }
}
