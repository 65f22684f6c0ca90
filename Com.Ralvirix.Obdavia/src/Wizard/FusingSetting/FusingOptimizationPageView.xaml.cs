using System.Windows.Controls;
using Com.Ralvirix.Obdavia.Model.Enums;
using Com.Ralvirix.Obdavia.Model.Media;
using Com.Ralvirix.Obdavia.Model.Setting;

namespace Com.Ralvirix.Obdavia.Wizard.FusingSetting
{
    /// <summary>
    /// Fusing step of the wizard; its view model puts the machine's own fusing page into the frame.
    /// </summary>
    public partial class FusingOptimizationPageView : Page
    {
        public FusingOptimizationPageView(CustomMedia customeMedia, MachineSetting machineSetting, string trayNumber, WizardType wizardType)
        {
            InitializeComponent();
            DataContext = new FusingOptimizationViewModel(this, customeMedia, machineSetting, trayNumber, wizardType);
        }
    }
}
