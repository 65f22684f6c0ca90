/*
 * WPF page code-behind that loads its XAML, then makes a new T3ImagePositionDetailViewModel, given
 * this page and the media, its data context.
 */
using Com.Ralvirix.Obdavia.Model.Media;
using System.Windows.Controls;

namespace Com.Ralvirix.Obdavia.Wizard.ImagePosition.DetailSetting
{
    /// <summary>
    /// T3ImagePositionDetailView.xaml の相互作用ロジック
    /// </summary>
    public partial class T3ImagePositionDetailView : Page
    {



        public T3ImagePositionDetailView(CustomMedia media)
        {
            
            InitializeComponent();
            // The XAML is loaded first, so its elements already exist when the view model receives
            // this page.
            DataContext = new T3ImagePositionDetailViewModel(this, media);
        }
    }
}
