/*
 * Backs an editing page for thirty-four settings of one CustomMedia, held as items 380 through
 * 413. The constructor copies each item's Value into a property: items 380 to 409 become doubles,
 * and items 410 to 413 become integer keys chosen by matching against the FanShutterSettings
 * table. The matching Name, Default, Min, Max, Step, Round, Unit and Visibility getters read their
 * media item again on every get instead of caching anything. Nothing goes back to the media until
 * ApplyData runs. ApplyData writes the thirty doubles back as they stand and turns each shutter
 * key back into its table value.
 */
using System.Windows;
using System.Collections.Generic;

using Com.Ralvirix.Obdavia.Model;
using Com.Ralvirix.Obdavia.ViewModel;

using log4net;
using Com.Ralvirix.Obdavia.Lang;
using Com.Ralvirix.Obdavia.Model.Media;

/// <summary>
/// The Com.Ralvirix.Obdavia.Wizard.PaperFeedSetting.DetailSetting namespace.
/// </summary>
namespace Com.Ralvirix.Obdavia.Wizard.PaperFeedSetting.DetailSetting
{
    using Properties = Com.Ralvirix.Obdavia.Lang.Properties;

    /// <summary>
    /// Implements IT3DetailViewModel over a single CustomMedia. It keeps its own copy of every
    /// editable value, so a property and its media item can differ from the moment the property is
    /// changed until ApplyData is called.
    /// </summary>
    internal class T3AnatoliaDetailViewModel : ViewModelBase, IT3DetailViewModel
    {
        /// <summary>
        /// log4net logger named after this type; being static, it is shared by every instance.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(typeof(T3AnatoliaDetailViewModel));
        /// <summary>
        /// The media whose items are read and written. It is set once in the constructor, and every
        /// getter that calls GetItem dereferences it, so a null here makes those getters throw a
        /// NullReferenceException.
        /// </summary>
        private CustomMedia _media = null;

        /// <summary>
        /// Order matters here: the media must be stored before SetupData runs, because SetupData
        /// reads every item through _media.
        /// </summary>
        public T3AnatoliaDetailViewModel(CustomMedia media)
        {
            _media = media;
            // Loads every editable property from the media, so a new view model starts with the
            // media's current values and not with the zeros the backing fields are initialised to.
            SetupData();
        }
        /// <summary>
        /// Reads items 380 to 409 directly into the double properties, and reads items 410 to 413
        /// into the int shutter properties through SetupFanShutterSettingData. Each assignment goes
        /// through the property setter, not the backing field. The id paired with each property
        /// here must match the id used in ApplyData and in that property's Name, Min and other
        /// getters; otherwise a value would be loaded from one item and saved into another.
        /// </summary>
        private void SetupData()
        {
            // Levitation Fan Setting (Size Category 1)
            LevitationFanSettingSizeCategory1 = _media.GetItem(380).Value;
            // Levitation Fan Setting (Size Category 2)
            LevitationFanSettingSizeCategory2 = _media.GetItem(381).Value;
            // Levitation Fan Setting (Size Category 3)
            LevitationFanSettingSizeCategory3 = _media.GetItem(382).Value;
            // Levitation Fan Setting (Size Category 4)
            LevitationFanSettingSizeCategory4 = _media.GetItem(383).Value;
            // Levitation Fan Setting (Size Category 5)
            LevitationFanSettingSizeCategory5 = _media.GetItem(384).Value;
            // Levitation Fan Setting (Size Category 6)
            LevitationFanSettingSizeCategory6 = _media.GetItem(385).Value;
            // Separation Fan Setting (Size Division 1)
            SeparationFanSettingSizeDivision1 = _media.GetItem(386).Value;
            // Separation Fan Setting (Size Division 2)
            SeparationFanSettingSizeDivision2 = _media.GetItem(387).Value;
            // Separation Fan Setting (Size Division 3)
            SeparationFanSettingSizeDivision3 = _media.GetItem(388).Value;
            // Separation Fan Setting (Size Division 4)
            SeparationFanSettingSizeDivision4 = _media.GetItem(389).Value;
            // Separation Fan Setting (Size Division 5)
            SeparationFanSettingSizeDivision5 = _media.GetItem(390).Value;
            // Separation Fan Setting (Size Division 6)
            SeparationFanSettingSizeDivision6 = _media.GetItem(391).Value;
            // Side Fan Setting (Size Classification 1)
            SideFanSettingSizeClassification1 = _media.GetItem(392).Value;
            // Side Fan Setting (Size Classification 2)
            SideFanSettingSizeClassification2 = _media.GetItem(393).Value;
            // Side Fan Setting (Size Classification 3)
            SideFanSettingSizeClassification3 = _media.GetItem(394).Value;
            // Side Fan Setting (Size Classification 4)
            SideFanSettingSizeClassification4 = _media.GetItem(395).Value;
            // Side Fan Setting (Size Classification 5)
            SideFanSettingSizeClassification5 = _media.GetItem(396).Value;
            // Side Fan Setting (Size Classification 6)
            SideFanSettingSizeClassification6 = _media.GetItem(397).Value;
            // Suction Fan Setting (Size Classification 1)
            SuctionFanSettingSizeClassification1 = _media.GetItem(398).Value;
            // Suction Fan Setting (Size Classification 2)
            SuctionFanSettingSizeClassification2 = _media.GetItem(399).Value;
            // Suction Fan Setting (Size Classification 3)
            SuctionFanSettingSizeClassification3 = _media.GetItem(400).Value;
            // Suction Fan Setting (Size Classification 4)
            SuctionFanSettingSizeClassification4 = _media.GetItem(401).Value;
            // Suction Fan Setting (Size Classification 5)
            SuctionFanSettingSizeClassification5 = _media.GetItem(402).Value;
            // Suction Fan Setting (Size Classification 6)
            SuctionFanSettingSizeClassification6 = _media.GetItem(403).Value;
            // Return Fan Setting (Size Category 1)
            ReturnFanSettingSizeCategory1 = _media.GetItem(404).Value;
            // Return Fan Setting (Size Category 2)
            ReturnFanSettingSizeCategory2 = _media.GetItem(405).Value;
            // Return Fan Setting (Size Category 3)
            ReturnFanSettingSizeCategory3 = _media.GetItem(406).Value;
            // Return Fan Setting (Size Category 4)
            ReturnFanSettingSizeCategory4 = _media.GetItem(407).Value;
            // Return Fan Setting (Size Category 5)
            ReturnFanSettingSizeCategory5 = _media.GetItem(408).Value;
            // Return Fan Setting (Size Category 6)
            ReturnFanSettingSizeCategory6 = _media.GetItem(409).Value;
            // Levitation Fan Shutter Setting
            LevitationFanShutterSetting = SetupFanShutterSettingData(410);
            // Side Fan Shutter Setting
            SideFanShutterSetting = SetupFanShutterSettingData(411);
            // Return Fan Shutter Setting
            ReturnFanShutterSetting = SetupFanShutterSettingData(412);
            // Suction Fan Shutter Setting
            SuctionFanShutterSetting = SetupFanShutterSettingData(413);
        }

        /// <summary>
        /// Maps the integer held by a shutter property to the double stored in its media item. With
        /// the entries 0 to 0 and 1 to 1 the numbers coincide, so the table converts int to double
        /// and fixes which values count as a known setting. SetupFanShutterSettingData searches it
        /// by value and ApplyData by key, so a new entry works both ways only while all its values
        /// stay distinct.
        /// </summary>
        Dictionary<int, double> FanShutterSettings = new Dictionary<int, double>()
        {
            {0,0},
            {1,1}
        };

        /// <summary>
        /// Turns the double Value of media item id into a FanShutterSettings key. It tries Value
        /// first, then DefaultValue, and otherwise returns key 0. For example, Value 1 gives key 1.
        /// Value 0.5 with DefaultValue 1 gives key 1 from the second loop. Value 0.5 with
        /// DefaultValue 2 matches nothing and yields 0.
        /// </summary>
        private int SetupFanShutterSettingData(int id)
        {
            // First pass: compares the item's current Value with the double stored under each key
            // and returns on the first match.
            foreach (int key in FanShutterSettings.Keys)
            {
                // Equality here is exact double comparison, so a stored 0.9999 does not count as 1
                // and falls through to the default check. GetItem(id) is called again on each
                // iteration, not cached.
                if (_media.GetItem(id).Value == FanShutterSettings[key])
                {
                    // Returning here skips the default check, so a current value found in the
                    // table always wins over the item's default.
                    return key;
                }
            }
            // Reached only when Value matched no table entry; the item's DefaultValue gets the
            // same exact comparison.
            foreach (int key in FanShutterSettings.Keys)
            {
                if (_media.GetItem(id).DefaultValue == FanShutterSettings[key])
                {
                    // A matching default takes the place of an unknown current value. Because
                    // ApplyData writes FanShutterSettings[key] back, a Value of 0.5 with a default
                    // of 1 becomes 1 in the media once data is applied.
                    return key;
                }
            }
            // Last resort when neither Value nor DefaultValue is in the table. Key 0 exists in
            // FanShutterSettings, so ApplyData can map it back and will write 0.
            return 0;
        }

        /// <summary>
        /// Copies every editable property back into its media item, in the same id order SetupData
        /// uses to read them. The thirty doubles are written as they are held; this method does not
        /// compare them with Min, Max, Step or Round. Shutter properties go through the
        /// FanShutterSettings indexer, and a Dictionary indexer throws KeyNotFoundException for a
        /// missing key, so each shutter property must hold 0 or 1 when this runs.
        /// </summary>
        public void ApplyData()
        {
            // Levitation Fan Setting (Size Category 1)
            _media.GetItem(380).Value = LevitationFanSettingSizeCategory1;
            // Levitation Fan Setting (Size Category 2)
            _media.GetItem(381).Value = LevitationFanSettingSizeCategory2;
            // Levitation Fan Setting (Size Category 3)
            _media.GetItem(382).Value = LevitationFanSettingSizeCategory3;
            // Levitation Fan Setting (Size Category 4)
            _media.GetItem(383).Value = LevitationFanSettingSizeCategory4;
            // Levitation Fan Setting (Size Category 5)
            _media.GetItem(384).Value = LevitationFanSettingSizeCategory5;
            // Levitation Fan Setting (Size Category 6)
            _media.GetItem(385).Value = LevitationFanSettingSizeCategory6;
            // Separation Fan Setting (Size Division 1)
            _media.GetItem(386).Value = SeparationFanSettingSizeDivision1;
            // Separation Fan Setting (Size Division 2)
            _media.GetItem(387).Value = SeparationFanSettingSizeDivision2;
            // Separation Fan Setting (Size Division 3)
            _media.GetItem(388).Value = SeparationFanSettingSizeDivision3;
            // Separation Fan Setting (Size Division 4)
            _media.GetItem(389).Value = SeparationFanSettingSizeDivision4;
            // Separation Fan Setting (Size Division 5)
            _media.GetItem(390).Value = SeparationFanSettingSizeDivision5;
            // Separation Fan Setting (Size Division 6)
            _media.GetItem(391).Value = SeparationFanSettingSizeDivision6;
            // Side Fan Setting (Size Classification 1)
            _media.GetItem(392).Value = SideFanSettingSizeClassification1;
            // Side Fan Setting (Size Classification 2)
            _media.GetItem(393).Value = SideFanSettingSizeClassification2;
            // Side Fan Setting (Size Classification 3)
            _media.GetItem(394).Value = SideFanSettingSizeClassification3;
            // Side Fan Setting (Size Classification 4)
            _media.GetItem(395).Value = SideFanSettingSizeClassification4;
            // Side Fan Setting (Size Classification 5)
            _media.GetItem(396).Value = SideFanSettingSizeClassification5;
            // Side Fan Setting (Size Classification 6)
            _media.GetItem(397).Value = SideFanSettingSizeClassification6;
            // Suction Fan Setting (Size Classification 1)
            _media.GetItem(398).Value = SuctionFanSettingSizeClassification1;
            // Suction Fan Setting (Size Classification 2)
            _media.GetItem(399).Value = SuctionFanSettingSizeClassification2;
            // Suction Fan Setting (Size Classification 3)
            _media.GetItem(400).Value = SuctionFanSettingSizeClassification3;
            // Suction Fan Setting (Size Classification 4)
            _media.GetItem(401).Value = SuctionFanSettingSizeClassification4;
            // Suction Fan Setting (Size Classification 5)
            _media.GetItem(402).Value = SuctionFanSettingSizeClassification5;
            // Suction Fan Setting (Size Classification 6)
            _media.GetItem(403).Value = SuctionFanSettingSizeClassification6;
            // Return Fan Setting (Size Category 1)
            _media.GetItem(404).Value = ReturnFanSettingSizeCategory1;
            // Return Fan Setting (Size Category 2)
            _media.GetItem(405).Value = ReturnFanSettingSizeCategory2;
            // Return Fan Setting (Size Category 3)
            _media.GetItem(406).Value = ReturnFanSettingSizeCategory3;
            // Return Fan Setting (Size Category 4)
            _media.GetItem(407).Value = ReturnFanSettingSizeCategory4;
            // Return Fan Setting (Size Category 5)
            _media.GetItem(408).Value = ReturnFanSettingSizeCategory5;
            // Return Fan Setting (Size Category 6)
            _media.GetItem(409).Value = ReturnFanSettingSizeCategory6;
            // Levitation Fan Shutter Setting
            _media.GetItem(410).Value = FanShutterSettings[LevitationFanShutterSetting];
            // Side Fan Shutter Setting
            _media.GetItem(411).Value = FanShutterSettings[SideFanShutterSetting];
            // Return Fan Shutter Setting
            _media.GetItem(412).Value = FanShutterSettings[ReturnFanShutterSetting];
            // Suction Fan Shutter Setting
            _media.GetItem(413).Value = FanShutterSettings[SuctionFanShutterSetting];
        }

        #region "Properties"

        // Levitation Fan Setting (Size Category 1)
        const string DisplayTemplate = "{0} [{1}-{2}]";
        /// <summary>
        /// Local copy of item 380's value. It starts at 0, but SetupData overwrites it during
        /// construction. The DisplayTemplate constant just above is shared by every Name property
        /// in the class.
        /// </summary>
        private double _LevitationFanSettingSizeCategory1 = 0;
        /// <summary>
        /// Bindable value for item 380. The setter itself does no range check; it passes the
        /// backing field by reference, together with the new value, to SetPropertyAndNotify from
        /// the base class.
        /// </summary>
        public double LevitationFanSettingSizeCategory1
        {
            // Returns the local copy, not the media's Value, so it reflects edits made since
            // construction even before ApplyData has run.
            get => _LevitationFanSettingSizeCategory1;
            set
            {
                // Every change to this value goes through this call, including the first
                // assignment made by SetupData.
                SetPropertyAndNotify(ref _LevitationFanSettingSizeCategory1, value);
            }
        }
        /// <summary>
        /// Builds the label from resource obdavia_Wizard_setting_item_0001 plus item 380's
        /// SecondCategoryId and ThirdCategoryId through DisplayTemplate "{0} [{1}-{2}]". With a
        /// label L, second id 2 and third id 5, the result is "L [2-5]". It is recomputed on every
        /// read.
        /// </summary>
        public string LevitationFanSettingSizeCategory1Name => string.Format(DisplayTemplate, Properties.Resources.obdavia_Wizard_setting_item_0001, _media.GetItem(380).SecondCategoryId, _media.GetItem(380).ThirdCategoryId);
        /// <summary>
        /// Formats DefaultValue with string.Format and no format provider, so the current culture
        /// applies: 1.5 shows as "1.5" or "1,5" depending on it. This is display text only; the
        /// property starts from Value, not from this default.
        /// </summary>
        public string LevitationFanSettingSizeCategory1Default => string.Format("{0}", _media.GetItem(380).DefaultValue);
        /// <summary>
        /// Lower bound taken live from item 380 for the view; neither the setter nor ApplyData
        /// checks the value against it.
        /// </summary>
        public double LevitationFanSettingSizeCategory1Min => _media.GetItem(380).Min;
        /// <summary>
        /// Upper bound taken live from item 380; like Min, it is only reported here and never
        /// enforced in this class.
        /// </summary>
        public double LevitationFanSettingSizeCategory1Max => _media.GetItem(380).Max;
        /// <summary>
        /// Increment reported by item 380, passed through unchanged; values are not snapped to it
        /// anywhere in this class.
        /// </summary>
        public double LevitationFanSettingSizeCategory1Step => _media.GetItem(380).Step;
        /// <summary>
        /// Integer read from item 380 and exposed as is; this class never applies it to the stored
        /// double.
        /// </summary>
        public int LevitationFanSettingSizeCategory1Round => _media.GetItem(380).Round;
        /// <summary>
        /// Unit text from item 380, returned exactly as the item holds it.
        /// </summary>
        public string LevitationFanSettingSizeCategory1Unit => _media.GetItem(380).Unit;
        /// <summary>
        /// Maps IsVisible to Visible or Collapsed. In WPF, Collapsed also removes the element from
        /// layout, unlike Hidden. The result is computed on each read and has no cached state.
        /// </summary>
        public Visibility LevitationFanSettingSizeCategory1Visibility => _media.GetItem(380).IsVisible ? Visibility.Visible : Visibility.Collapsed;

        // Levitation Fan Setting (Size Category 2)
        private double _LevitationFanSettingSizeCategory2 = 0;
        /// <summary>
        /// Bindable copy of item 381; it follows the same pattern as item 380 above, and only the
        /// item id and resource key change.
        /// </summary>
        public double LevitationFanSettingSizeCategory2
        {
            get => _LevitationFanSettingSizeCategory2;
            set
            {
                SetPropertyAndNotify(ref _LevitationFanSettingSizeCategory2, value);
            }
        }
        /// <summary>
        /// Label from resource obdavia_Wizard_setting_item_0002 and item 381's category ids. For
        /// example, ids 4 and 9 give "label [4-9]".
        /// </summary>
        public string LevitationFanSettingSizeCategory2Name => string.Format(DisplayTemplate, Properties.Resources.obdavia_Wizard_setting_item_0002, _media.GetItem(381).SecondCategoryId, _media.GetItem(381).ThirdCategoryId);
        /// <summary>
        /// Culture-dependent text of item 381's DefaultValue; an integral default such as 3 prints
        /// as "3", with no decimal part.
        /// </summary>
        public string LevitationFanSettingSizeCategory2Default => string.Format("{0}", _media.GetItem(381).DefaultValue);
        public double LevitationFanSettingSizeCategory2Min => _media.GetItem(381).Min;
        public double LevitationFanSettingSizeCategory2Max => _media.GetItem(381).Max;
        public double LevitationFanSettingSizeCategory2Step => _media.GetItem(381).Step;
        public int LevitationFanSettingSizeCategory2Round => _media.GetItem(381).Round;
        public string LevitationFanSettingSizeCategory2Unit => _media.GetItem(381).Unit;
        /// <summary>
        /// Item 381's IsVisible controls only this row's layout; the value is still loaded and
        /// applied when the row is collapsed.
        /// </summary>
        public Visibility LevitationFanSettingSizeCategory2Visibility => _media.GetItem(381).IsVisible ? Visibility.Visible : Visibility.Collapsed;

        // Levitation Fan Setting (Size Category 3)
        private double _LevitationFanSettingSizeCategory3 = 0;
        /// <summary>
        /// Bindable copy of item 382; SetupData reads it and ApplyData writes it back under the
        /// same id.
        /// </summary>
        public double LevitationFanSettingSizeCategory3
        {
            get => _LevitationFanSettingSizeCategory3;
            set
            {
                SetPropertyAndNotify(ref _LevitationFanSettingSizeCategory3, value);
            }
        }
        /// <summary>
        /// Label from resource obdavia_Wizard_setting_item_0003 plus item 382's SecondCategoryId
        /// and ThirdCategoryId, read again on each get.
        /// </summary>
        public string LevitationFanSettingSizeCategory3Name => string.Format(DisplayTemplate, Properties.Resources.obdavia_Wizard_setting_item_0003, _media.GetItem(382).SecondCategoryId, _media.GetItem(382).ThirdCategoryId);
        public string LevitationFanSettingSizeCategory3Default => string.Format("{0}", _media.GetItem(382).DefaultValue);
        public double LevitationFanSettingSizeCategory3Min => _media.GetItem(382).Min;
        public double LevitationFanSettingSizeCategory3Max => _media.GetItem(382).Max;
        /// <summary>
        /// Step of item 382 as the item reports it; any rounding to it is left to the caller.
        /// </summary>
        public double LevitationFanSettingSizeCategory3Step => _media.GetItem(382).Step;
        public int LevitationFanSettingSizeCategory3Round => _media.GetItem(382).Round;
        public string LevitationFanSettingSizeCategory3Unit => _media.GetItem(382).Unit;
        public Visibility LevitationFanSettingSizeCategory3Visibility => _media.GetItem(382).IsVisible ? Visibility.Visible : Visibility.Collapsed;

        // Levitation Fan Setting (Size Category 4)
        private double _LevitationFanSettingSizeCategory4 = 0;
        /// <summary>
        /// Bindable copy of item 383, initialised from its Value during construction.
        /// </summary>
        public double LevitationFanSettingSizeCategory4
        {
            get => _LevitationFanSettingSizeCategory4;
            set
            {
                SetPropertyAndNotify(ref _LevitationFanSettingSizeCategory4, value);
            }
        }
        /// <summary>
        /// Label from resource obdavia_Wizard_setting_item_0004 and item 383's category ids through
        /// DisplayTemplate.
        /// </summary>
        public string LevitationFanSettingSizeCategory4Name => string.Format(DisplayTemplate, Properties.Resources.obdavia_Wizard_setting_item_0004, _media.GetItem(383).SecondCategoryId, _media.GetItem(383).ThirdCategoryId);
        public string LevitationFanSettingSizeCategory4Default => string.Format("{0}", _media.GetItem(383).DefaultValue);
        public double LevitationFanSettingSizeCategory4Min => _media.GetItem(383).Min;
        public double LevitationFanSettingSizeCategory4Max => _media.GetItem(383).Max;
        /// <summary>
        /// Item 383's step; this class stores whatever the setter receives, whether or not it is a
        /// multiple of this step.
        /// </summary>
        public double LevitationFanSettingSizeCategory4Step => _media.GetItem(383).Step;
        public int LevitationFanSettingSizeCategory4Round => _media.GetItem(383).Round;
        public string LevitationFanSettingSizeCategory4Unit => _media.GetItem(383).Unit;
        public Visibility LevitationFanSettingSizeCategory4Visibility => _media.GetItem(383).IsVisible ? Visibility.Visible : Visibility.Collapsed;

        // Levitation Fan Setting (Size Category 5)
        private double _LevitationFanSettingSizeCategory5 = 0;
        /// <summary>
        /// Bindable copy of item 384. A change here stays local until ApplyData copies it into the
        /// media.
        /// </summary>
        public double LevitationFanSettingSizeCategory5
        {
            get => _LevitationFanSettingSizeCategory5;
            set
            {
                SetPropertyAndNotify(ref _LevitationFanSettingSizeCategory5, value);
            }
        }
        /// <summary>
        /// Label from resource obdavia_Wizard_setting_item_0005 with item 384's category ids in the
        /// brackets.
        /// </summary>
        public string LevitationFanSettingSizeCategory5Name => string.Format(DisplayTemplate, Properties.Resources.obdavia_Wizard_setting_item_0005, _media.GetItem(384).SecondCategoryId, _media.GetItem(384).ThirdCategoryId);
        public string LevitationFanSettingSizeCategory5Default => string.Format("{0}", _media.GetItem(384).DefaultValue);
        public double LevitationFanSettingSizeCategory5Min => _media.GetItem(384).Min;
        public double LevitationFanSettingSizeCategory5Max => _media.GetItem(384).Max;
        public double LevitationFanSettingSizeCategory5Step => _media.GetItem(384).Step;
        /// <summary>
        /// Round for item 384, returned as an int straight from the item.
        /// </summary>
        public int LevitationFanSettingSizeCategory5Round => _media.GetItem(384).Round;
        public string LevitationFanSettingSizeCategory5Unit => _media.GetItem(384).Unit;
        public Visibility LevitationFanSettingSizeCategory5Visibility => _media.GetItem(384).IsVisible ? Visibility.Visible : Visibility.Collapsed;

        // Levitation Fan Setting (Size Category 6)
        private double _LevitationFanSettingSizeCategory6 = 0;
        /// <summary>
        /// Bindable copy of item 385, the last of the six Levitation entries (380 to 385).
        /// </summary>
        public double LevitationFanSettingSizeCategory6
        {
            get => _LevitationFanSettingSizeCategory6;
            set
            {
                SetPropertyAndNotify(ref _LevitationFanSettingSizeCategory6, value);
            }
        }
        /// <summary>
        /// Label from resource obdavia_Wizard_setting_item_0006 and item 385's category ids.
        /// </summary>
        public string LevitationFanSettingSizeCategory6Name => string.Format(DisplayTemplate, Properties.Resources.obdavia_Wizard_setting_item_0006, _media.GetItem(385).SecondCategoryId, _media.GetItem(385).ThirdCategoryId);
        public string LevitationFanSettingSizeCategory6Default => string.Format("{0}", _media.GetItem(385).DefaultValue);
        public double LevitationFanSettingSizeCategory6Min => _media.GetItem(385).Min;
        public double LevitationFanSettingSizeCategory6Max => _media.GetItem(385).Max;
        public double LevitationFanSettingSizeCategory6Step => _media.GetItem(385).Step;
        public int LevitationFanSettingSizeCategory6Round => _media.GetItem(385).Round;
        public string LevitationFanSettingSizeCategory6Unit => _media.GetItem(385).Unit;
        /// <summary>
        /// Visibility of item 385's row, taken from IsVisible each time it is read.
        /// </summary>
        public Visibility LevitationFanSettingSizeCategory6Visibility => _media.GetItem(385).IsVisible ? Visibility.Visible : Visibility.Collapsed;

        // Separation Fan Setting (Size Division 1)
        private double _SeparationFanSettingSizeDivision1 = 0;
        /// <summary>
        /// First of the six Separation entries, items 386 to 391. It is a bindable copy of item 386
        /// and is loaded and saved like the others.
        /// </summary>
        public double SeparationFanSettingSizeDivision1
        {
            get => _SeparationFanSettingSizeDivision1;
            set
            {
                SetPropertyAndNotify(ref _SeparationFanSettingSizeDivision1, value);
            }
        }
        /// <summary>
        /// Label from resource obdavia_Wizard_setting_item_0007 plus item 386's SecondCategoryId
        /// and ThirdCategoryId. The resource numbering runs in step with the item ids, from 0001 at
        /// item 380 to 0030 at item 409.
        /// </summary>
        public string SeparationFanSettingSizeDivision1Name => string.Format(DisplayTemplate, Properties.Resources.obdavia_Wizard_setting_item_0007, _media.GetItem(386).SecondCategoryId, _media.GetItem(386).ThirdCategoryId);
        /// <summary>
        /// Default text for item 386, formatted with the current culture at read time.
        /// </summary>
        public string SeparationFanSettingSizeDivision1Default => string.Format("{0}", _media.GetItem(386).DefaultValue);
        public double SeparationFanSettingSizeDivision1Min => _media.GetItem(386).Min;
        public double SeparationFanSettingSizeDivision1Max => _media.GetItem(386).Max;
        public double SeparationFanSettingSizeDivision1Step => _media.GetItem(386).Step;
        public int SeparationFanSettingSizeDivision1Round => _media.GetItem(386).Round;
        public string SeparationFanSettingSizeDivision1Unit => _media.GetItem(386).Unit;
        public Visibility SeparationFanSettingSizeDivision1Visibility => _media.GetItem(386).IsVisible ? Visibility.Visible : Visibility.Collapsed;

        // Separation Fan Setting (Size Division 2)
        private double _SeparationFanSettingSizeDivision2 = 0;
        /// <summary>
        /// Bindable copy of item 387; the setter goes through SetPropertyAndNotify like every other
        /// setter in the class.
        /// </summary>
        public double SeparationFanSettingSizeDivision2
        {
            get => _SeparationFanSettingSizeDivision2;
            set
            {
                SetPropertyAndNotify(ref _SeparationFanSettingSizeDivision2, value);
            }
        }
        /// <summary>
        /// Label from resource obdavia_Wizard_setting_item_0008 and item 387's category ids.
        /// </summary>
        public string SeparationFanSettingSizeDivision2Name => string.Format(DisplayTemplate, Properties.Resources.obdavia_Wizard_setting_item_0008, _media.GetItem(387).SecondCategoryId, _media.GetItem(387).ThirdCategoryId);
        public string SeparationFanSettingSizeDivision2Default => string.Format("{0}", _media.GetItem(387).DefaultValue);
        public double SeparationFanSettingSizeDivision2Min => _media.GetItem(387).Min;
        public double SeparationFanSettingSizeDivision2Max => _media.GetItem(387).Max;
        /// <summary>
        /// Step from item 387, reported as a double even when it holds a whole number.
        /// </summary>
        public double SeparationFanSettingSizeDivision2Step => _media.GetItem(387).Step;
        public int SeparationFanSettingSizeDivision2Round => _media.GetItem(387).Round;
        public string SeparationFanSettingSizeDivision2Unit => _media.GetItem(387).Unit;
        public Visibility SeparationFanSettingSizeDivision2Visibility => _media.GetItem(387).IsVisible ? Visibility.Visible : Visibility.Collapsed;

        // Separation Fan Setting (Size Division 3)
        private double _SeparationFanSettingSizeDivision3 = 0;
        /// <summary>
        /// Bindable copy of item 388, the third Separation entry.
        /// </summary>
        public double SeparationFanSettingSizeDivision3
        {
            get => _SeparationFanSettingSizeDivision3;
            set
            {
                SetPropertyAndNotify(ref _SeparationFanSettingSizeDivision3, value);
            }
        }
        /// <summary>
        /// Label from resource obdavia_Wizard_setting_item_0009 with item 388's category ids.
        /// </summary>
        public string SeparationFanSettingSizeDivision3Name => string.Format(DisplayTemplate, Properties.Resources.obdavia_Wizard_setting_item_0009, _media.GetItem(388).SecondCategoryId, _media.GetItem(388).ThirdCategoryId);
        public string SeparationFanSettingSizeDivision3Default => string.Format("{0}", _media.GetItem(388).DefaultValue);
        /// <summary>
        /// Min and Max of item 388 are read separately on each get, so the two can reflect
        /// different moments if the item changes in between.
        /// </summary>
        public double SeparationFanSettingSizeDivision3Min => _media.GetItem(388).Min;
        public double SeparationFanSettingSizeDivision3Max => _media.GetItem(388).Max;
        public double SeparationFanSettingSizeDivision3Step => _media.GetItem(388).Step;
        public int SeparationFanSettingSizeDivision3Round => _media.GetItem(388).Round;
        public string SeparationFanSettingSizeDivision3Unit => _media.GetItem(388).Unit;
        public Visibility SeparationFanSettingSizeDivision3Visibility => _media.GetItem(388).IsVisible ? Visibility.Visible : Visibility.Collapsed;

        // Separation Fan Setting (Size Division 4)
        private double _SeparationFanSettingSizeDivision4 = 0;
        /// <summary>
        /// Bindable copy of item 389; SetupData and ApplyData must both keep the pairing with id
        /// 389.
        /// </summary>
        public double SeparationFanSettingSizeDivision4
        {
            get => _SeparationFanSettingSizeDivision4;
            set
            {
                SetPropertyAndNotify(ref _SeparationFanSettingSizeDivision4, value);
            }
        }
        /// <summary>
        /// Label from resource obdavia_Wizard_setting_item_0010 and item 389's category ids.
        /// </summary>
        public string SeparationFanSettingSizeDivision4Name => string.Format(DisplayTemplate, Properties.Resources.obdavia_Wizard_setting_item_0010, _media.GetItem(389).SecondCategoryId, _media.GetItem(389).ThirdCategoryId);
        public string SeparationFanSettingSizeDivision4Default => string.Format("{0}", _media.GetItem(389).DefaultValue);
        public double SeparationFanSettingSizeDivision4Min => _media.GetItem(389).Min;
        public double SeparationFanSettingSizeDivision4Max => _media.GetItem(389).Max;
        public double SeparationFanSettingSizeDivision4Step => _media.GetItem(389).Step;
        public int SeparationFanSettingSizeDivision4Round => _media.GetItem(389).Round;
        public string SeparationFanSettingSizeDivision4Unit => _media.GetItem(389).Unit;
        /// <summary>
        /// Collapsed when item 389 reports IsVisible false; the stored value is still written by
        /// ApplyData.
        /// </summary>
        public Visibility SeparationFanSettingSizeDivision4Visibility => _media.GetItem(389).IsVisible ? Visibility.Visible : Visibility.Collapsed;

        // Separation Fan Setting (Size Division 5)
        private double _SeparationFanSettingSizeDivision5 = 0;
        /// <summary>
        /// Bindable copy of item 390, the fifth Separation entry.
        /// </summary>
        public double SeparationFanSettingSizeDivision5
        {
            get => _SeparationFanSettingSizeDivision5;
            set
            {
                SetPropertyAndNotify(ref _SeparationFanSettingSizeDivision5, value);
            }
        }
        /// <summary>
        /// Label from resource obdavia_Wizard_setting_item_0011 and item 390's SecondCategoryId and
        /// ThirdCategoryId.
        /// </summary>
        public string SeparationFanSettingSizeDivision5Name => string.Format(DisplayTemplate, Properties.Resources.obdavia_Wizard_setting_item_0011, _media.GetItem(390).SecondCategoryId, _media.GetItem(390).ThirdCategoryId);
        public string SeparationFanSettingSizeDivision5Default => string.Format("{0}", _media.GetItem(390).DefaultValue);
        public double SeparationFanSettingSizeDivision5Min => _media.GetItem(390).Min;
        public double SeparationFanSettingSizeDivision5Max => _media.GetItem(390).Max;
        public double SeparationFanSettingSizeDivision5Step => _media.GetItem(390).Step;
        public int SeparationFanSettingSizeDivision5Round => _media.GetItem(390).Round;
        /// <summary>
        /// Unit of item 390, read live and returned unchanged.
        /// </summary>
        public string SeparationFanSettingSizeDivision5Unit => _media.GetItem(390).Unit;
        public Visibility SeparationFanSettingSizeDivision5Visibility => _media.GetItem(390).IsVisible ? Visibility.Visible : Visibility.Collapsed;

        // Separation Fan Setting (Size Division 6)
        private double _SeparationFanSettingSizeDivision6 = 0;
        /// <summary>
        /// Bindable copy of item 391, the last Separation entry.
        /// </summary>
        public double SeparationFanSettingSizeDivision6
        {
            get => _SeparationFanSettingSizeDivision6;
            set
            {
                SetPropertyAndNotify(ref _SeparationFanSettingSizeDivision6, value);
            }
        }
        /// <summary>
        /// Label from resource obdavia_Wizard_setting_item_0012 and item 391's category ids.
        /// </summary>
        public string SeparationFanSettingSizeDivision6Name => string.Format(DisplayTemplate, Properties.Resources.obdavia_Wizard_setting_item_0012, _media.GetItem(391).SecondCategoryId, _media.GetItem(391).ThirdCategoryId);
        public string SeparationFanSettingSizeDivision6Default => string.Format("{0}", _media.GetItem(391).DefaultValue);
        public double SeparationFanSettingSizeDivision6Min => _media.GetItem(391).Min;
        public double SeparationFanSettingSizeDivision6Max => _media.GetItem(391).Max;
        public double SeparationFanSettingSizeDivision6Step => _media.GetItem(391).Step;
        public int SeparationFanSettingSizeDivision6Round => _media.GetItem(391).Round;
        public string SeparationFanSettingSizeDivision6Unit => _media.GetItem(391).Unit;
        public Visibility SeparationFanSettingSizeDivision6Visibility => _media.GetItem(391).IsVisible ? Visibility.Visible : Visibility.Collapsed;

        // Side Fan Setting (Size Classification 1)
        private double _SideFanSettingSizeClassification1 = 0;
        /// <summary>
        /// First of the six Side entries, items 392 to 397; it is a bindable copy of item 392.
        /// </summary>
        public double SideFanSettingSizeClassification1
        {
            get => _SideFanSettingSizeClassification1;
            set
            {
                SetPropertyAndNotify(ref _SideFanSettingSizeClassification1, value);
            }
        }
        /// <summary>
        /// Label from resource obdavia_Wizard_setting_item_0013 plus item 392's category ids. For
        /// example, second id 1 and third id 1 give "label [1-1]".
        /// </summary>
        public string SideFanSettingSizeClassification1Name => string.Format(DisplayTemplate, Properties.Resources.obdavia_Wizard_setting_item_0013, _media.GetItem(392).SecondCategoryId, _media.GetItem(392).ThirdCategoryId);
        /// <summary>
        /// Default text of item 392. A default of 0 prints as "0" in every culture.
        /// </summary>
        public string SideFanSettingSizeClassification1Default => string.Format("{0}", _media.GetItem(392).DefaultValue);
        public double SideFanSettingSizeClassification1Min => _media.GetItem(392).Min;
        public double SideFanSettingSizeClassification1Max => _media.GetItem(392).Max;
        public double SideFanSettingSizeClassification1Step => _media.GetItem(392).Step;
        public int SideFanSettingSizeClassification1Round => _media.GetItem(392).Round;
        public string SideFanSettingSizeClassification1Unit => _media.GetItem(392).Unit;
        public Visibility SideFanSettingSizeClassification1Visibility => _media.GetItem(392).IsVisible ? Visibility.Visible : Visibility.Collapsed;

        // Side Fan Setting (Size Classification 2)
        private double _SideFanSettingSizeClassification2 = 0;
        /// <summary>
        /// Bindable copy of item 393, loaded in SetupData right after item 392.
        /// </summary>
        public double SideFanSettingSizeClassification2
        {
            get => _SideFanSettingSizeClassification2;
            set
            {
                SetPropertyAndNotify(ref _SideFanSettingSizeClassification2, value);
            }
        }
        /// <summary>
        /// Label from resource obdavia_Wizard_setting_item_0014 and item 393's category ids.
        /// </summary>
        public string SideFanSettingSizeClassification2Name => string.Format(DisplayTemplate, Properties.Resources.obdavia_Wizard_setting_item_0014, _media.GetItem(393).SecondCategoryId, _media.GetItem(393).ThirdCategoryId);
        public string SideFanSettingSizeClassification2Default => string.Format("{0}", _media.GetItem(393).DefaultValue);
        public double SideFanSettingSizeClassification2Min => _media.GetItem(393).Min;
        public double SideFanSettingSizeClassification2Max => _media.GetItem(393).Max;
        public double SideFanSettingSizeClassification2Step => _media.GetItem(393).Step;
        public int SideFanSettingSizeClassification2Round => _media.GetItem(393).Round;
        public string SideFanSettingSizeClassification2Unit => _media.GetItem(393).Unit;
        public Visibility SideFanSettingSizeClassification2Visibility => _media.GetItem(393).IsVisible ? Visibility.Visible : Visibility.Collapsed;

        // Side Fan Setting (Size Classification 3)
        private double _SideFanSettingSizeClassification3 = 0;
        /// <summary>
        /// Bindable copy of item 394, the third Side entry.
        /// </summary>
        public double SideFanSettingSizeClassification3
        {
            get => _SideFanSettingSizeClassification3;
            set
            {
                SetPropertyAndNotify(ref _SideFanSettingSizeClassification3, value);
            }
        }
        /// <summary>
        /// Label from resource obdavia_Wizard_setting_item_0015 and item 394's category ids.
        /// </summary>
        public string SideFanSettingSizeClassification3Name => string.Format(DisplayTemplate, Properties.Resources.obdavia_Wizard_setting_item_0015, _media.GetItem(394).SecondCategoryId, _media.GetItem(394).ThirdCategoryId);
        public string SideFanSettingSizeClassification3Default => string.Format("{0}", _media.GetItem(394).DefaultValue);
        public double SideFanSettingSizeClassification3Min => _media.GetItem(394).Min;
        public double SideFanSettingSizeClassification3Max => _media.GetItem(394).Max;
        public double SideFanSettingSizeClassification3Step => _media.GetItem(394).Step;
        public int SideFanSettingSizeClassification3Round => _media.GetItem(394).Round;
        public string SideFanSettingSizeClassification3Unit => _media.GetItem(394).Unit;
        public Visibility SideFanSettingSizeClassification3Visibility => _media.GetItem(394).IsVisible ? Visibility.Visible : Visibility.Collapsed;

        // Side Fan Setting (Size Classification 4)
        private double _SideFanSettingSizeClassification4 = 0;
        /// <summary>
        /// Bindable copy of item 395; its value stays local until ApplyData.
        /// </summary>
        public double SideFanSettingSizeClassification4
        {
            get => _SideFanSettingSizeClassification4;
            set
            {
                SetPropertyAndNotify(ref _SideFanSettingSizeClassification4, value);
            }
        }
        /// <summary>
        /// Label from resource obdavia_Wizard_setting_item_0016 and item 395's category ids.
        /// </summary>
        public string SideFanSettingSizeClassification4Name => string.Format(DisplayTemplate, Properties.Resources.obdavia_Wizard_setting_item_0016, _media.GetItem(395).SecondCategoryId, _media.GetItem(395).ThirdCategoryId);
        public string SideFanSettingSizeClassification4Default => string.Format("{0}", _media.GetItem(395).DefaultValue);
        public double SideFanSettingSizeClassification4Min => _media.GetItem(395).Min;
        public double SideFanSettingSizeClassification4Max => _media.GetItem(395).Max;
        public double SideFanSettingSizeClassification4Step => _media.GetItem(395).Step;
        public int SideFanSettingSizeClassification4Round => _media.GetItem(395).Round;
        public string SideFanSettingSizeClassification4Unit => _media.GetItem(395).Unit;
        public Visibility SideFanSettingSizeClassification4Visibility => _media.GetItem(395).IsVisible ? Visibility.Visible : Visibility.Collapsed;

        // Side Fan Setting (Size Classification 5)
        private double _SideFanSettingSizeClassification5 = 0;
        /// <summary>
        /// Bindable copy of item 396, the fifth Side entry.
        /// </summary>
        public double SideFanSettingSizeClassification5
        {
            get => _SideFanSettingSizeClassification5;
            set
            {
                SetPropertyAndNotify(ref _SideFanSettingSizeClassification5, value);
            }
        }
        /// <summary>
        /// Label from resource obdavia_Wizard_setting_item_0017 and item 396's category ids.
        /// </summary>
        public string SideFanSettingSizeClassification5Name => string.Format(DisplayTemplate, Properties.Resources.obdavia_Wizard_setting_item_0017, _media.GetItem(396).SecondCategoryId, _media.GetItem(396).ThirdCategoryId);
        public string SideFanSettingSizeClassification5Default => string.Format("{0}", _media.GetItem(396).DefaultValue);
        public double SideFanSettingSizeClassification5Min => _media.GetItem(396).Min;
        public double SideFanSettingSizeClassification5Max => _media.GetItem(396).Max;
        public double SideFanSettingSizeClassification5Step => _media.GetItem(396).Step;
        public int SideFanSettingSizeClassification5Round => _media.GetItem(396).Round;
        public string SideFanSettingSizeClassification5Unit => _media.GetItem(396).Unit;
        public Visibility SideFanSettingSizeClassification5Visibility => _media.GetItem(396).IsVisible ? Visibility.Visible : Visibility.Collapsed;

        // Side Fan Setting (Size Classification 6)
        private double _SideFanSettingSizeClassification6 = 0;
        /// <summary>
        /// Bindable copy of item 397, the last Side entry.
        /// </summary>
        public double SideFanSettingSizeClassification6
        {
            get => _SideFanSettingSizeClassification6;
            set
            {
                SetPropertyAndNotify(ref _SideFanSettingSizeClassification6, value);
            }
        }
        /// <summary>
        /// Label from resource obdavia_Wizard_setting_item_0018 and item 397's category ids.
        /// </summary>
        public string SideFanSettingSizeClassification6Name => string.Format(DisplayTemplate, Properties.Resources.obdavia_Wizard_setting_item_0018, _media.GetItem(397).SecondCategoryId, _media.GetItem(397).ThirdCategoryId);
        public string SideFanSettingSizeClassification6Default => string.Format("{0}", _media.GetItem(397).DefaultValue);
        public double SideFanSettingSizeClassification6Min => _media.GetItem(397).Min;
        public double SideFanSettingSizeClassification6Max => _media.GetItem(397).Max;
        public double SideFanSettingSizeClassification6Step => _media.GetItem(397).Step;
        public int SideFanSettingSizeClassification6Round => _media.GetItem(397).Round;
        public string SideFanSettingSizeClassification6Unit => _media.GetItem(397).Unit;
        public Visibility SideFanSettingSizeClassification6Visibility => _media.GetItem(397).IsVisible ? Visibility.Visible : Visibility.Collapsed;

        // Suction Fan Setting (Size Classification 1)
        private double _SuctionFanSettingSizeClassification1 = 0;
        /// <summary>
        /// First of the six Suction entries, items 398 to 403. Note that the Suction entries come
        /// before Return here, while the shutter items put Return (412) before Suction (413).
        /// </summary>
        public double SuctionFanSettingSizeClassification1
        {
            get => _SuctionFanSettingSizeClassification1;
            set
            {
                SetPropertyAndNotify(ref _SuctionFanSettingSizeClassification1, value);
            }
        }
        /// <summary>
        /// Label from resource obdavia_Wizard_setting_item_0019 and item 398's category ids.
        /// </summary>
        public string SuctionFanSettingSizeClassification1Name => string.Format(DisplayTemplate, Properties.Resources.obdavia_Wizard_setting_item_0019, _media.GetItem(398).SecondCategoryId, _media.GetItem(398).ThirdCategoryId);
        public string SuctionFanSettingSizeClassification1Default => string.Format("{0}", _media.GetItem(398).DefaultValue);
        public double SuctionFanSettingSizeClassification1Min => _media.GetItem(398).Min;
        public double SuctionFanSettingSizeClassification1Max => _media.GetItem(398).Max;
        public double SuctionFanSettingSizeClassification1Step => _media.GetItem(398).Step;
        public int SuctionFanSettingSizeClassification1Round => _media.GetItem(398).Round;
        public string SuctionFanSettingSizeClassification1Unit => _media.GetItem(398).Unit;
        public Visibility SuctionFanSettingSizeClassification1Visibility => _media.GetItem(398).IsVisible ? Visibility.Visible : Visibility.Collapsed;

        // Suction Fan Setting (Size Classification 2)
        private double _SuctionFanSettingSizeClassification2 = 0;
        /// <summary>
        /// Bindable copy of item 399, the second Suction entry.
        /// </summary>
        public double SuctionFanSettingSizeClassification2
        {
            get => _SuctionFanSettingSizeClassification2;
            set
            {
                SetPropertyAndNotify(ref _SuctionFanSettingSizeClassification2, value);
            }
        }
        /// <summary>
        /// Label from resource obdavia_Wizard_setting_item_0020 and item 399's category ids.
        /// </summary>
        public string SuctionFanSettingSizeClassification2Name => string.Format(DisplayTemplate, Properties.Resources.obdavia_Wizard_setting_item_0020, _media.GetItem(399).SecondCategoryId, _media.GetItem(399).ThirdCategoryId);
        public string SuctionFanSettingSizeClassification2Default => string.Format("{0}", _media.GetItem(399).DefaultValue);
        public double SuctionFanSettingSizeClassification2Min => _media.GetItem(399).Min;
        public double SuctionFanSettingSizeClassification2Max => _media.GetItem(399).Max;
        public double SuctionFanSettingSizeClassification2Step => _media.GetItem(399).Step;
        public int SuctionFanSettingSizeClassification2Round => _media.GetItem(399).Round;
        public string SuctionFanSettingSizeClassification2Unit => _media.GetItem(399).Unit;
        public Visibility SuctionFanSettingSizeClassification2Visibility => _media.GetItem(399).IsVisible ? Visibility.Visible : Visibility.Collapsed;

        // Suction Fan Setting (Size Classification 3)
        private double _SuctionFanSettingSizeClassification3 = 0;
        /// <summary>
        /// Bindable copy of item 400, the third Suction entry.
        /// </summary>
        public double SuctionFanSettingSizeClassification3
        {
            get => _SuctionFanSettingSizeClassification3;
            set
            {
                SetPropertyAndNotify(ref _SuctionFanSettingSizeClassification3, value);
            }
        }
        /// <summary>
        /// Label from resource obdavia_Wizard_setting_item_0021 and item 400's category ids.
        /// </summary>
        public string SuctionFanSettingSizeClassification3Name => string.Format(DisplayTemplate, Properties.Resources.obdavia_Wizard_setting_item_0021, _media.GetItem(400).SecondCategoryId, _media.GetItem(400).ThirdCategoryId);
        public string SuctionFanSettingSizeClassification3Default => string.Format("{0}", _media.GetItem(400).DefaultValue);
        public double SuctionFanSettingSizeClassification3Min => _media.GetItem(400).Min;
        public double SuctionFanSettingSizeClassification3Max => _media.GetItem(400).Max;
        public double SuctionFanSettingSizeClassification3Step => _media.GetItem(400).Step;
        public int SuctionFanSettingSizeClassification3Round => _media.GetItem(400).Round;
        public string SuctionFanSettingSizeClassification3Unit => _media.GetItem(400).Unit;
        public Visibility SuctionFanSettingSizeClassification3Visibility => _media.GetItem(400).IsVisible ? Visibility.Visible : Visibility.Collapsed;

        // Suction Fan Setting (Size Classification 4)
        private double _SuctionFanSettingSizeClassification4 = 0;
        /// <summary>
        /// Bindable copy of item 401; SetupData and ApplyData pair it with the same id.
        /// </summary>
        public double SuctionFanSettingSizeClassification4
        {
            get => _SuctionFanSettingSizeClassification4;
            set
            {
                SetPropertyAndNotify(ref _SuctionFanSettingSizeClassification4, value);
            }
        }
        /// <summary>
        /// Label from resource obdavia_Wizard_setting_item_0022 and item 401's category ids.
        /// </summary>
        public string SuctionFanSettingSizeClassification4Name => string.Format(DisplayTemplate, Properties.Resources.obdavia_Wizard_setting_item_0022, _media.GetItem(401).SecondCategoryId, _media.GetItem(401).ThirdCategoryId);
        public string SuctionFanSettingSizeClassification4Default => string.Format("{0}", _media.GetItem(401).DefaultValue);
        public double SuctionFanSettingSizeClassification4Min => _media.GetItem(401).Min;
        public double SuctionFanSettingSizeClassification4Max => _media.GetItem(401).Max;
        public double SuctionFanSettingSizeClassification4Step => _media.GetItem(401).Step;
        public int SuctionFanSettingSizeClassification4Round => _media.GetItem(401).Round;
        public string SuctionFanSettingSizeClassification4Unit => _media.GetItem(401).Unit;
        public Visibility SuctionFanSettingSizeClassification4Visibility => _media.GetItem(401).IsVisible ? Visibility.Visible : Visibility.Collapsed;

        // Suction Fan Setting (Size Classification 5)
        private double _SuctionFanSettingSizeClassification5 = 0;
        /// <summary>
        /// Bindable copy of item 402, the fifth Suction entry.
        /// </summary>
        public double SuctionFanSettingSizeClassification5
        {
            get => _SuctionFanSettingSizeClassification5;
            set
            {
                SetPropertyAndNotify(ref _SuctionFanSettingSizeClassification5, value);
            }
        }
        /// <summary>
        /// Label from resource obdavia_Wizard_setting_item_0023 and item 402's category ids.
        /// </summary>
        public string SuctionFanSettingSizeClassification5Name => string.Format(DisplayTemplate, Properties.Resources.obdavia_Wizard_setting_item_0023, _media.GetItem(402).SecondCategoryId, _media.GetItem(402).ThirdCategoryId);
        public string SuctionFanSettingSizeClassification5Default => string.Format("{0}", _media.GetItem(402).DefaultValue);
        public double SuctionFanSettingSizeClassification5Min => _media.GetItem(402).Min;
        public double SuctionFanSettingSizeClassification5Max => _media.GetItem(402).Max;
        public double SuctionFanSettingSizeClassification5Step => _media.GetItem(402).Step;
        public int SuctionFanSettingSizeClassification5Round => _media.GetItem(402).Round;
        public string SuctionFanSettingSizeClassification5Unit => _media.GetItem(402).Unit;
        public Visibility SuctionFanSettingSizeClassification5Visibility => _media.GetItem(402).IsVisible ? Visibility.Visible : Visibility.Collapsed;

        // Suction Fan Setting (Size Classification 6)
        private double _SuctionFanSettingSizeClassification6 = 0;
        /// <summary>
        /// Bindable copy of item 403, the last Suction entry.
        /// </summary>
        public double SuctionFanSettingSizeClassification6
        {
            get => _SuctionFanSettingSizeClassification6;
            set
            {
                SetPropertyAndNotify(ref _SuctionFanSettingSizeClassification6, value);
            }
        }
        /// <summary>
        /// Label from resource obdavia_Wizard_setting_item_0024 and item 403's category ids.
        /// </summary>
        public string SuctionFanSettingSizeClassification6Name => string.Format(DisplayTemplate, Properties.Resources.obdavia_Wizard_setting_item_0024, _media.GetItem(403).SecondCategoryId, _media.GetItem(403).ThirdCategoryId);
        public string SuctionFanSettingSizeClassification6Default => string.Format("{0}", _media.GetItem(403).DefaultValue);
        public double SuctionFanSettingSizeClassification6Min => _media.GetItem(403).Min;
        public double SuctionFanSettingSizeClassification6Max => _media.GetItem(403).Max;
        public double SuctionFanSettingSizeClassification6Step => _media.GetItem(403).Step;
        public int SuctionFanSettingSizeClassification6Round => _media.GetItem(403).Round;
        public string SuctionFanSettingSizeClassification6Unit => _media.GetItem(403).Unit;
        public Visibility SuctionFanSettingSizeClassification6Visibility => _media.GetItem(403).IsVisible ? Visibility.Visible : Visibility.Collapsed;

        // Return Fan Setting (Size Category 1)
        private double _ReturnFanSettingSizeCategory1 = 0;
        /// <summary>
        /// First of the six Return entries, items 404 to 409; it is a bindable copy of item 404.
        /// </summary>
        public double ReturnFanSettingSizeCategory1
        {
            get => _ReturnFanSettingSizeCategory1;
            set
            {
                SetPropertyAndNotify(ref _ReturnFanSettingSizeCategory1, value);
            }
        }
        /// <summary>
        /// Label from resource obdavia_Wizard_setting_item_0025 and item 404's category ids.
        /// </summary>
        public string ReturnFanSettingSizeCategory1Name => string.Format(DisplayTemplate, Properties.Resources.obdavia_Wizard_setting_item_0025, _media.GetItem(404).SecondCategoryId, _media.GetItem(404).ThirdCategoryId);
        public string ReturnFanSettingSizeCategory1Default => string.Format("{0}", _media.GetItem(404).DefaultValue);
        public double ReturnFanSettingSizeCategory1Min => _media.GetItem(404).Min;
        public double ReturnFanSettingSizeCategory1Max => _media.GetItem(404).Max;
        public double ReturnFanSettingSizeCategory1Step => _media.GetItem(404).Step;
        public int ReturnFanSettingSizeCategory1Round => _media.GetItem(404).Round;
        public string ReturnFanSettingSizeCategory1Unit => _media.GetItem(404).Unit;
        public Visibility ReturnFanSettingSizeCategory1Visibility => _media.GetItem(404).IsVisible ? Visibility.Visible : Visibility.Collapsed;

        // Return Fan Setting (Size Category 2)
        private double _ReturnFanSettingSizeCategory2 = 0;
        /// <summary>
        /// Bindable copy of item 405, the second Return entry.
        /// </summary>
        public double ReturnFanSettingSizeCategory2
        {
            get => _ReturnFanSettingSizeCategory2;
            set
            {
                SetPropertyAndNotify(ref _ReturnFanSettingSizeCategory2, value);
            }
        }
        /// <summary>
        /// Label from resource obdavia_Wizard_setting_item_0026 and item 405's category ids.
        /// </summary>
        public string ReturnFanSettingSizeCategory2Name => string.Format(DisplayTemplate, Properties.Resources.obdavia_Wizard_setting_item_0026, _media.GetItem(405).SecondCategoryId, _media.GetItem(405).ThirdCategoryId);
        public string ReturnFanSettingSizeCategory2Default => string.Format("{0}", _media.GetItem(405).DefaultValue);
        public double ReturnFanSettingSizeCategory2Min => _media.GetItem(405).Min;
        public double ReturnFanSettingSizeCategory2Max => _media.GetItem(405).Max;
        public double ReturnFanSettingSizeCategory2Step => _media.GetItem(405).Step;
        public int ReturnFanSettingSizeCategory2Round => _media.GetItem(405).Round;
        public string ReturnFanSettingSizeCategory2Unit => _media.GetItem(405).Unit;
        public Visibility ReturnFanSettingSizeCategory2Visibility => _media.GetItem(405).IsVisible ? Visibility.Visible : Visibility.Collapsed;

        // Return Fan Setting (Size Category 3)
        private double _ReturnFanSettingSizeCategory3 = 0;
        /// <summary>
        /// Bindable copy of item 406, the third Return entry.
        /// </summary>
        public double ReturnFanSettingSizeCategory3
        {
            get => _ReturnFanSettingSizeCategory3;
            set
            {
                SetPropertyAndNotify(ref _ReturnFanSettingSizeCategory3, value);
            }
        }
        /// <summary>
        /// Label from resource obdavia_Wizard_setting_item_0027 and item 406's category ids.
        /// </summary>
        public string ReturnFanSettingSizeCategory3Name => string.Format(DisplayTemplate, Properties.Resources.obdavia_Wizard_setting_item_0027, _media.GetItem(406).SecondCategoryId, _media.GetItem(406).ThirdCategoryId);
        public string ReturnFanSettingSizeCategory3Default => string.Format("{0}", _media.GetItem(406).DefaultValue);
        public double ReturnFanSettingSizeCategory3Min => _media.GetItem(406).Min;
        public double ReturnFanSettingSizeCategory3Max => _media.GetItem(406).Max;
        public double ReturnFanSettingSizeCategory3Step => _media.GetItem(406).Step;
        public int ReturnFanSettingSizeCategory3Round => _media.GetItem(406).Round;
        public string ReturnFanSettingSizeCategory3Unit => _media.GetItem(406).Unit;
        public Visibility ReturnFanSettingSizeCategory3Visibility => _media.GetItem(406).IsVisible ? Visibility.Visible : Visibility.Collapsed;

        // Return Fan Setting (Size Category 4)
        private double _ReturnFanSettingSizeCategory4 = 0;
        /// <summary>
        /// Bindable copy of item 407; it is written back to item 407 by ApplyData.
        /// </summary>
        public double ReturnFanSettingSizeCategory4
        {
            get => _ReturnFanSettingSizeCategory4;
            set
            {
                SetPropertyAndNotify(ref _ReturnFanSettingSizeCategory4, value);
            }
        }
        /// <summary>
        /// Label from resource obdavia_Wizard_setting_item_0028 and item 407's category ids.
        /// </summary>
        public string ReturnFanSettingSizeCategory4Name => string.Format(DisplayTemplate, Properties.Resources.obdavia_Wizard_setting_item_0028, _media.GetItem(407).SecondCategoryId, _media.GetItem(407).ThirdCategoryId);
        public string ReturnFanSettingSizeCategory4Default => string.Format("{0}", _media.GetItem(407).DefaultValue);
        public double ReturnFanSettingSizeCategory4Min => _media.GetItem(407).Min;
        public double ReturnFanSettingSizeCategory4Max => _media.GetItem(407).Max;
        public double ReturnFanSettingSizeCategory4Step => _media.GetItem(407).Step;
        public int ReturnFanSettingSizeCategory4Round => _media.GetItem(407).Round;
        public string ReturnFanSettingSizeCategory4Unit => _media.GetItem(407).Unit;
        public Visibility ReturnFanSettingSizeCategory4Visibility => _media.GetItem(407).IsVisible ? Visibility.Visible : Visibility.Collapsed;

        // Return Fan Setting (Size Category 5)
        private double _ReturnFanSettingSizeCategory5 = 0;
        /// <summary>
        /// Bindable copy of item 408, the fifth Return entry.
        /// </summary>
        public double ReturnFanSettingSizeCategory5
        {
            get => _ReturnFanSettingSizeCategory5;
            set
            {
                SetPropertyAndNotify(ref _ReturnFanSettingSizeCategory5, value);
            }
        }
        /// <summary>
        /// Label from resource obdavia_Wizard_setting_item_0029 and item 408's category ids.
        /// </summary>
        public string ReturnFanSettingSizeCategory5Name => string.Format(DisplayTemplate, Properties.Resources.obdavia_Wizard_setting_item_0029, _media.GetItem(408).SecondCategoryId, _media.GetItem(408).ThirdCategoryId);
        public string ReturnFanSettingSizeCategory5Default => string.Format("{0}", _media.GetItem(408).DefaultValue);
        public double ReturnFanSettingSizeCategory5Min => _media.GetItem(408).Min;
        public double ReturnFanSettingSizeCategory5Max => _media.GetItem(408).Max;
        public double ReturnFanSettingSizeCategory5Step => _media.GetItem(408).Step;
        public int ReturnFanSettingSizeCategory5Round => _media.GetItem(408).Round;
        public string ReturnFanSettingSizeCategory5Unit => _media.GetItem(408).Unit;
        public Visibility ReturnFanSettingSizeCategory5Visibility => _media.GetItem(408).IsVisible ? Visibility.Visible : Visibility.Collapsed;

        // Return Fan Setting (Size Category 6)
        private double _ReturnFanSettingSizeCategory6 = 0;
        /// <summary>
        /// Bindable copy of item 409, the last of the thirty double settings.
        /// </summary>
        public double ReturnFanSettingSizeCategory6
        {
            get => _ReturnFanSettingSizeCategory6;
            set
            {
                SetPropertyAndNotify(ref _ReturnFanSettingSizeCategory6, value);
            }
        }
        /// <summary>
        /// Label from resource obdavia_Wizard_setting_item_0030, the last of that series, with item
        /// 409's category ids.
        /// </summary>
        public string ReturnFanSettingSizeCategory6Name => string.Format(DisplayTemplate, Properties.Resources.obdavia_Wizard_setting_item_0030, _media.GetItem(409).SecondCategoryId, _media.GetItem(409).ThirdCategoryId);
        public string ReturnFanSettingSizeCategory6Default => string.Format("{0}", _media.GetItem(409).DefaultValue);
        public double ReturnFanSettingSizeCategory6Min => _media.GetItem(409).Min;
        public double ReturnFanSettingSizeCategory6Max => _media.GetItem(409).Max;
        public double ReturnFanSettingSizeCategory6Step => _media.GetItem(409).Step;
        public int ReturnFanSettingSizeCategory6Round => _media.GetItem(409).Round;
        public string ReturnFanSettingSizeCategory6Unit => _media.GetItem(409).Unit;
        public Visibility ReturnFanSettingSizeCategory6Visibility => _media.GetItem(409).IsVisible ? Visibility.Visible : Visibility.Collapsed;

        // Levitation Fan Shutter Setting
        private int _LevitationFanShutterSetting = 0;
        /// <summary>
        /// Holds a FanShutterSettings key, not the media value itself.
        /// SetupFanShutterSettingData(410) picks it and ApplyData maps it back. A value other than
        /// 0 or 1 here makes ApplyData throw at item 410.
        /// </summary>
        public int LevitationFanShutterSetting
        {
            get => _LevitationFanShutterSetting;
            set
            {
                SetPropertyAndNotify(ref _LevitationFanShutterSetting, value);
            }
        }
        /// <summary>
        /// Shutter labels use the obdavia_advanced_setting_third resources (0055 to 0058) rather
        /// than the wizard item series; this one uses 0055 with item 410's category ids.
        /// </summary>
        public string LevitationFanShutterSettingName => string.Format(DisplayTemplate, Properties.Resources.obdavia_advanced_setting_third_0055, _media.GetItem(410).SecondCategoryId, _media.GetItem(410).ThirdCategoryId);
        /// <summary>
        /// Unlike the numeric Default properties, this returns the raw double from DefaultValue,
        /// not formatted text, and not the key SetupFanShutterSettingData would choose.
        /// </summary>
        public double LevitationFanShutterSettingDefault => _media.GetItem(410).DefaultValue;
        /// <summary>
        /// Visibility of item 410's row, computed from IsVisible on every read.
        /// </summary>
        public Visibility LevitationFanShutterSettingVisibility => _media.GetItem(410).IsVisible ? Visibility.Visible : Visibility.Collapsed;

        // Side Fan Shutter Setting
        private int _SideFanShutterSetting = 0;
        /// <summary>
        /// FanShutterSettings key for item 411, loaded through SetupFanShutterSettingData. Only 0
        /// and 1 can be written back.
        /// </summary>
        public int SideFanShutterSetting
        {
            get => _SideFanShutterSetting;
            set
            {
                SetPropertyAndNotify(ref _SideFanShutterSetting, value);
            }
        }
        /// <summary>
        /// Label from resource obdavia_advanced_setting_third_0056 and item 411's category ids.
        /// </summary>
        public string SideFanShutterSettingName => string.Format(DisplayTemplate, Properties.Resources.obdavia_advanced_setting_third_0056, _media.GetItem(411).SecondCategoryId, _media.GetItem(411).ThirdCategoryId);
        /// <summary>
        /// Raw DefaultValue of item 411 as a double.
        /// </summary>
        public double SideFanShutterSettingDefault => _media.GetItem(411).DefaultValue;
        public Visibility SideFanShutterSettingVisibility => _media.GetItem(411).IsVisible ? Visibility.Visible : Visibility.Collapsed;

        // Return Fan Shutter Setting
        private int _ReturnFanShutterSetting;
        /// <summary>
        /// FanShutterSettings key for item 412. Its backing field has no initializer, but C# fields
        /// default to 0, so it starts like the other shutter fields until SetupData assigns it.
        /// </summary>
        public int ReturnFanShutterSetting
        {
            get => _ReturnFanShutterSetting;
            set
            {
                SetPropertyAndNotify(ref _ReturnFanShutterSetting, value);
            }
        }
        /// <summary>
        /// Label from resource obdavia_advanced_setting_third_0057 and item 412's category ids.
        /// </summary>
        public string ReturnFanShutterSettingName => string.Format(DisplayTemplate, Properties.Resources.obdavia_advanced_setting_third_0057, _media.GetItem(412).SecondCategoryId, _media.GetItem(412).ThirdCategoryId);
        public double ReturnFanShutterSettingDefault => _media.GetItem(412).DefaultValue;
        public Visibility ReturnFanShutterSettingVisibility => _media.GetItem(412).IsVisible ? Visibility.Visible : Visibility.Collapsed;

        // Suction Fan Shutter Setting
        private int _SuctionFanShutterSetting = 0;
        /// <summary>
        /// FanShutterSettings key for item 413, the last shutter item. Suction comes after Return
        /// among the shutter ids, the reverse of their order among the double settings.
        /// </summary>
        public int SuctionFanShutterSetting
        {
            get => _SuctionFanShutterSetting;
            set
            {
                SetPropertyAndNotify(ref _SuctionFanShutterSetting, value);
            }
        }
        /// <summary>
        /// Label from resource obdavia_advanced_setting_third_0058 and item 413's category ids.
        /// </summary>
        public string SuctionFanShutterSettingName => string.Format(DisplayTemplate, Properties.Resources.obdavia_advanced_setting_third_0058, _media.GetItem(413).SecondCategoryId, _media.GetItem(413).ThirdCategoryId);
        /// <summary>
        /// Raw DefaultValue of item 413. A default outside the table still shows here, even though
        /// SetupFanShutterSettingData would then fall back to key 0.
        /// </summary>
        public double SuctionFanShutterSettingDefault => _media.GetItem(413).DefaultValue;
        /// <summary>
        /// Collapsed when item 413 reports IsVisible false; the key is still written back by
        /// ApplyData.
        /// </summary>
        public Visibility SuctionFanShutterSettingVisibility => _media.GetItem(413).IsVisible ? Visibility.Visible : Visibility.Collapsed;
        #endregion
    }
}
