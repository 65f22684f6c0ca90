/*
 * Builds the page from its markup first, because the T3JamReductionViewModel created next fills
 * and styles this page's combo boxes inside its own constructor.
 */
namespace Com.Ralvirix.Obdavia.Wizard.PaperFeedSetting
{
    using System.Windows.Controls;

    using Com.Ralvirix.Obdavia.Model.Enums;
    using Com.Ralvirix.Obdavia.Model.Media;

    using log4net;

    public partial class T3JamReductionPageView : Page
    {
        public T3JamReductionPageView(CustomMedia customeMedia, InputTrayInfoType trayType)
        {
            this.InitializeComponent();
            this.DataContext = new T3JamReductionViewModel(this, customeMedia, trayType);
        }
    }
}
