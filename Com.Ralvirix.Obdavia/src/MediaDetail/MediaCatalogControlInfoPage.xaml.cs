/*
 * A page of the media detail window that edits the catalog and control values of one media. The
 * constructor builds a MediaCatalogControlInfoViewModel over the media, wizard type and machine
 * setting and binds it. Each TextChanged handler passes its sender and arguments unchanged to the
 * matching view model method.
 */
namespace Com.Ralvirix.Obdavia.MediaDetail
{
    using Com.Ralvirix.Obdavia.Model.Enums;
    using Com.Ralvirix.Obdavia.Model.Media;
    using Com.Ralvirix.Obdavia.Model.Setting;
    using System.Windows.Controls;

    /// <summary>
    /// MediaCatalogControlInfoPage.xaml の相互作用ロジック
    /// </summary>
    public partial class MediaCatalogControlInfoPage : Page
    {
        private readonly MediaCatalogControlInfoViewModel _viewModel;

        public MediaCatalogControlInfoPage(Media media, WizardType wizardType, MachineSetting machineSetting)
        {
            InitializeComponent();
            // The view model takes this page to reach txtUserRegisName, so it is built after
            // InitializeComponent.
            _viewModel = new MediaCatalogControlInfoViewModel(this, media, wizardType, machineSetting);
            // MediaDetailInfoViewModel casts DataContext right after creating this page, both for
            // the category title and for the engine parameter check. It must therefore be set
            // before the constructor returns.
            DataContext = _viewModel;
        }

        /// <summary>
        /// The text handlers hold no logic of their own, so any change to how these values are
        /// checked belongs in the view model.
        /// </summary>
        private void EvaluationResultsVersion_TextChanged(object sender, TextChangedEventArgs e)
        {
            _viewModel.EvaluationResultsVersionTextChanged(sender, e);
        }

        private void CustomSizeMain_TextChanged(object sender, TextChangedEventArgs e)
        {
            _viewModel.CustomSizeMainTextChanged(sender, e);
        }

        private void CustomSizeSub_TextChanged(object sender, TextChangedEventArgs e)
        {
            _viewModel.CustomSizeSubTextChanged(sender, e);
        }

        private void IndexNum_TextChanged(object sender, TextChangedEventArgs e)
        {
            _viewModel.IndexNumTextChanged(sender, e);
        }
    }
}
