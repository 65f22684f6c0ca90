/*
 * Code-behind for the WPF page: it builds the page's controls and attaches a view model that fills
 * the combo boxes and binds their values.
 */
using System.Windows;
using System.Windows.Controls;
using Com.Ralvirix.Obdavia.Model.Media;
using log4net;

namespace Com.Ralvirix.Obdavia.Wizard.PaperFeedSetting
{
    /// <summary>
    /// A2JamReductionPageView.xaml の相互作用ロジック
    /// </summary>
    public partial class A2JamReductionPageView : System.Windows.Controls.Page
    {
        public A2JamReductionPageView(Model.Media.CustomMedia customeMedia)
        {
            InitializeComponent();
            // This is set after InitializeComponent because the view model constructor adds items
            // to the page's named combo boxes, which must already exist.
            this.DataContext = new A2JamReductionViewModel(this, customeMedia);
        }
    }
}
