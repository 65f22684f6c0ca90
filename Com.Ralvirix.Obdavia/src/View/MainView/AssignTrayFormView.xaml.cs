/*
 * Code-behind for the tray assignment window: after loading the XAML it builds an
 * AssignTrayFormViewModel from the window itself, the media and the assignment type, and sets that
 * model as the DataContext for the bindings.
 */
using System.Windows;
using System.Windows.Controls;


using Com.Ralvirix.Obdavia.ViewModel;
using Com.Ralvirix.Obdavia.ViewModel.MainViewModel;
using Com.Ralvirix.Obdavia.Model.Enums;
using Com.Ralvirix.Obdavia.Model.Media;

namespace Com.Ralvirix.Obdavia.View.MainView
{
    /// <summary>
    /// AssignTrayFormView.xaml の相互作用ロジック
    /// </summary>
    /// <remarks>
    /// NOTE: 段インセットトレー割り当て画面で使用するWindowクラスです。
    /// </remarks>
    public partial class AssignTrayFormView : Window
    {
        private AssignTrayFormViewModel viewModel = null;

        public AssignTrayFormView(Media mediaInfo, TrayAssignType trayAssingType)
        {
            InitializeComponent();
            this.viewModel = new AssignTrayFormViewModel(this, mediaInfo, trayAssingType);
            DataContext = viewModel;
        }
    }
}
