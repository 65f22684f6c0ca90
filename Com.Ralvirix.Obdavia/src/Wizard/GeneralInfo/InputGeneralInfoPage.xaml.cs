using System.Windows.Controls;
using Com.Ralvirix.Obdavia.Model.Enums;
using Com.Ralvirix.Obdavia.Model.Media;
using Com.Ralvirix.Obdavia.Model.Setting;

namespace Com.Ralvirix.Obdavia.Wizard.GeneralInfo
{
    /// <summary>
    /// General information step of the wizard (user media name and paper attributes).
    /// </summary>
    public partial class InputGeneralInfoPage : Page
    {
        public InputGeneralInfoPage(CustomMedia customMedia, WizardType wizardType, MachineSetting machineSetting)
        {
            InitializeComponent();
            DataContext = new InputGeneralInfoViewModel(customMedia, wizardType, machineSetting);
        }
    }
}
