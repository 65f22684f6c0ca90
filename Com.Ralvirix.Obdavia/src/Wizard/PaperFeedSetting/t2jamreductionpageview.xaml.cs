/*
 * Code-behind for a WPF wizard page. It loads the XAML and binds it to a new
 * T2JamReductionViewModel, whose tray type decides which sections of the page are visible.
 */
using Com.Ralvirix.Obdavia.Model.Common;
using Com.Ralvirix.Obdavia.Model.Enums;
using Com.Ralvirix.Obdavia.Model.Media;
using System.Windows.Controls;

namespace Com.Ralvirix.Obdavia.Wizard.PaperFeedSetting
{
    public partial class T2JamReductionPageView : Page
    {
        public T2JamReductionPageView(CustomMedia customedia, InputTrayInfoType trayType)
        {
            InitializeComponent();
            DataContext = new T2JamReductionViewModel(this, customedia, trayType);
        }
    }
}
