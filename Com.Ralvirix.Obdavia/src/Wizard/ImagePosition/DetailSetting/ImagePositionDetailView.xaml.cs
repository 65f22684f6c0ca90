/*
 * WPF window code-behind that loads its XAML and makes a new ImagePositionDetailViewModel, given
 * this window and the media, its data context.
 */
using System.Windows;
using Com.Ralvirix.Obdavia.Model.Media;

namespace Com.Ralvirix.Obdavia.Wizard.ImagePosition.DetailSetting
{
    /// <summary>
    /// ImagePositionDetailView.xaml の相互作用ロジック
    /// </summary>
    public partial class ImagePositionDetailView : Window
    {
        public ImagePositionDetailView(Window parent, CustomMedia media)
        {
            InitializeComponent();
            DataContext = new ImagePositionDetailViewModel(this, media);
            // An owned window stays above its parent and is minimized and closed along with it.
            Owner = parent;
        }
    }
}
