using System.Windows.Controls;
using Com.Ralvirix.Obdavia.Model.Media;
using Com.Ralvirix.Obdavia.Model.Setting;
using Com.Ralvirix.Obdavia.Model.Enums;

namespace Com.Ralvirix.Obdavia.Wizard.MachineAndTray
{
    /// <summary>
    /// Tray Assign and Test Chart View
    /// </summary>
    public partial class AssignTrayAndTestChartPageView : Page
    {
        private AssignTrayAndTestChartViewModel _viewModel;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="customMedia">CustomMedia object</param>
        /// <param name="machineSetting">MachineSetting object</param>
        /// <param name="wizardType">WizardType</param>
        public AssignTrayAndTestChartPageView(CustomMedia customMedia, MachineSetting machineSetting, WizardType wizardType)
        {
            // Components are built before the view model receives this page. The view model takes
            // wizardType before machineSetting, unlike the parameter order of this constructor.
            this.InitializeComponent();
            //Create ViewModel. Pass View.
            this._viewModel = new AssignTrayAndTestChartViewModel(this, customMedia, wizardType, machineSetting);
            //Set ViewModel.
            DataContext = this._viewModel;
        }
    }
}
