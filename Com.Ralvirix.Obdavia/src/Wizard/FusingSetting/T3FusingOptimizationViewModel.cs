using System.Windows.Controls;
using Com.Ralvirix.Obdavia.Lang.Properties;
using Com.Ralvirix.Obdavia.Model.Enums;
using Com.Ralvirix.Obdavia.Model.Media;
using Com.Ralvirix.Obdavia.Service.Engine;

namespace Com.Ralvirix.Obdavia.Wizard.FusingSetting
{
    /// <summary>
    /// View model of the T3 fusing page. The page's combo box chooses one of the three fusing
    /// settings (common, standard, high quality); the page then shows that setting's fusing
    /// temperature for paper feed for B&amp;W/FC and, on a machine with a fifth toner station, for
    /// FC+S/S. Temperatures keep within the limits for the media's paper.
    /// </summary>
    public class T3FusingOptimizationViewModel : EngineItemsPageViewModel
    {
        /// <summary>Item ids per fusing setting: B&amp;W/FC, FC+S/S.</summary>
        private static readonly int[][] _itemIds = { new[] { 360, 363 }, new[] { 361, 364 }, new[] { 362, 365 } };

        private readonly EngineItemSetting[][] _settings = new EngineItemSetting[3][];
        private int _selectedFixingSetting;

        public T3FusingOptimizationViewModel(T3FusingOptimizationPageView view, CustomMedia customeMedia, FiveStationTonerType fiveStationTonerType)
            : base(customeMedia)
        {
            LimitService = MinMaxExService.GetInstance();
            string[] bwFc = { Resources.ImageQualityAdjustment3FusingTemptoFeedPaperBwFc, Resources.ImageQualityAdjustment3FusingTemptoFeedPaperBwFcProd, Resources.ImageQualityAdjustment3FusingTemptoFeedPaperBwFcHq };
            string[] fcsS = { Resources.ImageQualityAdjustment3FusingTemptoFeedPaperFcsS, Resources.ImageQualityAdjustment3FusingTemptoFeedPaperFcsSProd, Resources.ImageQualityAdjustment3FusingTemptoFeedPaperFcsSHq };
            for (int i = 0; i < _itemIds.Length; i++)
            {
                _settings[i] = new[] { Add(_itemIds[i][0], bwFc[i]), Add(_itemIds[i][1], fcsS[i]) };
                UsePaperLimits(_settings[i]);
            }
            // NotSet and None mean four stations: the FC+S/S temperatures have no toner to fuse.
            SpecialTonerVisible = fiveStationTonerType != FiveStationTonerType.NotSet && fiveStationTonerType != FiveStationTonerType.None;
            foreach (string name in new[] { Resources.APP_T3_FixingSettingCommon, Resources.APP_T3_FixingSettingStandard, Resources.APP_T3_FixingSettingHighQuality })
            {
                view.cbPaperType.Items.Add(new ComboBoxItem() { Content = name });
            }
        }

        public bool SpecialTonerVisible { get; private set; }

        /// <summary>
        /// Index of the fusing setting shown: 0 common, 1 standard, 2 high quality.
        /// </summary>
        public int SelectedFixingSetting
        {
            get { return _selectedFixingSetting; }
            set
            {
                if (value >= 0 && value < _settings.Length && SetPropertyAndNotify(ref _selectedFixingSetting, value))
                {
                    RaisePropertyChanged(nameof(FusingTempBwFc));
                    RaisePropertyChanged(nameof(FusingTempFcsS));
                }
            }
        }

        public EngineItemSetting FusingTempBwFc { get { return _settings[_selectedFixingSetting][0]; } }

        public EngineItemSetting FusingTempFcsS { get { return _settings[_selectedFixingSetting][1]; } }

        public override string GetHelpFileName()
        {
            return "wizard_fuse2_b.html";
        }
    }
}
