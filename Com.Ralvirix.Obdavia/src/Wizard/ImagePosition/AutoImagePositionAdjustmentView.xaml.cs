/*
 * Window code-behind that builds its XAML content, hands itself to the given view model as
 * OwnerWindow, and then binds that view model as its DataContext.
 */
using log4net;
using Com.Ralvirix.Obdavia.ViewModel;
using System.Windows;

namespace Com.Ralvirix.Obdavia.Wizard.ImagePosition
{
    /// <summary>
    /// AutoImagePositionAdjustmentView.xaml の相互作用ロジック
    /// </summary>
    public partial class AutoImagePositionAdjustmentView : Window
    {
        public AutoImagePositionAdjustmentView(AutoImagePositionAdjustmentViewModel viewModel)
        {
            InitializeComponent();
            viewModel.OwnerWindow = this;
            DataContext = viewModel;
        }
    }
}
