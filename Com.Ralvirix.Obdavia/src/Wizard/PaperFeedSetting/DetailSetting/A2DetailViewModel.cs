/*
 * Loads 34 numeric media items of a CustomMedia, IDs 147 to 180, into bindable properties for a
 * detail dialog and writes them back when OK is pressed. Thirty are size values in five fan groups
 * of six, and four are shutter settings. The constructor copies each item's current Value into a
 * backing field. Shutter values are first turned into a key of FanShutterSettings, falling back to
 * the item's DefaultValue and then to 0. The label, default, unit, bound, step, round and
 * visibility getters read the item live from _media on every access and keep no copy. Edits stay
 * in the backing fields until OkBtnCommand runs ApplySettingValue, which writes every field back
 * and then sets DialogResult on the view to true.
 */
using System.Windows;
using System.Collections.Generic;
using Com.Ralvirix.Obdavia.Model.Media;
using Com.Ralvirix.Obdavia.ViewModel;
using Com.Ralvirix.Obdavia.Lang.Properties;

namespace Com.Ralvirix.Obdavia.Wizard.PaperFeedSetting.DetailSetting
{
    /// <summary>
    /// The item IDs are written out in SetupData, in the per-item getters and in ApplySettingValue.
    /// Changing an ID means editing it in all three places, or reading, display and write-back will
    /// refer to different items.
    /// </summary>
    internal class A2DetailViewModel : ViewModelBase
    {
        /// <summary>
        /// Source and destination of every value. It is read in the constructor and in every
        /// metadata getter, and written only in ApplySettingValue. GetItem is called afresh on each
        /// access instead of holding on to the returned items.
        /// </summary>
        private CustomMedia _media;
        /// <summary>
        /// Kept only so OnOkBtnCommand can set DialogResult after the values have been written.
        /// </summary>
        private A2DetailView _view;

        /// <summary>
        /// Both fields must be assigned before SetupData runs, because it reads _media at once. The
        /// view itself is not touched during setup.
        /// </summary>
        public A2DetailViewModel(A2DetailView view, CustomMedia media)
        {
            this._media = media;
            this._view = view;

            // Runs after the field initializers, so FanShutterSettings already holds its two
            // entries when SetupData calls SetupFanShutterSettingData.
            SetupData();
        }

        /// <summary>
        /// Copies each item's current Value into its property through the setters. Each assignment
        /// reads a different item, so their order among themselves does not change the result.
        /// </summary>
        private void SetupData()
        {
            // Items 147 to 176 come in blocks of six: 147-152 levitation, 153-158 separation,
            // 159-164 side, 165-170 suction and 171-176 return. Item 147 goes to Category1, 152 to
            // Category6, and the other blocks follow the same pattern.
            LevitationFanSettingSizeCategory1 = _media.GetItem(147).Value;
            LevitationFanSettingSizeCategory2 = _media.GetItem(148).Value;
            LevitationFanSettingSizeCategory3 = _media.GetItem(149).Value;
            LevitationFanSettingSizeCategory4 = _media.GetItem(150).Value;
            LevitationFanSettingSizeCategory5 = _media.GetItem(151).Value;
            LevitationFanSettingSizeCategory6 = _media.GetItem(152).Value;
            SeparationFanSettingSizeDivision1 = _media.GetItem(153).Value;
            SeparationFanSettingSizeDivision2 = _media.GetItem(154).Value;
            SeparationFanSettingSizeDivision3 = _media.GetItem(155).Value;
            SeparationFanSettingSizeDivision4 = _media.GetItem(156).Value;
            SeparationFanSettingSizeDivision5 = _media.GetItem(157).Value;
            SeparationFanSettingSizeDivision6 = _media.GetItem(158).Value;
            SideFanSettingSizeClassification1 = _media.GetItem(159).Value;
            SideFanSettingSizeClassification2 = _media.GetItem(160).Value;
            SideFanSettingSizeClassification3 = _media.GetItem(161).Value;
            SideFanSettingSizeClassification4 = _media.GetItem(162).Value;
            SideFanSettingSizeClassification5 = _media.GetItem(163).Value;
            SideFanSettingSizeClassification6 = _media.GetItem(164).Value;
            SuctionFanSettingSizeClassification1 = _media.GetItem(165).Value;
            SuctionFanSettingSizeClassification2 = _media.GetItem(166).Value;
            SuctionFanSettingSizeClassification3 = _media.GetItem(167).Value;
            SuctionFanSettingSizeClassification4 = _media.GetItem(168).Value;
            SuctionFanSettingSizeClassification5 = _media.GetItem(169).Value;
            SuctionFanSettingSizeClassification6 = _media.GetItem(170).Value;
            ReturnFanSettingSizeCategory1 = _media.GetItem(171).Value;
            ReturnFanSettingSizeCategory2 = _media.GetItem(172).Value;
            ReturnFanSettingSizeCategory3 = _media.GetItem(173).Value;
            ReturnFanSettingSizeCategory4 = _media.GetItem(174).Value;
            ReturnFanSettingSizeCategory5 = _media.GetItem(175).Value;
            ReturnFanSettingSizeCategory6 = _media.GetItem(176).Value;
            // Shutter values are turned into dictionary keys instead of being copied directly. The
            // order is 177 levitation, 178 side, 179 return and 180 suction, which differs from
            // the size blocks, where suction comes before return.
            LevitationFanShutterSetting = SetupFanShutterSettingData(177);
            SideFanShutterSetting = SetupFanShutterSettingData(178);
            ReturnFanShutterSetting = SetupFanShutterSettingData(179);
            SuctionFanShutterSetting = SetupFanShutterSettingData(180);
        }

        /// <summary>
        /// Maps the shutter key held by the view model to the Value stored in the item. With
        /// entries 0 to 0 and 1 to 1, key and value coincide. Reads and writes still both go
        /// through this table, so a new or changed entry takes effect in both directions.
        /// </summary>
        private Dictionary<int, double> FanShutterSettings = new Dictionary<int, double> { { 0, 0 }, { 1, 1 } };
        /// <summary>
        /// Returns the key whose value equals the item's Value, otherwise the key whose value
        /// equals its DefaultValue, otherwise 0. For example, Value 1 gives 1, Value 0.5 with
        /// DefaultValue 1 gives 1, and Value 0.5 with DefaultValue 2 gives 0.
        /// </summary>
        private int SetupFanShutterSettingData(int id)
        {
            // The comparison is exact double equality, so a stored 0.9999 matches neither entry
            // and falls through to the default check. If two entries ever share a value, the key
            // returned depends on the dictionary's enumeration order.
            foreach (int key in FanShutterSettings.Keys)
            {
                if (_media.GetItem(id).Value == FanShutterSettings[key])
                {
                    return key;
                }
            }
            // Reached only when Value matched no entry in the table.
            foreach (int key in FanShutterSettings.Keys)
            {
                if (_media.GetItem(id).DefaultValue == FanShutterSettings[key])
                {
                    return key;
                }
            }
            // Last resort when neither Value nor DefaultValue is in the table. Key 0 maps back to
            // 0 on write, so pressing OK without changing the control stores 0 in the item.
            return 0;
        }

        #region バインディング
        /// <summary>
        /// Holds the edited size value for item 147 between construction and OK. It starts as the
        /// item's Value, copied by SetupData.
        /// </summary>
        private double _LevitationFanSettingSizeCategory1;
        public double LevitationFanSettingSizeCategory1
        {
            get { return _LevitationFanSettingSizeCategory1; }
            // The setter hands the backing field by ref to SetPropertyAndNotify from ViewModelBase
            // rather than assigning it directly. The same pattern is used by every editable
            // property in this class.
            set { SetPropertyAndNotify(ref _LevitationFanSettingSizeCategory1, value); }
        }

        /// <summary>
        /// Label for item 147: localized resource text 0001, followed by the item's second and
        /// third category IDs through DisplayTemplate. With IDs 2 and 4, the result is the label
        /// text followed by " [2-4]".
        /// </summary>
        public string LevitationFanSettingSizeCategory1Name
        {
            get
            {
                return string.Format(DisplayTemplate, Resources.obdavia_Wizard_setting_item_0001, _media.GetItem(147).SecondCategoryId, _media.GetItem(147).ThirdCategoryId);
            }
        }

        /// <summary>
        /// The default is shown as text through string.Format with {0}, which formats the double
        /// under the current culture, so 1.5 can appear as 1.5 or 1,5. It is read-only and does not
        /// reset the edited value.
        /// </summary>
        public string LevitationFanSettingSizeCategory1Default
        {
            get { return string.Format("{0}", _media.GetItem(147).DefaultValue); }
        }

        /// <summary>
        /// The unit text is passed through from the item unchanged. If the item's Unit is null, the
        /// binding receives null.
        /// </summary>
        public string LevitationFanSettingSizeCategory1Unit
        {
            get { return _media.GetItem(147).Unit; }
        }

        /// <summary>
        /// Min and Max are read live from item 147 for the view. Nothing in this class clamps the
        /// edited value to them, and ApplySettingValue writes whatever the property holds.
        /// </summary>
        public double LevitationFanSettingSizeCategory1Min
        {
            get { return _media.GetItem(147).Min; }
        }

        public double LevitationFanSettingSizeCategory1Max
        {
            get { return _media.GetItem(147).Max; }
        }

        /// <summary>
        /// Step and Round come straight from the item. This class does not apply them to the value
        /// itself.
        /// </summary>
        public double LevitationFanSettingSizeCategory1Step
        {
            get { return _media.GetItem(147).Step; }
        }

        public int LevitationFanSettingSizeCategory1Round
        {
            get { return _media.GetItem(147).Round; }
        }

        /// <summary>
        /// Maps the item's IsVisible flag to WPF Visibility: false gives Collapsed, which also
        /// frees the layout space, and true gives Visible. Hidden is never returned. No change
        /// notice is raised for this getter, so it reflects IsVisible at the moment the binding
        /// reads it.
        /// </summary>
        public Visibility LevitationFanSettingSizeCategory1Visibility
        {
            get 
            { 
                if(!_media.GetItem(147).IsVisible)
                {
                    return Visibility.Collapsed;
                }
                return Visibility.Visible;
            }
        }

        /// <summary>
        /// Edited value for item 148. SetupData loads it and ApplySettingValue writes it back to
        /// the same item.
        /// </summary>
        private double _LevitationFanSettingSizeCategory2;
        public double LevitationFanSettingSizeCategory2
        {
            get { return _LevitationFanSettingSizeCategory2; }
            set { SetPropertyAndNotify(ref _LevitationFanSettingSizeCategory2, value); }
        }

        /// <summary>
        /// Uses resource 0002 with item 148's category IDs. Resource numbers 0001 to 0030 run in
        /// step with items 147 to 176, so the item ID minus 146 gives the resource number, for
        /// example 148 - 146 = 2.
        /// </summary>
        public string LevitationFanSettingSizeCategory2Name
        {
            get
            {
                return string.Format(DisplayTemplate, Resources.obdavia_Wizard_setting_item_0002, _media.GetItem(148).SecondCategoryId, _media.GetItem(148).ThirdCategoryId);
            }
        }

        /// <summary>
        /// Shows item 148's DefaultValue as culture-formatted text next to the edited value.
        /// </summary>
        public string LevitationFanSettingSizeCategory2Default
        {
            get { return string.Format("{0}", _media.GetItem(148).DefaultValue); }
        }

        /// <summary>
        /// A bound of item 148, read on every access rather than stored.
        /// </summary>
        public double LevitationFanSettingSizeCategory2Min
        {
            get { return _media.GetItem(148).Min; }
        }

        public double LevitationFanSettingSizeCategory2Max
        {
            get { return _media.GetItem(148).Max; }
        }

        public double LevitationFanSettingSizeCategory2Step
        {
            get { return _media.GetItem(148).Step; }
        }

        public int LevitationFanSettingSizeCategory2Round
        {
            get { return _media.GetItem(148).Round; }
        }

        public string LevitationFanSettingSizeCategory2Unit
        {
            get { return _media.GetItem(148).Unit; }
        }

        /// <summary>
        /// Collapsed when item 148 is not visible. The edited value is still loaded and written
        /// back either way, because SetupData and ApplySettingValue do not check IsVisible.
        /// </summary>
        public Visibility LevitationFanSettingSizeCategory2Visibility
        {
            get
            {
                if (!_media.GetItem(148).IsVisible)
                {
                    return Visibility.Collapsed;
                }
                return Visibility.Visible;
            }
        }

        /// <summary>
        /// Value of item 149 as edited in the dialog.
        /// </summary>
        private double _LevitationFanSettingSizeCategory3;
        public double LevitationFanSettingSizeCategory3
        {
            get { return _LevitationFanSettingSizeCategory3; }
            set { SetPropertyAndNotify(ref _LevitationFanSettingSizeCategory3, value); }
        }

        /// <summary>
        /// Resource 0003 for item 149, since 149 - 146 = 3.
        /// </summary>
        public string LevitationFanSettingSizeCategory3Name
        {
            get
            {
                return string.Format(DisplayTemplate, Resources.obdavia_Wizard_setting_item_0003, _media.GetItem(149).SecondCategoryId, _media.GetItem(149).ThirdCategoryId);
            }
        }

        public string LevitationFanSettingSizeCategory3Default
        {
            get { return string.Format("{0}", _media.GetItem(149).DefaultValue); }
        }

        /// <summary>
        /// The getter has no backing field, so it follows the item if its bounds change after
        /// construction. The view sees such a change only when it reads the binding again.
        /// </summary>
        public double LevitationFanSettingSizeCategory3Min
        {
            get { return _media.GetItem(149).Min; }
        }

        public double LevitationFanSettingSizeCategory3Max
        {
            get { return _media.GetItem(149).Max; }
        }

        public double LevitationFanSettingSizeCategory3Step
        {
            get { return _media.GetItem(149).Step; }
        }

        public int LevitationFanSettingSizeCategory3Round
        {
            get { return _media.GetItem(149).Round; }
        }

        public string LevitationFanSettingSizeCategory3Unit
        {
            get { return _media.GetItem(149).Unit; }
        }

        /// <summary>
        /// Visibility for item 149, evaluated from IsVisible at read time.
        /// </summary>
        public Visibility LevitationFanSettingSizeCategory3Visibility
        {
            get
            {
                if (!_media.GetItem(149).IsVisible)
                {
                    return Visibility.Collapsed;
                }
                return Visibility.Visible;
            }
        }

        /// <summary>
        /// Edited value for item 150, copied from its Value in SetupData.
        /// </summary>
        private double _LevitationFanSettingSizeCategory4;
        public double LevitationFanSettingSizeCategory4
        {
            get { return _LevitationFanSettingSizeCategory4; }
            set { SetPropertyAndNotify(ref _LevitationFanSettingSizeCategory4, value); }
        }

        /// <summary>
        /// Resource 0004 with item 150's second and third category IDs. GetItem(150) is called once
        /// for each of the two IDs in this expression.
        /// </summary>
        public string LevitationFanSettingSizeCategory4Name
        {
            get
            {
                return string.Format(DisplayTemplate, Resources.obdavia_Wizard_setting_item_0004, _media.GetItem(150).SecondCategoryId, _media.GetItem(150).ThirdCategoryId);
            }
        }

        /// <summary>
        /// Default of item 150 as culture-formatted text; a default of 0 appears as "0".
        /// </summary>
        public string LevitationFanSettingSizeCategory4Default
        {
            get { return string.Format("{0}", _media.GetItem(150).DefaultValue); }
        }

        public double LevitationFanSettingSizeCategory4Min
        {
            get { return _media.GetItem(150).Min; }
        }

        public double LevitationFanSettingSizeCategory4Max
        {
            get { return _media.GetItem(150).Max; }
        }

        public double LevitationFanSettingSizeCategory4Step
        {
            get { return _media.GetItem(150).Step; }
        }

        /// <summary>
        /// Round of item 150 as an int, handed to the view unchanged.
        /// </summary>
        public int LevitationFanSettingSizeCategory4Round
        {
            get { return _media.GetItem(150).Round; }
        }

        public string LevitationFanSettingSizeCategory4Unit
        {
            get { return _media.GetItem(150).Unit; }
        }

        /// <summary>
        /// Collapsed or Visible according to item 150's IsVisible flag.
        /// </summary>
        public Visibility LevitationFanSettingSizeCategory4Visibility
        {
            get
            {
                if (!_media.GetItem(150).IsVisible)
                {
                    return Visibility.Collapsed;
                }
                return Visibility.Visible;
            }
        }

        /// <summary>
        /// Edited value for item 151.
        /// </summary>
        private double _LevitationFanSettingSizeCategory5;
        public double LevitationFanSettingSizeCategory5
        {
            get { return _LevitationFanSettingSizeCategory5; }
            set { SetPropertyAndNotify(ref _LevitationFanSettingSizeCategory5, value); }
        }

        /// <summary>
        /// Resource 0005 for item 151, since 151 - 146 = 5.
        /// </summary>
        public string LevitationFanSettingSizeCategory5Name
        {
            get
            {
                return string.Format(DisplayTemplate, Resources.obdavia_Wizard_setting_item_0005, _media.GetItem(151).SecondCategoryId, _media.GetItem(151).ThirdCategoryId);
            }
        }

        public string LevitationFanSettingSizeCategory5Default
        {
            get { return string.Format("{0}", _media.GetItem(151).DefaultValue); }
        }

        public double LevitationFanSettingSizeCategory5Min
        {
            get { return _media.GetItem(151).Min; }
        }

        public double LevitationFanSettingSizeCategory5Max
        {
            get { return _media.GetItem(151).Max; }
        }

        public double LevitationFanSettingSizeCategory5Step
        {
            get { return _media.GetItem(151).Step; }
        }

        /// <summary>
        /// Round of item 151; the stored value is not rounded here before write-back.
        /// </summary>
        public int LevitationFanSettingSizeCategory5Round
        {
            get { return _media.GetItem(151).Round; }
        }

        public string LevitationFanSettingSizeCategory5Unit
        {
            get { return _media.GetItem(151).Unit; }
        }

        /// <summary>
        /// Visibility of item 151, read from IsVisible on each access.
        /// </summary>
        public Visibility LevitationFanSettingSizeCategory5Visibility
        {
            get
            {
                if (!_media.GetItem(151).IsVisible)
                {
                    return Visibility.Collapsed;
                }
                return Visibility.Visible;
            }
        }

        /// <summary>
        /// Last value of the levitation block, item 152. The separation block starts at 153.
        /// </summary>
        private double _LevitationFanSettingSizeCategory6;
        public double LevitationFanSettingSizeCategory6
        {
            get { return _LevitationFanSettingSizeCategory6; }
            set { SetPropertyAndNotify(ref _LevitationFanSettingSizeCategory6, value); }
        }

        /// <summary>
        /// Resource 0006 with item 152's category IDs, formatted through DisplayTemplate.
        /// </summary>
        public string LevitationFanSettingSizeCategory6Name
        {
            get
            {
                return string.Format(DisplayTemplate, Resources.obdavia_Wizard_setting_item_0006, _media.GetItem(152).SecondCategoryId, _media.GetItem(152).ThirdCategoryId);
            }
        }

        public string LevitationFanSettingSizeCategory6Default
        {
            get { return string.Format("{0}", _media.GetItem(152).DefaultValue); }
        }

        public double LevitationFanSettingSizeCategory6Min
        {
            get { return _media.GetItem(152).Min; }
        }

        public double LevitationFanSettingSizeCategory6Max
        {
            get { return _media.GetItem(152).Max; }
        }

        /// <summary>
        /// Step of item 152. The property value may hold a number between steps, since this class
        /// does not snap it.
        /// </summary>
        public double LevitationFanSettingSizeCategory6Step
        {
            get { return _media.GetItem(152).Step; }
        }

        public int LevitationFanSettingSizeCategory6Round
        {
            get { return _media.GetItem(152).Round; }
        }

        public string LevitationFanSettingSizeCategory6Unit
        {
            get { return _media.GetItem(152).Unit; }
        }

        /// <summary>
        /// Visibility of item 152; hiding it does not stop its value from being written back on OK.
        /// </summary>
        public Visibility LevitationFanSettingSizeCategory6Visibility
        {
            get
            {
                if (!_media.GetItem(152).IsVisible)
                {
                    return Visibility.Collapsed;
                }
                return Visibility.Visible;
            }
        }

        /// <summary>
        /// First value of the separation block, item 153. These properties use Division in their
        /// names where other blocks use Category or Classification, but they follow the same
        /// pattern.
        /// </summary>
        private double _SeparationFanSettingSizeDivision1;
        public double SeparationFanSettingSizeDivision1
        {
            get { return _SeparationFanSettingSizeDivision1; }
            set { SetPropertyAndNotify(ref _SeparationFanSettingSizeDivision1, value); }
        }

        /// <summary>
        /// Resource 0007 for item 153, since 153 - 146 = 7.
        /// </summary>
        public string SeparationFanSettingSizeDivision1Name
        {
            get
            {
                return string.Format(DisplayTemplate, Resources.obdavia_Wizard_setting_item_0007, _media.GetItem(153).SecondCategoryId, _media.GetItem(153).ThirdCategoryId);
            }
        }

        /// <summary>
        /// Default of item 153 as text. Editing SeparationFanSettingSizeDivision1 does not change
        /// this string.
        /// </summary>
        public string SeparationFanSettingSizeDivision1Default
        {
            get { return string.Format("{0}", _media.GetItem(153).DefaultValue); }
        }

        public double SeparationFanSettingSizeDivision1Min
        {
            get { return _media.GetItem(153).Min; }
        }

        public double SeparationFanSettingSizeDivision1Max
        {
            get { return _media.GetItem(153).Max; }
        }

        /// <summary>
        /// Step of item 153, read live from the item.
        /// </summary>
        public double SeparationFanSettingSizeDivision1Step
        {
            get { return _media.GetItem(153).Step; }
        }

        public int SeparationFanSettingSizeDivision1Round
        {
            get { return _media.GetItem(153).Round; }
        }

        public string SeparationFanSettingSizeDivision1Unit
        {
            get { return _media.GetItem(153).Unit; }
        }

        /// <summary>
        /// Visibility of item 153, derived from IsVisible at read time.
        /// </summary>
        public Visibility SeparationFanSettingSizeDivision1Visibility
        {
            get
            {
                if (!_media.GetItem(153).IsVisible)
                {
                    return Visibility.Collapsed;
                }
                return Visibility.Visible;
            }
        }

        /// <summary>
        /// Edited value for item 154.
        /// </summary>
        private double _SeparationFanSettingSizeDivision2;
        public double SeparationFanSettingSizeDivision2
        {
            get { return _SeparationFanSettingSizeDivision2; }
            set { SetPropertyAndNotify(ref _SeparationFanSettingSizeDivision2, value); }
        }

        /// <summary>
        /// Resource 0008 for item 154, with its second and third category IDs in brackets.
        /// </summary>
        public string SeparationFanSettingSizeDivision2Name
        {
            get
            {
                return string.Format(DisplayTemplate, Resources.obdavia_Wizard_setting_item_0008, _media.GetItem(154).SecondCategoryId, _media.GetItem(154).ThirdCategoryId);
            }
        }

        public string SeparationFanSettingSizeDivision2Default
        {
            get { return string.Format("{0}", _media.GetItem(154).DefaultValue); }
        }

        /// <summary>
        /// Min of item 154. ApplySettingValue does not compare the value against it.
        /// </summary>
        public double SeparationFanSettingSizeDivision2Min
        {
            get { return _media.GetItem(154).Min; }
        }

        public double SeparationFanSettingSizeDivision2Max
        {
            get { return _media.GetItem(154).Max; }
        }

        public double SeparationFanSettingSizeDivision2Step
        {
            get { return _media.GetItem(154).Step; }
        }

        public int SeparationFanSettingSizeDivision2Round
        {
            get { return _media.GetItem(154).Round; }
        }

        public string SeparationFanSettingSizeDivision2Unit
        {
            get { return _media.GetItem(154).Unit; }
        }

        /// <summary>
        /// Collapsed when item 154 is not visible, otherwise Visible.
        /// </summary>
        public Visibility SeparationFanSettingSizeDivision2Visibility
        {
            get
            {
                if (!_media.GetItem(154).IsVisible)
                {
                    return Visibility.Collapsed;
                }
                return Visibility.Visible;
            }
        }

        /// <summary>
        /// Edited value for item 155, the third separation slot.
        /// </summary>
        private double _SeparationFanSettingSizeDivision3;
        public double SeparationFanSettingSizeDivision3
        {
            get { return _SeparationFanSettingSizeDivision3; }
            set { SetPropertyAndNotify(ref _SeparationFanSettingSizeDivision3, value); }
        }

        /// <summary>
        /// Resource 0009 for item 155, since 155 - 146 = 9.
        /// </summary>
        public string SeparationFanSettingSizeDivision3Name
        {
            get
            {
                return string.Format(DisplayTemplate, Resources.obdavia_Wizard_setting_item_0009, _media.GetItem(155).SecondCategoryId, _media.GetItem(155).ThirdCategoryId);
            }
        }

        public string SeparationFanSettingSizeDivision3Default
        {
            get { return string.Format("{0}", _media.GetItem(155).DefaultValue); }
        }

        public double SeparationFanSettingSizeDivision3Min
        {
            get { return _media.GetItem(155).Min; }
        }

        public double SeparationFanSettingSizeDivision3Max
        {
            get { return _media.GetItem(155).Max; }
        }

        public double SeparationFanSettingSizeDivision3Step
        {
            get { return _media.GetItem(155).Step; }
        }

        /// <summary>
        /// Round of item 155 as reported by the item.
        /// </summary>
        public int SeparationFanSettingSizeDivision3Round
        {
            get { return _media.GetItem(155).Round; }
        }

        public string SeparationFanSettingSizeDivision3Unit
        {
            get { return _media.GetItem(155).Unit; }
        }

        /// <summary>
        /// Visibility of item 155.
        /// </summary>
        public Visibility SeparationFanSettingSizeDivision3Visibility
        {
            get
            {
                if (!_media.GetItem(155).IsVisible)
                {
                    return Visibility.Collapsed;
                }
                return Visibility.Visible;
            }
        }

        /// <summary>
        /// Edited value for item 156.
        /// </summary>
        private double _SeparationFanSettingSizeDivision4;
        public double SeparationFanSettingSizeDivision4
        {
            get { return _SeparationFanSettingSizeDivision4; }
            set { SetPropertyAndNotify(ref _SeparationFanSettingSizeDivision4, value); }
        }

        /// <summary>
        /// Resource 0010 for item 156. With category IDs 1 and 6, the label ends in " [1-6]".
        /// </summary>
        public string SeparationFanSettingSizeDivision4Name
        {
            get
            {
                return string.Format(DisplayTemplate, Resources.obdavia_Wizard_setting_item_0010, _media.GetItem(156).SecondCategoryId, _media.GetItem(156).ThirdCategoryId);
            }
        }

        /// <summary>
        /// Default of item 156, formatted as text.
        /// </summary>
        public string SeparationFanSettingSizeDivision4Default
        {
            get { return string.Format("{0}", _media.GetItem(156).DefaultValue); }
        }

        public double SeparationFanSettingSizeDivision4Min
        {
            get { return _media.GetItem(156).Min; }
        }

        public double SeparationFanSettingSizeDivision4Max
        {
            get { return _media.GetItem(156).Max; }
        }

        public double SeparationFanSettingSizeDivision4Step
        {
            get { return _media.GetItem(156).Step; }
        }

        public int SeparationFanSettingSizeDivision4Round
        {
            get { return _media.GetItem(156).Round; }
        }

        public string SeparationFanSettingSizeDivision4Unit
        {
            get { return _media.GetItem(156).Unit; }
        }

        /// <summary>
        /// Visibility of item 156, read on each binding evaluation.
        /// </summary>
        public Visibility SeparationFanSettingSizeDivision4Visibility
        {
            get
            {
                if (!_media.GetItem(156).IsVisible)
                {
                    return Visibility.Collapsed;
                }
                return Visibility.Visible;
            }
        }

        /// <summary>
        /// Edited value for item 157.
        /// </summary>
        private double _SeparationFanSettingSizeDivision5;
        public double SeparationFanSettingSizeDivision5
        {
            get { return _SeparationFanSettingSizeDivision5; }
            set { SetPropertyAndNotify(ref _SeparationFanSettingSizeDivision5, value); }
        }

        /// <summary>
        /// Resource 0011 for item 157, since 157 - 146 = 11.
        /// </summary>
        public string SeparationFanSettingSizeDivision5Name
        {
            get
            {
                return string.Format(DisplayTemplate, Resources.obdavia_Wizard_setting_item_0011, _media.GetItem(157).SecondCategoryId, _media.GetItem(157).ThirdCategoryId);
            }
        }

        public string SeparationFanSettingSizeDivision5Default
        {
            get { return string.Format("{0}", _media.GetItem(157).DefaultValue); }
        }

        public double SeparationFanSettingSizeDivision5Min
        {
            get { return _media.GetItem(157).Min; }
        }

        /// <summary>
        /// Max of item 157. No check against it happens in this class.
        /// </summary>
        public double SeparationFanSettingSizeDivision5Max
        {
            get { return _media.GetItem(157).Max; }
        }

        public double SeparationFanSettingSizeDivision5Step
        {
            get { return _media.GetItem(157).Step; }
        }

        public int SeparationFanSettingSizeDivision5Round
        {
            get { return _media.GetItem(157).Round; }
        }

        public string SeparationFanSettingSizeDivision5Unit
        {
            get { return _media.GetItem(157).Unit; }
        }

        /// <summary>
        /// Visibility of item 157.
        /// </summary>
        public Visibility SeparationFanSettingSizeDivision5Visibility
        {
            get
            {
                if (!_media.GetItem(157).IsVisible)
                {
                    return Visibility.Collapsed;
                }
                return Visibility.Visible;
            }
        }

        /// <summary>
        /// Last value of the separation block, item 158. The side block starts at 159.
        /// </summary>
        private double _SeparationFanSettingSizeDivision6;
        public double SeparationFanSettingSizeDivision6
        {
            get { return _SeparationFanSettingSizeDivision6; }
            set { SetPropertyAndNotify(ref _SeparationFanSettingSizeDivision6, value); }
        }

        /// <summary>
        /// Resource 0012 for item 158.
        /// </summary>
        public string SeparationFanSettingSizeDivision6Name
        {
            get
            {
                return string.Format(DisplayTemplate, Resources.obdavia_Wizard_setting_item_0012, _media.GetItem(158).SecondCategoryId, _media.GetItem(158).ThirdCategoryId);
            }
        }

        public string SeparationFanSettingSizeDivision6Default
        {
            get { return string.Format("{0}", _media.GetItem(158).DefaultValue); }
        }

        public double SeparationFanSettingSizeDivision6Min
        {
            get { return _media.GetItem(158).Min; }
        }

        public double SeparationFanSettingSizeDivision6Max
        {
            get { return _media.GetItem(158).Max; }
        }

        /// <summary>
        /// Step of item 158, read live.
        /// </summary>
        public double SeparationFanSettingSizeDivision6Step
        {
            get { return _media.GetItem(158).Step; }
        }

        public int SeparationFanSettingSizeDivision6Round
        {
            get { return _media.GetItem(158).Round; }
        }

        public string SeparationFanSettingSizeDivision6Unit
        {
            get { return _media.GetItem(158).Unit; }
        }

        /// <summary>
        /// Visibility of item 158; a collapsed item keeps its loaded value through OK.
        /// </summary>
        public Visibility SeparationFanSettingSizeDivision6Visibility
        {
            get
            {
                if (!_media.GetItem(158).IsVisible)
                {
                    return Visibility.Collapsed;
                }
                return Visibility.Visible;
            }
        }

        /// <summary>
        /// First value of the side block, item 159. The names switch to Classification here, but
        /// the pattern is the same.
        /// </summary>
        private double _SideFanSettingSizeClassification1;
        public double SideFanSettingSizeClassification1
        {
            get { return _SideFanSettingSizeClassification1; }
            set { SetPropertyAndNotify(ref _SideFanSettingSizeClassification1, value); }
        }

        /// <summary>
        /// Resource 0013 for item 159, since 159 - 146 = 13.
        /// </summary>
        public string SideFanSettingSizeClassification1Name
        {
            get
            {
                return string.Format(DisplayTemplate, Resources.obdavia_Wizard_setting_item_0013, _media.GetItem(159).SecondCategoryId, _media.GetItem(159).ThirdCategoryId);
            }
        }

        /// <summary>
        /// Default of item 159 as culture-formatted text.
        /// </summary>
        public string SideFanSettingSizeClassification1Default
        {
            get { return string.Format("{0}", _media.GetItem(159).DefaultValue); }
        }

        public double SideFanSettingSizeClassification1Min
        {
            get { return _media.GetItem(159).Min; }
        }

        public double SideFanSettingSizeClassification1Max
        {
            get { return _media.GetItem(159).Max; }
        }

        public double SideFanSettingSizeClassification1Step
        {
            get { return _media.GetItem(159).Step; }
        }

        public int SideFanSettingSizeClassification1Round
        {
            get { return _media.GetItem(159).Round; }
        }

        public string SideFanSettingSizeClassification1Unit
        {
            get { return _media.GetItem(159).Unit; }
        }

        /// <summary>
        /// Visibility of item 159.
        /// </summary>
        public Visibility SideFanSettingSizeClassification1Visibility
        {
            get
            {
                if (!_media.GetItem(159).IsVisible)
                {
                    return Visibility.Collapsed;
                }
                return Visibility.Visible;
            }
        }

        /// <summary>
        /// Edited value for item 160.
        /// </summary>
        private double _SideFanSettingSizeClassification2;
        public double SideFanSettingSizeClassification2
        {
            get { return _SideFanSettingSizeClassification2; }
            set { SetPropertyAndNotify(ref _SideFanSettingSizeClassification2, value); }
        }

        /// <summary>
        /// Resource 0014 for item 160, with its category IDs in brackets.
        /// </summary>
        public string SideFanSettingSizeClassification2Name
        {
            get
            {
                return string.Format(DisplayTemplate, Resources.obdavia_Wizard_setting_item_0014, _media.GetItem(160).SecondCategoryId, _media.GetItem(160).ThirdCategoryId);
            }
        }

        public string SideFanSettingSizeClassification2Default
        {
            get { return string.Format("{0}", _media.GetItem(160).DefaultValue); }
        }

        public double SideFanSettingSizeClassification2Min
        {
            get { return _media.GetItem(160).Min; }
        }

        public double SideFanSettingSizeClassification2Max
        {
            get { return _media.GetItem(160).Max; }
        }

        public double SideFanSettingSizeClassification2Step
        {
            get { return _media.GetItem(160).Step; }
        }

        /// <summary>
        /// Round of item 160, passed to the view as an int.
        /// </summary>
        public int SideFanSettingSizeClassification2Round
        {
            get { return _media.GetItem(160).Round; }
        }

        public string SideFanSettingSizeClassification2Unit
        {
            get { return _media.GetItem(160).Unit; }
        }

        /// <summary>
        /// Visibility of item 160.
        /// </summary>
        public Visibility SideFanSettingSizeClassification2Visibility
        {
            get
            {
                if (!_media.GetItem(160).IsVisible)
                {
                    return Visibility.Collapsed;
                }
                return Visibility.Visible;
            }
        }

        /// <summary>
        /// Edited value for item 161.
        /// </summary>
        private double _SideFanSettingSizeClassification3;
        public double SideFanSettingSizeClassification3
        {
            get { return _SideFanSettingSizeClassification3; }
            set { SetPropertyAndNotify(ref _SideFanSettingSizeClassification3, value); }
        }

        /// <summary>
        /// Resource 0015 for item 161, since 161 - 146 = 15.
        /// </summary>
        public string SideFanSettingSizeClassification3Name
        {
            get
            {
                return string.Format(DisplayTemplate, Resources.obdavia_Wizard_setting_item_0015, _media.GetItem(161).SecondCategoryId, _media.GetItem(161).ThirdCategoryId);
            }
        }

        public string SideFanSettingSizeClassification3Default
        {
            get { return string.Format("{0}", _media.GetItem(161).DefaultValue); }
        }

        /// <summary>
        /// Min of item 161, read on each access.
        /// </summary>
        public double SideFanSettingSizeClassification3Min
        {
            get { return _media.GetItem(161).Min; }
        }

        public double SideFanSettingSizeClassification3Max
        {
            get { return _media.GetItem(161).Max; }
        }

        public double SideFanSettingSizeClassification3Step
        {
            get { return _media.GetItem(161).Step; }
        }

        public int SideFanSettingSizeClassification3Round
        {
            get { return _media.GetItem(161).Round; }
        }

        public string SideFanSettingSizeClassification3Unit
        {
            get { return _media.GetItem(161).Unit; }
        }

        /// <summary>
        /// Visibility of item 161.
        /// </summary>
        public Visibility SideFanSettingSizeClassification3Visibility
        {
            get
            {
                if (!_media.GetItem(161).IsVisible)
                {
                    return Visibility.Collapsed;
                }
                return Visibility.Visible;
            }
        }

        /// <summary>
        /// Edited value for item 162.
        /// </summary>
        private double _SideFanSettingSizeClassification4;
        public double SideFanSettingSizeClassification4
        {
            get { return _SideFanSettingSizeClassification4; }
            set { SetPropertyAndNotify(ref _SideFanSettingSizeClassification4, value); }
        }

        /// <summary>
        /// Resource 0016 for item 162.
        /// </summary>
        public string SideFanSettingSizeClassification4Name
        {
            get
            {
                return string.Format(DisplayTemplate, Resources.obdavia_Wizard_setting_item_0016, _media.GetItem(162).SecondCategoryId, _media.GetItem(162).ThirdCategoryId);
            }
        }

        public string SideFanSettingSizeClassification4Default
        {
            get { return string.Format("{0}", _media.GetItem(162).DefaultValue); }
        }

        public double SideFanSettingSizeClassification4Min
        {
            get { return _media.GetItem(162).Min; }
        }

        public double SideFanSettingSizeClassification4Max
        {
            get { return _media.GetItem(162).Max; }
        }

        /// <summary>
        /// Step of item 162.
        /// </summary>
        public double SideFanSettingSizeClassification4Step
        {
            get { return _media.GetItem(162).Step; }
        }

        public int SideFanSettingSizeClassification4Round
        {
            get { return _media.GetItem(162).Round; }
        }

        public string SideFanSettingSizeClassification4Unit
        {
            get { return _media.GetItem(162).Unit; }
        }

        /// <summary>
        /// Visibility of item 162, Collapsed when IsVisible is false.
        /// </summary>
        public Visibility SideFanSettingSizeClassification4Visibility
        {
            get
            {
                if (!_media.GetItem(162).IsVisible)
                {
                    return Visibility.Collapsed;
                }
                return Visibility.Visible;
            }
        }

        /// <summary>
        /// Edited value for item 163.
        /// </summary>
        private double _SideFanSettingSizeClassification5;
        public double SideFanSettingSizeClassification5
        {
            get { return _SideFanSettingSizeClassification5; }
            set { SetPropertyAndNotify(ref _SideFanSettingSizeClassification5, value); }
        }

        /// <summary>
        /// Resource 0017 for item 163, since 163 - 146 = 17.
        /// </summary>
        public string SideFanSettingSizeClassification5Name
        {
            get
            {
                return string.Format(DisplayTemplate, Resources.obdavia_Wizard_setting_item_0017, _media.GetItem(163).SecondCategoryId, _media.GetItem(163).ThirdCategoryId);
            }
        }

        /// <summary>
        /// Default of item 163 as text.
        /// </summary>
        public string SideFanSettingSizeClassification5Default
        {
            get { return string.Format("{0}", _media.GetItem(163).DefaultValue); }
        }

        public double SideFanSettingSizeClassification5Min
        {
            get { return _media.GetItem(163).Min; }
        }

        public double SideFanSettingSizeClassification5Max
        {
            get { return _media.GetItem(163).Max; }
        }

        public double SideFanSettingSizeClassification5Step
        {
            get { return _media.GetItem(163).Step; }
        }

        public int SideFanSettingSizeClassification5Round
        {
            get { return _media.GetItem(163).Round; }
        }

        public string SideFanSettingSizeClassification5Unit
        {
            get { return _media.GetItem(163).Unit; }
        }

        /// <summary>
        /// Visibility of item 163.
        /// </summary>
        public Visibility SideFanSettingSizeClassification5Visibility
        {
            get
            {
                if (!_media.GetItem(163).IsVisible)
                {
                    return Visibility.Collapsed;
                }
                return Visibility.Visible;
            }
        }

        /// <summary>
        /// Last value of the side block, item 164. The suction block starts at 165.
        /// </summary>
        private double _SideFanSettingSizeClassification6;
        public double SideFanSettingSizeClassification6
        {
            get { return _SideFanSettingSizeClassification6; }
            set { SetPropertyAndNotify(ref _SideFanSettingSizeClassification6, value); }
        }

        /// <summary>
        /// Resource 0018 for item 164.
        /// </summary>
        public string SideFanSettingSizeClassification6Name
        {
            get
            {
                return string.Format(DisplayTemplate, Resources.obdavia_Wizard_setting_item_0018, _media.GetItem(164).SecondCategoryId, _media.GetItem(164).ThirdCategoryId);
            }
        }

        public string SideFanSettingSizeClassification6Default
        {
            get { return string.Format("{0}", _media.GetItem(164).DefaultValue); }
        }

        public double SideFanSettingSizeClassification6Min
        {
            get { return _media.GetItem(164).Min; }
        }

        /// <summary>
        /// Max of item 164, supplied to the view only.
        /// </summary>
        public double SideFanSettingSizeClassification6Max
        {
            get { return _media.GetItem(164).Max; }
        }

        public double SideFanSettingSizeClassification6Step
        {
            get { return _media.GetItem(164).Step; }
        }

        public int SideFanSettingSizeClassification6Round
        {
            get { return _media.GetItem(164).Round; }
        }

        public string SideFanSettingSizeClassification6Unit
        {
            get { return _media.GetItem(164).Unit; }
        }

        /// <summary>
        /// Visibility of item 164.
        /// </summary>
        public Visibility SideFanSettingSizeClassification6Visibility
        {
            get
            {
                if (!_media.GetItem(164).IsVisible)
                {
                    return Visibility.Collapsed;
                }
                return Visibility.Visible;
            }
        }

        /// <summary>
        /// First value of the suction block, item 165. The suction shutter is item 180, at the end
        /// of the shutter group.
        /// </summary>
        private double _SuctionFanSettingSizeClassification1;
        public double SuctionFanSettingSizeClassification1
        {
            get { return _SuctionFanSettingSizeClassification1; }
            set { SetPropertyAndNotify(ref _SuctionFanSettingSizeClassification1, value); }
        }

        /// <summary>
        /// Resource 0019 for item 165, since 165 - 146 = 19.
        /// </summary>
        public string SuctionFanSettingSizeClassification1Name
        {
            get
            {
                return string.Format(DisplayTemplate, Resources.obdavia_Wizard_setting_item_0019, _media.GetItem(165).SecondCategoryId, _media.GetItem(165).ThirdCategoryId);
            }
        }

        /// <summary>
        /// Default of item 165 as culture-formatted text.
        /// </summary>
        public string SuctionFanSettingSizeClassification1Default
        {
            get { return string.Format("{0}", _media.GetItem(165).DefaultValue); }
        }

        public double SuctionFanSettingSizeClassification1Min
        {
            get { return _media.GetItem(165).Min; }
        }

        public double SuctionFanSettingSizeClassification1Max
        {
            get { return _media.GetItem(165).Max; }
        }

        public double SuctionFanSettingSizeClassification1Step
        {
            get { return _media.GetItem(165).Step; }
        }

        public int SuctionFanSettingSizeClassification1Round
        {
            get { return _media.GetItem(165).Round; }
        }

        public string SuctionFanSettingSizeClassification1Unit
        {
            get { return _media.GetItem(165).Unit; }
        }

        /// <summary>
        /// Visibility of item 165.
        /// </summary>
        public Visibility SuctionFanSettingSizeClassification1Visibility
        {
            get
            {
                if (!_media.GetItem(165).IsVisible)
                {
                    return Visibility.Collapsed;
                }
                return Visibility.Visible;
            }
        }

        /// <summary>
        /// Edited value for item 166.
        /// </summary>
        private double _SuctionFanSettingSizeClassification2;
        public double SuctionFanSettingSizeClassification2
        {
            get { return _SuctionFanSettingSizeClassification2; }
            set { SetPropertyAndNotify(ref _SuctionFanSettingSizeClassification2, value); }
        }

        /// <summary>
        /// Resource 0020 for item 166.
        /// </summary>
        public string SuctionFanSettingSizeClassification2Name
        {
            get
            {
                return string.Format(DisplayTemplate, Resources.obdavia_Wizard_setting_item_0020, _media.GetItem(166).SecondCategoryId, _media.GetItem(166).ThirdCategoryId);
            }
        }

        public string SuctionFanSettingSizeClassification2Default
        {
            get { return string.Format("{0}", _media.GetItem(166).DefaultValue); }
        }

        public double SuctionFanSettingSizeClassification2Min
        {
            get { return _media.GetItem(166).Min; }
        }

        public double SuctionFanSettingSizeClassification2Max
        {
            get { return _media.GetItem(166).Max; }
        }

        public double SuctionFanSettingSizeClassification2Step
        {
            get { return _media.GetItem(166).Step; }
        }

        /// <summary>
        /// Round of item 166.
        /// </summary>
        public int SuctionFanSettingSizeClassification2Round
        {
            get { return _media.GetItem(166).Round; }
        }

        public string SuctionFanSettingSizeClassification2Unit
        {
            get { return _media.GetItem(166).Unit; }
        }

        /// <summary>
        /// Visibility of item 166.
        /// </summary>
        public Visibility SuctionFanSettingSizeClassification2Visibility
        {
            get
            {
                if (!_media.GetItem(166).IsVisible)
                {
                    return Visibility.Collapsed;
                }
                return Visibility.Visible;
            }
        }

        /// <summary>
        /// Edited value for item 167.
        /// </summary>
        private double _SuctionFanSettingSizeClassification3;
        public double SuctionFanSettingSizeClassification3
        {
            get { return _SuctionFanSettingSizeClassification3; }
            set { SetPropertyAndNotify(ref _SuctionFanSettingSizeClassification3, value); }
        }

        /// <summary>
        /// Resource 0021 for item 167, since 167 - 146 = 21.
        /// </summary>
        public string SuctionFanSettingSizeClassification3Name
        {
            get
            {
                return string.Format(DisplayTemplate, Resources.obdavia_Wizard_setting_item_0021, _media.GetItem(167).SecondCategoryId, _media.GetItem(167).ThirdCategoryId);
            }
        }

        public string SuctionFanSettingSizeClassification3Default
        {
            get { return string.Format("{0}", _media.GetItem(167).DefaultValue); }
        }

        /// <summary>
        /// Min of item 167.
        /// </summary>
        public double SuctionFanSettingSizeClassification3Min
        {
            get { return _media.GetItem(167).Min; }
        }

        public double SuctionFanSettingSizeClassification3Max
        {
            get { return _media.GetItem(167).Max; }
        }

        public double SuctionFanSettingSizeClassification3Step
        {
            get { return _media.GetItem(167).Step; }
        }

        public int SuctionFanSettingSizeClassification3Round
        {
            get { return _media.GetItem(167).Round; }
        }

        public string SuctionFanSettingSizeClassification3Unit
        {
            get { return _media.GetItem(167).Unit; }
        }

        /// <summary>
        /// Visibility of item 167.
        /// </summary>
        public Visibility SuctionFanSettingSizeClassification3Visibility
        {
            get
            {
                if (!_media.GetItem(167).IsVisible)
                {
                    return Visibility.Collapsed;
                }
                return Visibility.Visible;
            }
        }

        /// <summary>
        /// Edited value for item 168.
        /// </summary>
        private double _SuctionFanSettingSizeClassification4;
        public double SuctionFanSettingSizeClassification4
        {
            get { return _SuctionFanSettingSizeClassification4; }
            set { SetPropertyAndNotify(ref _SuctionFanSettingSizeClassification4, value); }
        }

        /// <summary>
        /// Resource 0022 for item 168.
        /// </summary>
        public string SuctionFanSettingSizeClassification4Name
        {
            get
            {
                return string.Format(DisplayTemplate, Resources.obdavia_Wizard_setting_item_0022, _media.GetItem(168).SecondCategoryId, _media.GetItem(168).ThirdCategoryId);
            }
        }

        public string SuctionFanSettingSizeClassification4Default
        {
            get { return string.Format("{0}", _media.GetItem(168).DefaultValue); }
        }

        public double SuctionFanSettingSizeClassification4Min
        {
            get { return _media.GetItem(168).Min; }
        }

        public double SuctionFanSettingSizeClassification4Max
        {
            get { return _media.GetItem(168).Max; }
        }

        /// <summary>
        /// Step of item 168.
        /// </summary>
        public double SuctionFanSettingSizeClassification4Step
        {
            get { return _media.GetItem(168).Step; }
        }

        public int SuctionFanSettingSizeClassification4Round
        {
            get { return _media.GetItem(168).Round; }
        }

        public string SuctionFanSettingSizeClassification4Unit
        {
            get { return _media.GetItem(168).Unit; }
        }

        /// <summary>
        /// Visibility of item 168.
        /// </summary>
        public Visibility SuctionFanSettingSizeClassification4Visibility
        {
            get
            {
                if (!_media.GetItem(168).IsVisible)
                {
                    return Visibility.Collapsed;
                }
                return Visibility.Visible;
            }
        }

        /// <summary>
        /// Edited value for item 169.
        /// </summary>
        private double _SuctionFanSettingSizeClassification5;
        public double SuctionFanSettingSizeClassification5
        {
            get { return _SuctionFanSettingSizeClassification5; }
            set { SetPropertyAndNotify(ref _SuctionFanSettingSizeClassification5, value); }
        }

        /// <summary>
        /// Resource 0023 for item 169, since 169 - 146 = 23.
        /// </summary>
        public string SuctionFanSettingSizeClassification5Name
        {
            get
            {
                return string.Format(DisplayTemplate, Resources.obdavia_Wizard_setting_item_0023, _media.GetItem(169).SecondCategoryId, _media.GetItem(169).ThirdCategoryId);
            }
        }

        /// <summary>
        /// Default of item 169 as text.
        /// </summary>
        public string SuctionFanSettingSizeClassification5Default
        {
            get { return string.Format("{0}", _media.GetItem(169).DefaultValue); }
        }

        public double SuctionFanSettingSizeClassification5Min
        {
            get { return _media.GetItem(169).Min; }
        }

        public double SuctionFanSettingSizeClassification5Max
        {
            get { return _media.GetItem(169).Max; }
        }

        public double SuctionFanSettingSizeClassification5Step
        {
            get { return _media.GetItem(169).Step; }
        }

        public int SuctionFanSettingSizeClassification5Round
        {
            get { return _media.GetItem(169).Round; }
        }

        public string SuctionFanSettingSizeClassification5Unit
        {
            get { return _media.GetItem(169).Unit; }
        }

        /// <summary>
        /// Visibility of item 169.
        /// </summary>
        public Visibility SuctionFanSettingSizeClassification5Visibility
        {
            get
            {
                if (!_media.GetItem(169).IsVisible)
                {
                    return Visibility.Collapsed;
                }
                return Visibility.Visible;
            }
        }

        /// <summary>
        /// Last value of the suction block, item 170. The return block starts at 171.
        /// </summary>
        private double _SuctionFanSettingSizeClassification6;
        public double SuctionFanSettingSizeClassification6
        {
            get { return _SuctionFanSettingSizeClassification6; }
            set { SetPropertyAndNotify(ref _SuctionFanSettingSizeClassification6, value); }
        }

        /// <summary>
        /// Resource 0024 for item 170.
        /// </summary>
        public string SuctionFanSettingSizeClassification6Name
        {
            get
            {
                return string.Format(DisplayTemplate, Resources.obdavia_Wizard_setting_item_0024, _media.GetItem(170).SecondCategoryId, _media.GetItem(170).ThirdCategoryId);
            }
        }

        public string SuctionFanSettingSizeClassification6Default
        {
            get { return string.Format("{0}", _media.GetItem(170).DefaultValue); }
        }

        public double SuctionFanSettingSizeClassification6Min
        {
            get { return _media.GetItem(170).Min; }
        }

        /// <summary>
        /// Max of item 170.
        /// </summary>
        public double SuctionFanSettingSizeClassification6Max
        {
            get { return _media.GetItem(170).Max; }
        }

        public double SuctionFanSettingSizeClassification6Step
        {
            get { return _media.GetItem(170).Step; }
        }

        public int SuctionFanSettingSizeClassification6Round
        {
            get { return _media.GetItem(170).Round; }
        }

        public string SuctionFanSettingSizeClassification6Unit
        {
            get { return _media.GetItem(170).Unit; }
        }

        /// <summary>
        /// Visibility of item 170.
        /// </summary>
        public Visibility SuctionFanSettingSizeClassification6Visibility
        {
            get
            {
                if (!_media.GetItem(170).IsVisible)
                {
                    return Visibility.Collapsed;
                }
                return Visibility.Visible;
            }
        }

        /// <summary>
        /// First value of the return block, item 171. The return shutter is item 179, which comes
        /// before suction among the shutters.
        /// </summary>
        private double _ReturnFanSettingSizeCategory1;
        public double ReturnFanSettingSizeCategory1
        {
            get { return _ReturnFanSettingSizeCategory1; }
            set { SetPropertyAndNotify(ref _ReturnFanSettingSizeCategory1, value); }
        }

        /// <summary>
        /// Resource 0025 for item 171, since 171 - 146 = 25.
        /// </summary>
        public string ReturnFanSettingSizeCategory1Name
        {
            get
            {
                return string.Format(DisplayTemplate, Resources.obdavia_Wizard_setting_item_0025, _media.GetItem(171).SecondCategoryId, _media.GetItem(171).ThirdCategoryId);
            }
        }

        /// <summary>
        /// Default of item 171 as culture-formatted text.
        /// </summary>
        public string ReturnFanSettingSizeCategory1Default
        {
            get { return string.Format("{0}", _media.GetItem(171).DefaultValue); }
        }

        public double ReturnFanSettingSizeCategory1Min
        {
            get { return _media.GetItem(171).Min; }
        }

        public double ReturnFanSettingSizeCategory1Max
        {
            get { return _media.GetItem(171).Max; }
        }

        public double ReturnFanSettingSizeCategory1Step
        {
            get { return _media.GetItem(171).Step; }
        }

        public int ReturnFanSettingSizeCategory1Round
        {
            get { return _media.GetItem(171).Round; }
        }

        public string ReturnFanSettingSizeCategory1Unit
        {
            get { return _media.GetItem(171).Unit; }
        }

        /// <summary>
        /// Visibility of item 171.
        /// </summary>
        public Visibility ReturnFanSettingSizeCategory1Visibility
        {
            get
            {
                if (!_media.GetItem(171).IsVisible)
                {
                    return Visibility.Collapsed;
                }
                return Visibility.Visible;
            }
        }

        /// <summary>
        /// Edited value for item 172.
        /// </summary>
        private double _ReturnFanSettingSizeCategory2;
        public double ReturnFanSettingSizeCategory2
        {
            get { return _ReturnFanSettingSizeCategory2; }
            set { SetPropertyAndNotify(ref _ReturnFanSettingSizeCategory2, value); }
        }

        /// <summary>
        /// Resource 0026 for item 172.
        /// </summary>
        public string ReturnFanSettingSizeCategory2Name
        {
            get
            {
                return string.Format(DisplayTemplate, Resources.obdavia_Wizard_setting_item_0026, _media.GetItem(172).SecondCategoryId, _media.GetItem(172).ThirdCategoryId);
            }
        }

        public string ReturnFanSettingSizeCategory2Default
        {
            get { return string.Format("{0}", _media.GetItem(172).DefaultValue); }
        }

        public double ReturnFanSettingSizeCategory2Min
        {
            get { return _media.GetItem(172).Min; }
        }

        public double ReturnFanSettingSizeCategory2Max
        {
            get { return _media.GetItem(172).Max; }
        }

        public double ReturnFanSettingSizeCategory2Step
        {
            get { return _media.GetItem(172).Step; }
        }

        /// <summary>
        /// Round of item 172.
        /// </summary>
        public int ReturnFanSettingSizeCategory2Round
        {
            get { return _media.GetItem(172).Round; }
        }

        public string ReturnFanSettingSizeCategory2Unit
        {
            get { return _media.GetItem(172).Unit; }
        }

        /// <summary>
        /// Visibility of item 172.
        /// </summary>
        public Visibility ReturnFanSettingSizeCategory2Visibility
        {
            get
            {
                if (!_media.GetItem(172).IsVisible)
                {
                    return Visibility.Collapsed;
                }
                return Visibility.Visible;
            }
        }

        /// <summary>
        /// Edited value for item 173.
        /// </summary>
        private double _ReturnFanSettingSizeCategory3;
        public double ReturnFanSettingSizeCategory3
        {
            get { return _ReturnFanSettingSizeCategory3; }
            set { SetPropertyAndNotify(ref _ReturnFanSettingSizeCategory3, value); }
        }

        /// <summary>
        /// Resource 0027 for item 173, since 173 - 146 = 27.
        /// </summary>
        public string ReturnFanSettingSizeCategory3Name
        {
            get
            {
                return string.Format(DisplayTemplate, Resources.obdavia_Wizard_setting_item_0027, _media.GetItem(173).SecondCategoryId, _media.GetItem(173).ThirdCategoryId);
            }
        }

        public string ReturnFanSettingSizeCategory3Default
        {
            get { return string.Format("{0}", _media.GetItem(173).DefaultValue); }
        }

        /// <summary>
        /// Min of item 173.
        /// </summary>
        public double ReturnFanSettingSizeCategory3Min
        {
            get { return _media.GetItem(173).Min; }
        }

        public double ReturnFanSettingSizeCategory3Max
        {
            get { return _media.GetItem(173).Max; }
        }

        public double ReturnFanSettingSizeCategory3Step
        {
            get { return _media.GetItem(173).Step; }
        }

        public int ReturnFanSettingSizeCategory3Round
        {
            get { return _media.GetItem(173).Round; }
        }

        public string ReturnFanSettingSizeCategory3Unit
        {
            get { return _media.GetItem(173).Unit; }
        }

        /// <summary>
        /// Visibility of item 173.
        /// </summary>
        public Visibility ReturnFanSettingSizeCategory3Visibility
        {
            get
            {
                if (!_media.GetItem(173).IsVisible)
                {
                    return Visibility.Collapsed;
                }
                return Visibility.Visible;
            }
        }

        /// <summary>
        /// Edited value for item 174.
        /// </summary>
        private double _ReturnFanSettingSizeCategory4;
        public double ReturnFanSettingSizeCategory4
        {
            get { return _ReturnFanSettingSizeCategory4; }
            set { SetPropertyAndNotify(ref _ReturnFanSettingSizeCategory4, value); }
        }

        /// <summary>
        /// Resource 0028 for item 174.
        /// </summary>
        public string ReturnFanSettingSizeCategory4Name
        {
            get
            {
                return string.Format(DisplayTemplate, Resources.obdavia_Wizard_setting_item_0028, _media.GetItem(174).SecondCategoryId, _media.GetItem(174).ThirdCategoryId);
            }
        }

        public string ReturnFanSettingSizeCategory4Default
        {
            get { return string.Format("{0}", _media.GetItem(174).DefaultValue); }
        }

        public double ReturnFanSettingSizeCategory4Min
        {
            get { return _media.GetItem(174).Min; }
        }

        public double ReturnFanSettingSizeCategory4Max
        {
            get { return _media.GetItem(174).Max; }
        }

        /// <summary>
        /// Step of item 174.
        /// </summary>
        public double ReturnFanSettingSizeCategory4Step
        {
            get { return _media.GetItem(174).Step; }
        }

        public int ReturnFanSettingSizeCategory4Round
        {
            get { return _media.GetItem(174).Round; }
        }

        public string ReturnFanSettingSizeCategory4Unit
        {
            get { return _media.GetItem(174).Unit; }
        }

        /// <summary>
        /// Visibility of item 174.
        /// </summary>
        public Visibility ReturnFanSettingSizeCategory4Visibility
        {
            get
            {
                if (!_media.GetItem(174).IsVisible)
                {
                    return Visibility.Collapsed;
                }
                return Visibility.Visible;
            }
        }

        /// <summary>
        /// Edited value for item 175.
        /// </summary>
        private double _ReturnFanSettingSizeCategory5;
        public double ReturnFanSettingSizeCategory5
        {
            get { return _ReturnFanSettingSizeCategory5; }
            set { SetPropertyAndNotify(ref _ReturnFanSettingSizeCategory5, value); }
        }

        /// <summary>
        /// Resource 0029 for item 175, since 175 - 146 = 29.
        /// </summary>
        public string ReturnFanSettingSizeCategory5Name
        {
            get
            {
                return string.Format(DisplayTemplate, Resources.obdavia_Wizard_setting_item_0029, _media.GetItem(175).SecondCategoryId, _media.GetItem(175).ThirdCategoryId);
            }
        }

        /// <summary>
        /// Default of item 175 as text.
        /// </summary>
        public string ReturnFanSettingSizeCategory5Default
        {
            get { return string.Format("{0}", _media.GetItem(175).DefaultValue); }
        }

        public double ReturnFanSettingSizeCategory5Min
        {
            get { return _media.GetItem(175).Min; }
        }

        public double ReturnFanSettingSizeCategory5Max
        {
            get { return _media.GetItem(175).Max; }
        }

        public double ReturnFanSettingSizeCategory5Step
        {
            get { return _media.GetItem(175).Step; }
        }

        public int ReturnFanSettingSizeCategory5Round
        {
            get { return _media.GetItem(175).Round; }
        }

        public string ReturnFanSettingSizeCategory5Unit
        {
            get { return _media.GetItem(175).Unit; }
        }

        /// <summary>
        /// Visibility of item 175.
        /// </summary>
        public Visibility ReturnFanSettingSizeCategory5Visibility
        {
            get
            {
                if (!_media.GetItem(175).IsVisible)
                {
                    return Visibility.Collapsed;
                }
                return Visibility.Visible;
            }
        }

        /// <summary>
        /// Last size value, item 176, the end of the 147 to 176 range written back as plain
        /// doubles.
        /// </summary>
        private double _ReturnFanSettingSizeCategory6;
        public double ReturnFanSettingSizeCategory6
        {
            get { return _ReturnFanSettingSizeCategory6; }
            set { SetPropertyAndNotify(ref _ReturnFanSettingSizeCategory6, value); }
        }

        /// <summary>
        /// Resource 0030 for item 176, the last of the numbered Wizard labels.
        /// </summary>
        public string ReturnFanSettingSizeCategory6Name
        {
            get
            {
                return string.Format(DisplayTemplate, Resources.obdavia_Wizard_setting_item_0030, _media.GetItem(176).SecondCategoryId, _media.GetItem(176).ThirdCategoryId);
            }
        }

        public string ReturnFanSettingSizeCategory6Default
        {
            get { return string.Format("{0}", _media.GetItem(176).DefaultValue); }
        }

        public double ReturnFanSettingSizeCategory6Min
        {
            get { return _media.GetItem(176).Min; }
        }

        /// <summary>
        /// Max of item 176.
        /// </summary>
        public double ReturnFanSettingSizeCategory6Max
        {
            get { return _media.GetItem(176).Max; }
        }

        public double ReturnFanSettingSizeCategory6Step
        {
            get { return _media.GetItem(176).Step; }
        }

        public int ReturnFanSettingSizeCategory6Round
        {
            get { return _media.GetItem(176).Round; }
        }

        public string ReturnFanSettingSizeCategory6Unit
        {
            get { return _media.GetItem(176).Unit; }
        }

        /// <summary>
        /// Visibility of item 176.
        /// </summary>
        public Visibility ReturnFanSettingSizeCategory6Visibility
        {
            get
            {
                if (!_media.GetItem(176).IsVisible)
                {
                    return Visibility.Collapsed;
                }
                return Visibility.Visible;
            }
        }

        /// <summary>
        /// Holds a key of FanShutterSettings, which is 0 or 1 after setup, rather than item 177's
        /// raw Value. ApplySettingValue turns the key back into a value through the dictionary.
        /// </summary>
        private int _LevitationFanShutterSetting;
        public int LevitationFanShutterSetting
        {
            get { return _LevitationFanShutterSetting; }
            // Any int is accepted here, but only keys present in FanShutterSettings can be written
            // back on OK.
            set { SetPropertyAndNotify(ref _LevitationFanShutterSetting, value); }
        }

        /// <summary>
        /// Unlike the size settings, the label uses resource third_0055 instead of a numbered
        /// Wizard item label, together with item 177's category IDs.
        /// </summary>
        public string LevitationFanShutterSettingName
        {
            get
            {
                return string.Format(DisplayTemplate, Resources.obdavia_advanced_setting_third_0055, _media.GetItem(177).SecondCategoryId, _media.GetItem(177).ThirdCategoryId);
            }
        }

        /// <summary>
        /// The default is exposed as the raw double rather than as text, and it is an item value,
        /// not a dictionary key. With the current table, the two happen to coincide.
        /// </summary>
        public double LevitationFanShutterSettingDefault
        {
            get { return _media.GetItem(177).DefaultValue; }
        }

        /// <summary>
        /// Visibility of item 177.
        /// </summary>
        public Visibility LevitationFanShutterSettingVisibility
        {
            get
            {
                if (!_media.GetItem(177).IsVisible)
                {
                    return Visibility.Collapsed;
                }
                return Visibility.Visible;
            }
        }

        /// <summary>
        /// Key for item 178, loaded through SetupFanShutterSettingData(178).
        /// </summary>
        private int _SideFanShutterSetting;
        public int SideFanShutterSetting
        {
            get { return _SideFanShutterSetting; }
            set { SetPropertyAndNotify(ref _SideFanShutterSetting, value); }
        }

        /// <summary>
        /// Resource third_0056 with item 178's category IDs.
        /// </summary>
        public string SideFanShutterSettingName
        {
            get
            {
                return string.Format(DisplayTemplate, Resources.obdavia_advanced_setting_third_0056, _media.GetItem(178).SecondCategoryId, _media.GetItem(178).ThirdCategoryId);
            }
        }

        /// <summary>
        /// Raw default of item 178 as a double.
        /// </summary>
        public double SideFanShutterSettingDefault
        {
            get { return _media.GetItem(178).DefaultValue; }
        }

        /// <summary>
        /// Visibility of item 178.
        /// </summary>
        public Visibility SideFanShutterSettingVisibility
        {
            get
            {
                if (!_media.GetItem(178).IsVisible)
                {
                    return Visibility.Collapsed;
                }
                return Visibility.Visible;
            }
        }

        /// <summary>
        /// Key for item 179. The return shutter comes third here, although the return sizes come
        /// last.
        /// </summary>
        private int _ReturnFanShutterSetting;
        public int ReturnFanShutterSetting
        {
            get { return _ReturnFanShutterSetting; }
            set { SetPropertyAndNotify(ref _ReturnFanShutterSetting, value); }
        }

        /// <summary>
        /// Resource third_0057 with item 179's category IDs.
        /// </summary>
        public string ReturnFanShutterSettingName
        {
            get
            {
                return string.Format(DisplayTemplate, Resources.obdavia_advanced_setting_third_0057, _media.GetItem(179).SecondCategoryId, _media.GetItem(179).ThirdCategoryId);
            }
        }

        /// <summary>
        /// Raw default of item 179.
        /// </summary>
        public double ReturnFanShutterSettingDefault
        {
            get { return _media.GetItem(179).DefaultValue; }
        }

        /// <summary>
        /// Visibility of item 179.
        /// </summary>
        public Visibility ReturnFanShutterSettingVisibility
        {
            get
            {
                if (!_media.GetItem(179).IsVisible)
                {
                    return Visibility.Collapsed;
                }
                return Visibility.Visible;
            }
        }

        /// <summary>
        /// Key for item 180, the suction shutter.
        /// </summary>
        private int _SuctionFanShutterSetting;
        public int SuctionFanShutterSetting
        {
            get { return _SuctionFanShutterSetting; }
            set { SetPropertyAndNotify(ref _SuctionFanShutterSetting, value); }
        }

        /// <summary>
        /// Resource third_0058 with item 180's category IDs.
        /// </summary>
        public string SuctionFanShutterSettingName
        {
            get
            {
                return string.Format(DisplayTemplate, Resources.obdavia_advanced_setting_third_0058, _media.GetItem(180).SecondCategoryId, _media.GetItem(180).ThirdCategoryId);
            }
        }

        /// <summary>
        /// Raw default of item 180.
        /// </summary>
        public double SuctionFanShutterSettingDefault
        {
            get { return _media.GetItem(180).DefaultValue; }
        }

        /// <summary>
        /// Visibility of item 180.
        /// </summary>
        public Visibility SuctionFanShutterSettingVisibility
        {
            get
            {
                if (!_media.GetItem(180).IsVisible)
                {
                    return Visibility.Collapsed;
                }
                return Visibility.Visible;
            }
        }

        #endregion
        #region command
        /// <summary>
        /// Created on first read and reused, so every binding to OkBtnCommand receives the same
        /// instance.
        /// </summary>
        private DelegateCommand _OkBtnCommand;
        public DelegateCommand OkBtnCommand
        {
            get
            {
                if (_OkBtnCommand == null)
                {
                    _OkBtnCommand = new DelegateCommand(OnOkBtnCommand);
                }
                return _OkBtnCommand;
            }
        }
    
        /// <summary>
        /// Order matters: the values go into the media items first and DialogResult is set
        /// afterwards, so code acting on the result sees the updated items. The command parameter
        /// is ignored.
        /// </summary>
        private void OnOkBtnCommand(object obj)
        {
            ApplySettingValue();
            this._view.DialogResult = true;
        }
        #endregion

        /// <summary>
        /// Writes each edited property back to its item, mirroring SetupData with the same IDs. The
        /// 30 size values are copied as doubles, and the four shutter keys are mapped back through
        /// FanShutterSettings. No other code shown here writes to the items, so closing without OK
        /// leaves them unchanged.
        /// </summary>
        private void ApplySettingValue()
        {
            _media.GetItem(147).Value = LevitationFanSettingSizeCategory1;
            _media.GetItem(148).Value = LevitationFanSettingSizeCategory2;
            _media.GetItem(149).Value = LevitationFanSettingSizeCategory3;
            _media.GetItem(150).Value = LevitationFanSettingSizeCategory4;
            _media.GetItem(151).Value = LevitationFanSettingSizeCategory5;
            _media.GetItem(152).Value = LevitationFanSettingSizeCategory6;
            _media.GetItem(153).Value = SeparationFanSettingSizeDivision1;
            _media.GetItem(154).Value = SeparationFanSettingSizeDivision2;
            _media.GetItem(155).Value = SeparationFanSettingSizeDivision3;
            _media.GetItem(156).Value = SeparationFanSettingSizeDivision4;
            _media.GetItem(157).Value = SeparationFanSettingSizeDivision5;
            _media.GetItem(158).Value = SeparationFanSettingSizeDivision6;
            _media.GetItem(159).Value = SideFanSettingSizeClassification1;
            _media.GetItem(160).Value = SideFanSettingSizeClassification2;
            _media.GetItem(161).Value = SideFanSettingSizeClassification3;
            _media.GetItem(162).Value = SideFanSettingSizeClassification4;
            _media.GetItem(163).Value = SideFanSettingSizeClassification5;
            _media.GetItem(164).Value = SideFanSettingSizeClassification6;
            _media.GetItem(165).Value = SuctionFanSettingSizeClassification1;
            _media.GetItem(166).Value = SuctionFanSettingSizeClassification2;
            _media.GetItem(167).Value = SuctionFanSettingSizeClassification3;
            _media.GetItem(168).Value = SuctionFanSettingSizeClassification4;
            _media.GetItem(169).Value = SuctionFanSettingSizeClassification5;
            _media.GetItem(170).Value = SuctionFanSettingSizeClassification6;
            _media.GetItem(171).Value = ReturnFanSettingSizeCategory1;
            _media.GetItem(172).Value = ReturnFanSettingSizeCategory2;
            _media.GetItem(173).Value = ReturnFanSettingSizeCategory3;
            _media.GetItem(174).Value = ReturnFanSettingSizeCategory4;
            _media.GetItem(175).Value = ReturnFanSettingSizeCategory5;
            _media.GetItem(176).Value = ReturnFanSettingSizeCategory6;
            // Each shutter key must exist in FanShutterSettings. A key other than 0 or 1 makes the
            // indexer throw KeyNotFoundException after items 147 to 176 have already been written.
            // For example, key 1 writes 1.0 to item 177.
            _media.GetItem(177).Value = FanShutterSettings[LevitationFanShutterSetting];
            _media.GetItem(178).Value = FanShutterSettings[SideFanShutterSetting];
            _media.GetItem(179).Value = FanShutterSettings[ReturnFanShutterSetting];
            _media.GetItem(180).Value = FanShutterSettings[SuctionFanShutterSetting];
        }

        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(typeof(A2DetailViewModel));

        /// <summary>
        /// Name format: {0} is the resource label and {1} and {2} are the item's second and third
        /// category IDs. For example, a label with IDs 3 and 1 gives the label followed by "
        /// [3-1]".
        /// </summary>
        private const string DisplayTemplate = "{0} [{1}-{2}]";
    }
}
