using System.Windows.Controls;
using Com.Ralvirix.Obdavia.Model.Media;

namespace Com.Ralvirix.Obdavia.Wizard.PaperFeedSetting.DetailSetting
{
    /// <summary>
    /// Interaction logic for T3SiberiaDetailView.xaml.
    /// </summary>
    public partial class T3SiberiaDetailView : Page
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="media">CustomMedia</param>
        public T3SiberiaDetailView(CustomMedia media)
        {
            InitializeComponent();
            // The view model receives both this page and the media; the page keeps no reference of
            // its own.
            DataContext = new T3SiberiaDetailViewModel(this, media);
        }
    }
}
