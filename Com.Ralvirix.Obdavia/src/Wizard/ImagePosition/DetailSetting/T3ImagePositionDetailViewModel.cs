using Com.Ralvirix.Obdavia.Lang.Properties;
using Com.Ralvirix.Obdavia.Model.Media;
using Com.Ralvirix.Obdavia.ViewModel;

namespace Com.Ralvirix.Obdavia.Wizard.ImagePosition.DetailSetting
{
    /// <summary>
    /// View model of the T3 page of the image position detail dialog: the number of sheets the
    /// automatic image registration uses for the front side and for two-sided adjustment, edited
    /// directly in the media within each item's range.
    /// </summary>
    internal class T3ImagePositionDetailViewModel : ViewModelBase
    {
        public T3ImagePositionDetailViewModel(T3ImagePositionDetailView view, CustomMedia media)
        {
            FrontSideAdjustment = new EngineItemSetting(media, 428, Resources.APP_FrontSideAdjustment);
            TwoSidedAdjustment = new EngineItemSetting(media, 429, Resources.APP_TwoSidedAdjustment);
        }

        public EngineItemSetting FrontSideAdjustment { get; private set; }

        public EngineItemSetting TwoSidedAdjustment { get; private set; }
    }
}
