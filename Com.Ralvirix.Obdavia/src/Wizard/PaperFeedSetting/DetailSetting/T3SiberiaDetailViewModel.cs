/*
 * Holds editable copies of three engine items (415, 416, 417) of a CustomMedia for a detail page.
 * The constructor reads their current values and fills the pickup assist combo box. The bound
 * value properties take the user's edits and raise change notifications through
 * SetPropertyAndNotify, and ApplyData writes the three values back into the media items. Label,
 * limits, step, rounding, unit and visibility are read from the media item on each get rather than
 * stored.
 */
using System.Windows;
using System.Windows.Controls;
using Com.Ralvirix.Obdavia.Model.Engine;
using Com.Ralvirix.Obdavia.Model.Media;
using Com.Ralvirix.Obdavia.ViewModel;
using Properties = Com.Ralvirix.Obdavia.Lang.Properties;

namespace Com.Ralvirix.Obdavia.Wizard.PaperFeedSetting.DetailSetting
{
    /// <summary>
    /// View model of the T3 detail page for the Siberia (large capacity) trays: the wide LCT fan
    /// level (item 415), the line speed adjustment (416) and the pickup assist (417, off or on).
    /// As on the Anatolia page, edits stay here until ApplyData copies them into the media.
    /// </summary>
    internal class T3SiberiaDetailViewModel : ViewModelBase, IT3DetailViewModel
    {
        /// <summary>
        /// Label pattern of text, second category id and third category id; for example, text "Fan"
        /// with ids 4 and 15 gives "Fan [4-15]".
        /// </summary>
        const string DisplayTemplate = "{0} [{1}-{2}]";

        private readonly CustomMedia _media;
        /// <summary>
        /// These three fields are working copies: the media items keep their old values until
        /// ApplyData runs.
        /// </summary>
        private double _wideLCTFanLevel;
        private double _lineSpeedAdjustment;
        private int _pickupAssistSetting;

        public T3SiberiaDetailViewModel(T3SiberiaDetailView view, CustomMedia media)
        {
            _media = media;
            _wideLCTFanLevel = media.GetItem(415).Value;
            _lineSpeedAdjustment = media.GetItem(416).Value;
            // The combo box index is the stored value: 0 off, 1 on.
            _pickupAssistSetting = media.GetItem(417).Value == 1 ? 1 : 0;
            // The items must be added in this order, off then on, because PickupAssistSetting uses
            // the selected index as the stored value.
            view.cbPickupAssistSetting.Items.Add(new ComboBoxItem() { Content = Properties.Resources.PaperFeedOutputPickupAssistSettingOff });
            view.cbPickupAssistSetting.Items.Add(new ComboBoxItem() { Content = Properties.Resources.PaperFeedOutputPickupAssistSettingOn });
        }

        /// <summary>
        /// Builds the display label from the item's category ids, so the same text resource can
        /// appear with different numbers per item.
        /// </summary>
        private string Name(string text, int id)
        {
            EngineItem item = _media.GetItem(id);
            return string.Format(DisplayTemplate, text, item.SecondCategoryId, item.ThirdCategoryId);
        }

        /// <summary>
        /// Collapsed rather than Hidden, so a hidden item also gives up its layout space.
        /// </summary>
        private Visibility VisibilityOf(int id)
        {
            return _media.GetItem(id).IsVisible ? Visibility.Visible : Visibility.Collapsed;
        }

        public double WideLCTFanLevel
        {
            get { return _wideLCTFanLevel; }
            set { SetPropertyAndNotify(ref _wideLCTFanLevel, value); }
        }
        public string WideLCTFanLevelName => Name(Properties.Resources.PaperFeedOutputWideLCTFanLevel, 415);
        public double WideLCTFanLevelMin => _media.GetItem(415).Min;
        public double WideLCTFanLevelMax => _media.GetItem(415).Max;
        public double WideLCTFanLevelStep => _media.GetItem(415).Step;
        public int WideLCTFanLevelRound => _media.GetItem(415).Round;
        public string WideLCTFanLevelUnit => _media.GetItem(415).Unit;
        public Visibility WideLCTFanLevelVisibility => VisibilityOf(415);

        public double LineSpeedAdjustment
        {
            get { return _lineSpeedAdjustment; }
            set { SetPropertyAndNotify(ref _lineSpeedAdjustment, value); }
        }
        public string LineSpeedAdjustmentName => Name(Properties.Resources.APP_T3_416_LineSpeedAdjustment, 416);
        public double LineSpeedAdjustmentMin => _media.GetItem(416).Min;
        public double LineSpeedAdjustmentMax => _media.GetItem(416).Max;
        public double LineSpeedAdjustmentStep => _media.GetItem(416).Step;
        public int LineSpeedAdjustmentRound => _media.GetItem(416).Round;
        public string LineSpeedAdjustmentUnit => _media.GetItem(416).Unit;
        public Visibility LineSpeedAdjustmentVisibility => VisibilityOf(416);

        /// <summary>Index in cbPickupAssistSetting: 0 off, 1 on.</summary>
        public int PickupAssistSetting
        {
            get { return _pickupAssistSetting; }
            set { SetPropertyAndNotify(ref _pickupAssistSetting, value); }
        }
        public string PickupAssistSettingName => Name(Properties.Resources.PaperFeedOutputPickupAssistSetting, 417);
        public Visibility PickupAssistSettingVisibility => VisibilityOf(417);

        public void ApplyData()
        {
            _media.GetItem(415).Value = WideLCTFanLevel;
            _media.GetItem(416).Value = LineSpeedAdjustment;
            // The combo box index goes in as is, so off stores 0 and on stores 1, matching how the
            // constructor reads it.
            _media.GetItem(417).Value = PickupAssistSetting;
        }
    }
}
