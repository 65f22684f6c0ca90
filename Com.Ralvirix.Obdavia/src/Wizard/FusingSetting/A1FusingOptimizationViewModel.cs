using Com.Ralvirix.Obdavia.Lang.Properties;
using Com.Ralvirix.Obdavia.Model.Media;

namespace Com.Ralvirix.Obdavia.Wizard.FusingSetting
{
    /// <summary>
    /// View model of the A1 fusing page: fusing nip width, fusing belt feed speed and the nip
    /// width for envelopes, each kept within its engine item's range.
    /// </summary>
    public class A1FusingOptimizationViewModel : EngineItemsPageViewModel
    {
        public A1FusingOptimizationViewModel(CustomMedia customeMedia) : base(customeMedia)
        {
            FusingNipWidthSetting = Add(56, Resources.ImageQualityAdjustment1FusingNipWidth);
            FusingBeltFeedSpeed = Add(57, Resources.PaperFeedOutputFusingBeltFeedSpeed);
            FusingNipWidthAdjustmentForEnvelope = Add(58, Resources.ImageQualityAdjustment2FusingNipWidthAdjustmentForEnvelope);
        }

        public EngineItemSetting FusingNipWidthSetting { get; private set; }

        public EngineItemSetting FusingBeltFeedSpeed { get; private set; }

        public EngineItemSetting FusingNipWidthAdjustmentForEnvelope { get; private set; }

        public override string GetHelpFileName()
        {
            return "wizard_fuse2_c.html";
        }
    }
}
