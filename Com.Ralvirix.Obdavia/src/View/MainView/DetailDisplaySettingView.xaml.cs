using System.Windows;
using Com.Ralvirix.Obdavia.ViewModel.MainViewModel;

namespace Com.Ralvirix.Obdavia.View.MainView
{
    /// <summary>
    /// DetailDisplaySettingView.xaml の相互作用ロジック: choice of the columns shown, or of the
    /// columns searched.
    /// </summary>
    public partial class DetailDisplaySettingView : Window
    {
        public DetailDisplaySettingView(DetailDisplaySettingViewModel viewModel)
        {
            InitializeComponent();
            // OK closes this window through OwnerWindow.
            viewModel.OwnerWindow = this;
            DataContext = viewModel;
        }
    }
}
