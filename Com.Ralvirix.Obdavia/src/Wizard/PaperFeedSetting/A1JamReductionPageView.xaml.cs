/*
 * Builds the page from its markup, then sets its DataContext to a new A1JamReductionViewModel
 * given this page, the custom media and the input tray type.
 */
namespace Com.Ralvirix.Obdavia.Wizard.PaperFeedSetting
{
    using System.Windows.Controls;

    using Com.Ralvirix.Obdavia.Model.Enums;
    using Com.Ralvirix.Obdavia.Model.Media;

    using log4net;

    public partial class A1JamReductionPageView : Page
    {
        public A1JamReductionPageView(CustomMedia customedia, InputTrayInfoType trayType)
        {
            this.InitializeComponent();
            this.DataContext = new A1JamReductionViewModel(this, customedia, trayType);
        }
    }
}
