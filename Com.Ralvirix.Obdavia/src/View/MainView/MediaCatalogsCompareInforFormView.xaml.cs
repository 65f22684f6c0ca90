using System.Windows;
using Com.Ralvirix.Obdavia.ViewModel.MainViewModel;

namespace Com.Ralvirix.Obdavia.View.MainView
{
    /// <summary>
    /// MediaCatalogsCompareInforFormView.xaml の相互作用ロジック: the differences between a media
    /// on the PC and on the machine.
    /// </summary>
    public partial class MediaCatalogsCompareInforFormView : Window
    {
        public MediaCatalogsCompareInforFormView(MediaCatalogsCompareInforViewModel viewModel)
        {
            InitializeComponent();
            DataContext = viewModel;
        }
    }
}
