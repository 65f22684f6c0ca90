/*
 * Code-behind for a WPF wizard page. It loads the XAML, then builds a JamReductionViewModel from
 * the page, media, machine setting, tray number and wizard type, and makes it the page's
 * DataContext so the bindings resolve against it.
 */
using Com.Ralvirix.Obdavia.Model.Media;
using Com.Ralvirix.Obdavia.Model.Setting;
using Com.Ralvirix.Obdavia.Model.Common;
using Com.Ralvirix.Obdavia.Model.Enums;
using System.Windows.Controls;

namespace Com.Ralvirix.Obdavia.Wizard.PaperFeedSetting
{
    public partial class JamReductionPageView : Page
    {
        private JamReductionViewModel _viewModel;

        public JamReductionPageView(CustomMedia customedia, MachineSetting machineSetting, string trayNumber, WizardType wizardType)
        {
            InitializeComponent();
            _viewModel = new JamReductionViewModel(this, customedia, machineSetting, trayNumber, wizardType);
            DataContext = _viewModel;
        }
    }
}
