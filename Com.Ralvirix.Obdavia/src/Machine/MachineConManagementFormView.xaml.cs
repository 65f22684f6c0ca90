/*
 * Code-behind for the machine connection management window; it builds its view model, passing
 * itself as the owner for child dialogs, and binds the view model as its data context.
 */
using Com.Ralvirix.Obdavia.Common;
using Com.Ralvirix.Obdavia.Lang.Properties;
using Com.Ralvirix.Obdavia.Logic;
using System.Windows;


namespace Com.Ralvirix.Obdavia.Machine
{
    /// <summary>
    /// Interaction logic for MachineConManagementFormView.xaml
    /// </summary>
    public partial class MachineConManagementFormView : Window
    {
        private MachineConManagementViewModel _viewModel;
        public MachineConManagementFormView(IMediaContainer mediaContainer)
        {
            InitializeComponent();

            _viewModel = new MachineConManagementViewModel(this, mediaContainer);

            // This runs after the view model's constructor has already loaded the machine list, so
            // the bindings see a filled list as soon as they attach.
            this.DataContext = _viewModel;
        }
    }
}
