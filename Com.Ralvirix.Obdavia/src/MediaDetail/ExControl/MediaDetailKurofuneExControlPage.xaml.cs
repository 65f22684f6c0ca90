/*
 * Code-behind for the extended-control detail page of a KurofuneMedia. After InitializeComponent
 * loads the markup, the page binds to a new view model built from itself, the media and the wizard
 * type.
 */
namespace Com.Ralvirix.Obdavia.MediaDetail.ExControl
{
    using Com.Ralvirix.Obdavia.Model.Enums;
    using Com.Ralvirix.Obdavia.Model.Media;
    using System.Windows.Controls;

    /// <summary>
    /// MediaDetailKurofuneExControlPage.xaml の相互作用ロジック
    /// </summary>
    public partial class MediaDetailKurofuneExControlPage : Page
    {
        public MediaDetailKurofuneExControlPage(KurofuneMedia media, WizardType wizardType)
        {
            InitializeComponent();
            DataContext = new MediaDetailKurofuneExControlViewModel(this, media, wizardType);
        }
    }
}
