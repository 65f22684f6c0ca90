/*
 * Hosts the magnification wizard page, binding a MagnificationViewModel built from the given
 * media, machine setting, tray, measure-point setting and wizard type, and passes the page itself
 * to that view model.
 */
using System.Windows.Controls;
using Com.Ralvirix.Obdavia.Model.Common;
using Com.Ralvirix.Obdavia.Model.Enums;
using Com.Ralvirix.Obdavia.Model.Media;
using Com.Ralvirix.Obdavia.Model.Setting;
using Com.Ralvirix.Obdavia.ViewModel;

namespace Com.Ralvirix.Obdavia.Wizard.ImagePosition
{
    /// <summary>
    /// MagnificationPageView.xaml の相互作用ロジック
    /// </summary>
    public partial class MagnificationPageView : Page
    {
        public MagnificationPageView(CustomMedia customedia, MachineSetting machineSetting, string trayNumber,
                                     MeasurePointSetting measureSetting, WizardType wizardType)
        {
            this.InitializeComponent();
            this.DataContext = new MagnificationViewModel(this, customedia, machineSetting, trayNumber, measureSetting, wizardType);
        }
    }
}
