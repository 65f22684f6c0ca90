using System.Windows;
using Com.Ralvirix.Obdavia.ViewModel.MainViewModel;

namespace Com.Ralvirix.Obdavia.View.MainView
{
    /// <summary>
    /// SelectMachineModelWindow.xaml の相互作用ロジック: choice of the machine a media is copied
    /// or downloaded to.
    /// </summary>
    public partial class SelectMachineModelWindow : Window
    {
        public SelectMachineModelWindow(Window owner, SelectMachineModelWindowViewModel viewModel)
        {
            InitializeComponent();
            Owner = owner;
            // The view model closes this window through OwnerWindow when the choice is applied.
            viewModel.OwnerWindow = this;
            DataContext = viewModel;
        }
    }
}
