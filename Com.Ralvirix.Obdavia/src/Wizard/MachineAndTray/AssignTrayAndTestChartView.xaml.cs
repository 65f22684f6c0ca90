/*
 * Code-behind for AssignTrayPage: it loads the XAML content, then creates an AssignTrayViewModel
 * from the given media and assign type and makes it the page's DataContext.
 */
using Com.Ralvirix.Obdavia.Service;
using log4net;
using System.Windows;
namespace Com.Ralvirix.Obdavia.Wizard.MachineAndTray
{
    /// <summary>
    /// AssignTrayPage.xaml の相互作用ロジック
    /// </summary>
    public partial class AssignTrayPage
    {
        /// <summary>
        /// トレー割当画面ビューモデルインスタンス
        /// </summary>
        private AssignTrayViewModel assignTrayViewModel;

        /// <summary>
        /// AssignTrayPage
        /// </summary>
        public AssignTrayPage(Model.Media.CustomMedia mediaInfo, Model.Enums.TrayAssignType trayAssignType)
        {
            InitializeComponent();
            this.assignTrayViewModel = new AssignTrayViewModel(mediaInfo, trayAssignType);
            // Other code gets this view model back by casting DataContext, so it has to be set
            // here.
            this.DataContext = this.assignTrayViewModel;
        }
    }
}
