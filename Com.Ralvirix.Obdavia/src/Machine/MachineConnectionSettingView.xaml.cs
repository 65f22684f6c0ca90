/*
 * Window used by both the create and the edit view models: it registers itself as their Window so
 * their commands can close it, then binds to them.
 */
namespace Com.Ralvirix.Obdavia.Machine
{
    using System.Windows;

    /// <summary>
    /// Interaction logic for MachineConnectionSettingView.xaml
    /// </summary>
    public partial class MachineConnectionSettingView : Window
    {
        public MachineConnectionSettingView(MachineConnectionCommonViewModel viewModel)
        {
            InitializeComponent();

            viewModel.Window = this;

            DataContext = viewModel;
        }
    }
}
