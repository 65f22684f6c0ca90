/*
 * Hosts the wizard window: it builds a WizardStartViewModel for the given media and wizard type,
 * binds it as DataContext, and asks the view model before letting the user close the window.
 */
using System.Windows;
using System.Windows.Input;

using Com.Ralvirix.Obdavia.Model.Media;
using Com.Ralvirix.Obdavia.Model.Enums;


namespace Com.Ralvirix.Obdavia.Wizard
{
    public partial class WizardMainView : Window
    {
        /// <summary>
        /// ViewModel
        /// </summary>
        public WizardStartViewModel ViewModel { get; set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public WizardMainView(Media mediaInfo, WizardType type)
        {
            this.InitializeComponent();

            this.ViewModel = new WizardStartViewModel(this, mediaInfo, type);
            this.DataContext = this.ViewModel;

            // 戻る/進むのショートカットを無効化
            NavigationCommands.BrowseBack.InputGestures.Clear();
            // NavigationCommands is static, so clearing these gestures affects every window in the
            // application.
            NavigationCommands.BrowseForward.InputGestures.Clear();

        }

        /// <summary>
        /// Window_Closingのeventです
        /// </summary>
        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // A set DialogResult means the close was started by code with a result, so no cancel
            // check is made.
            if (this.DialogResult != null)
            {
                return;
            }

            if (!this.ViewModel.TryToCancel())
            {
                e.Cancel = true;
            }
        }
    }
}
