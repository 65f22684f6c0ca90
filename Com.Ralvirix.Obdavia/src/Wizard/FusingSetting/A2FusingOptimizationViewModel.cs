using Com.Ralvirix.Obdavia.Lang.Properties;
using Com.Ralvirix.Obdavia.Model.Media;

namespace Com.Ralvirix.Obdavia.Wizard.FusingSetting
{
    /// <summary>
    /// View model of the A2 fusing page: the fusing temperature for B&amp;W (item 114) and for full
    /// colour (item 116), both kept within the limits for the media's paper. With UseSameValue on,
    /// a new temperature is written to both, each clamped to its own limits.
    /// </summary>
    public class A2FusingOptimizationViewModel : EngineItemsPageViewModel
    {
        private bool _useSameValue;
        private bool _copying;

        public A2FusingOptimizationViewModel(CustomMedia customeMedia, IEngineMinMaxEx limitService) : base(customeMedia)
        {
            LimitService = limitService;
            FixingTemSettingBW = Add(114, Resources.APP_A2_114_FixingTemSettingBW);
            FixingTemSettingFC = Add(116, Resources.APP_A2_116_FixingTemSettingFC);
            UsePaperLimits(FixingTemSettingBW, FixingTemSettingFC);
            FixingTemSettingBW.PropertyChanged += (s, e) => CopyWhenSame(e.PropertyName, FixingTemSettingBW, FixingTemSettingFC);
            FixingTemSettingFC.PropertyChanged += (s, e) => CopyWhenSame(e.PropertyName, FixingTemSettingFC, FixingTemSettingBW);
        }

        public EngineItemSetting FixingTemSettingBW { get; private set; }

        public EngineItemSetting FixingTemSettingFC { get; private set; }

        public bool UseSameValue
        {
            get { return _useSameValue; }
            set
            {
                if (SetPropertyAndNotify(ref _useSameValue, value))
                {
                    NotifyParameterChanged();
                }
            }
        }

        private void CopyWhenSame(string propertyName, EngineItemSetting changed, EngineItemSetting other)
        {
            // The guard keeps the copy from coming back, so each item keeps its own clamp: 200 with
            // an FC maximum of 190 leaves B&W at 200 and FC at 190.
            if (UseSameValue && !_copying && propertyName == nameof(EngineItemSetting.Value))
            {
                _copying = true;
                other.Value = changed.Value;
                _copying = false;
            }
        }

        public override string GetHelpFileName()
        {
            return "wizard_fuse2_a.html";
        }
    }
}
