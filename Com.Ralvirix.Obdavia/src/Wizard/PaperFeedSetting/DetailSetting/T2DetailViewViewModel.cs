/*
 * Backs a modal detail window for tray fan and feed settings stored in a Media object, with a
 * layout that depends on the tray type. The constructor picks one of two visibility states:
 * Anatolia for InputTrayInfoType.Anatolia, and Siberia for every other value. Three fan levels,
 * items 119, 121 and 122, are loaded into named slider controls in both states, while items 116,
 * 117 and 118 are loaded and saved only in the Siberia state. Values move from the media into the
 * window when the view model is built, and go back only when the OK command runs, which then
 * closes the window with a true result. The visibility fields therefore act as the tray-type
 * switch for loading, saving and slider ranges, not just for layout.
 */
using System;
using Com.Ralvirix.Obdavia.Lang.Properties;
using Com.Ralvirix.Obdavia.Model.Enums;
using Com.Ralvirix.Obdavia.Utility;
using Com.Ralvirix.Obdavia.ViewModel;
using log4net;
using System.Windows;
using Com.Ralvirix.Obdavia.Model.Media;

namespace Com.Ralvirix.Obdavia.Wizard.PaperFeedSetting.DetailSetting
{
    /// <summary>
    /// Detail settings window ViewModel.
    /// </summary>
    public class T2DetailViewViewModel : ViewModelBase
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(T2DetailViewViewModel));//logger
        /// <summary>
        /// Window whose named controls are read and written directly, and whose DialogResult the OK
        /// handler sets.
        /// </summary>
        private T2DetailView _ownerWindow;
        /// <summary>
        /// Same Media reference the caller passed to T2DetailView.ShowDialog, so values applied on
        /// OK are seen by that caller.
        /// </summary>
        private Media _media;
        /// <summary>
        /// Exactly one of the two visibility fields is Visible after construction and the other is
        /// Hidden. In WPF, Hidden still keeps the hidden part's layout space.
        /// </summary>
        private Visibility _AnatoliaVisibility;
        private Visibility _SiberiaVisibility;
        /// <summary>
        /// For a non-Siberia tray these defaults of 1 stay in place and are bound to the view,
        /// because only the Siberia path loads them from items 116 and 118. In that case they are
        /// never written back.
        /// </summary>
        private int _WideLCTFanSetting = 1;
        private int _PickupAssist = 1;
        private DelegateCommand _OkBtnCommand;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="view">Window</param>
        /// <param name="media">Media</param>
        /// <param name="inputTrayType">Tray type</param>
        public T2DetailViewViewModel(T2DetailView view, Media media, InputTrayInfoType inputTrayType)
        {
            using (dev.LogMethod(log))
            {
                _media = media;
                _ownerWindow = view;
                // Any tray type other than Anatolia, not only a Siberia value, takes the else
                // branch and gets the Siberia layout along with the extra items.
                if (inputTrayType == InputTrayInfoType.Anatolia)
                {
                    // Visibility must be decided before SettingInitValue runs, because that method
                    // and ApplySettingValue test SiberiaVisibility to decide whether items 116 to
                    // 118 are touched.
                    AnatoliaVisibility = Visibility.Visible;
                    SiberiaVisibility = Visibility.Hidden;
                }
                else
                {
                    AnatoliaVisibility = Visibility.Hidden;
                    SiberiaVisibility = Visibility.Visible;
                }
                //Initial display.
                SettingInitValue();
            }
        }

        /// <summary>
        /// Initialize display.
        /// </summary>
        private void SettingInitValue()
        {
            // The three fan sliders are filled for both tray types.
            _ownerWindow.ucTwoTrayLCTUpdraftFanLevel.Value = _media.GetItem(119).Value;
            _ownerWindow.ucTwoTrayLCTSideFanLevel.Value = _media.GetItem(121).Value;
            _ownerWindow.ucTwoLCTVacuumFanLevel.Value = _media.GetItem(122).Value;

            if (SiberiaVisibility == Visibility.Visible)  // When Siberia.
            {
                // Items 116 and 118 are cast to int and held in bindable properties instead of
                // slider controls. Item 117 goes into its own slider, which, like the other
                // sliders, is set directly rather than bound.
                WideLCTFanSetting = (int)_media.GetItem(116).Value;
                _ownerWindow.ucAdjustWideLCTFanLevel.Value = _media.GetItem(117).Value;
                PickupAssist = (int)_media.GetItem(118).Value;
            }
        }

        /// <summary>
        /// Reflect setting.
        /// </summary>
        private void ApplySettingValue()
        {
            // Writes back with the same split as SettingInitValue. For an Anatolia tray, items 116
            // to 118 are left untouched in the media.
            _media.GetItem(119).Value = _ownerWindow.ucTwoTrayLCTUpdraftFanLevel.Value;
            _media.GetItem(121).Value = _ownerWindow.ucTwoTrayLCTSideFanLevel.Value;
            _media.GetItem(122).Value = _ownerWindow.ucTwoLCTVacuumFanLevel.Value;

            if (SiberiaVisibility == Visibility.Visible)  // When Siberia.
            {
                _media.GetItem(116).Value = WideLCTFanSetting;
                _media.GetItem(117).Value = _ownerWindow.ucAdjustWideLCTFanLevel.Value;
                _media.GetItem(118).Value = PickupAssist;
            }
        }

        # region Binding of View

        /// <summary>
        /// Help file name.
        /// </summary>
        public string HelpFileName
        {
            get
            {
                return "wizard_detail_c.html";
            }
        }
        /// <summary>
        /// Anatolia Visibility.
        /// </summary>
        public Visibility AnatoliaVisibility
        {
            get { return _AnatoliaVisibility; }
            set
            {
                SetPropertyAndNotify(ref _AnatoliaVisibility, value, "AnatoliaVisibility");
            }
        }

        #region Vacuum fan.

        /// <summary>
        /// FAN Vacuum B.
        /// </summary>
        public string TwoTrayLCTSideFanLevelBLabel
        {
            get
            {
                // Prefixes "B: " to the side-fan label, giving the localized side-fan text
                // followed by " [121]".
                return String.Format("B: {0}", TwoTrayLCTSideFanLevelLabel);
            }
        }
        /// <summary>
        /// FAN Vacuum A.
        /// </summary>
        public string TwoTrayLCTUpdraftFanLevelALabel
        {
            get
            {
                return String.Format("A: {0}", TwoTrayLCTUpdraftFanLevelLabel);
            }
        }
        /// <summary>
        /// FAN Vacuum C.
        /// </summary>
        public string TwoLCTVacuumFanLevelCLabel
        {
            get
            {
                return String.Format("C: {0}", TwoLCTVacuumFanLevelLabel);
            }
        }

        /// <summary>
        /// Updraft.
        /// </summary>
        public string TwoTrayLCTUpdraftFanLevelLabel
        {
            get
            {
                // The bracketed item number is hard-coded and must stay equal to the 119 used by
                // the getters below and by both copy methods.
                return String.Format("{0} [{1}]", Resources.PaperFeedOutputUpdraftFanLevel, 119);
            }
        }
        /// <summary> Slider maximum value. </summary>
        public double TwoTrayLCTUpdraftFanLevelMax
        {
            get
            {
                // Range values are fetched from the item on every get. Unlike the
                // AdjustWideLCTFanLevel getters, they are not guarded by tray type.
                return _media.GetItem(119).Max;
            }
        }
        /// <summary> Slider minimum value. </summary>
        public double TwoTrayLCTUpdraftFanLevelMin
        {
            get
            {
                return _media.GetItem(119).Min;
            }
        }
        /// <summary> Decimal places. </summary>
        public int TwoTrayLCTUpdraftFanLevelRound
        {
            get
            {
                return _media.GetItem(119).Round;
            }
        }
        /// <summary> Slider step. </summary>
        public double TwoTrayLCTUpdraftFanLevelStep
        {
            get
            {
                return _media.GetItem(119).Step;
            }
        }
        /// <summary> Unit of measurement. </summary>
        public string TwoTrayLCTUpdraftFanLevelUnit
        {
            get
            {
                return _media.GetItem(119).Unit;
            }
        }

        /// <summary>
        /// Side.
        /// </summary>
        public string TwoTrayLCTSideFanLevelLabel
        {
            get
            {
                return String.Format("{0} [{1}]", Resources.PaperFeedOutputSideFanLevel, 121);
            }
        }
        /// <summary> Slider maximum value. </summary>
        public double TwoTrayLCTSideFanLevelMax
        {
            get
            {
                return _media.GetItem(121).Max;
            }
        }
        /// <summary> Slider minimum value. </summary>
        public double TwoTrayLCTSideFanLevelMin
        {
            get
            {
                return _media.GetItem(121).Min;
            }
        }
        /// <summary> Decimal places. </summary>
        public int TwoTrayLCTSideFanLevelRound
        {
            get
            {
                return _media.GetItem(121).Round;
            }
        }
        /// <summary> Slider step. </summary>
        public double TwoTrayLCTSideFanLevelStep
        {
            get
            {
                return _media.GetItem(121).Step;
            }
        }
        /// <summary> Unit of measurement. </summary>
        public string TwoTrayLCTSideFanLevelUnit
        {
            get
            {
                return _media.GetItem(121).Unit;
            }
        }

        /// <summary>
        /// Vacuum.
        /// </summary>
        public string TwoLCTVacuumFanLevelLabel
        {
            get
            {
                return String.Format("{0} [{1}]", Resources.PaperFeedOutputVaccumFanLevel, 122);
            }
        }
        /// <summary> Slider maximum value. </summary>
        public double TwoLCTVacuumFanLevelMax
        {
            get
            {
                return _media.GetItem(122).Max;
            }
        }
        /// <summary> Slider minimum value. </summary>
        public double TwoLCTVacuumFanLevelMin
        {
            get
            {
                return _media.GetItem(122).Min;
            }
        }
        /// <summary> Decimal places. </summary>
        public int TwoLCTVacuumFanLevelRound
        {
            get
            {
                return _media.GetItem(122).Round;
            }
        }
        /// <summary> Slider step. </summary>
        public double TwoLCTVacuumFanLevelStep
        {
            get
            {
                return _media.GetItem(122).Step;
            }
        }
        /// <summary> Unit of measurement. </summary>
        public string TwoLCTVacuumFanLevelUnit
        {
            get
            {
                return _media.GetItem(122).Unit;
            }
        }
        #endregion

        /// <summary>
        /// Siberia Visibility.
        /// </summary>
        public Visibility SiberiaVisibility
        {
            get { return _SiberiaVisibility; }
            set
            {
                SetPropertyAndNotify(ref _SiberiaVisibility, value, "SiberiaVisibility");
            }
        }

        #region Wide LCT(CCW).

        /// <summary>
        /// Wide LCT(CCW)Setting.
        /// </summary>
        public string WideLCTFanSettingLabel
        {
            get
            {
                // Shows item 116 in brackets. That item's value lives in WideLCTFanSetting rather
                // than in a slider.
                return String.Format("{0} [{1}]", Resources.PaperFeedOutputAdjustWideLCTFanLevel, 116);
            }
        }
        /// <summary> Wide LCT(CCW) value. </summary>
        public int WideLCTFanSetting
        {
            get { return _WideLCTFanSetting; }
            // Bound int value, loaded from item 116 and written back to it only in the Siberia
            // state.
            set { SetPropertyAndNotify(ref _WideLCTFanSetting, value, "WideLCTFanSetting"); }
        }
        #endregion

        #region Vacuum Fan Adjustment.

        /// <summary>
        /// Wide LCT Fan Adjustment of A.
        /// </summary>
        public string AdjustWideLCTFanLevelLabel
        {
            get
            {
                return String.Format("{0} [{1}]", Resources.PaperFeedOutputWideLCTFanLevel, 117);
            }
        }
        /// <summary> Slider maximum value. </summary>
        public double AdjustWideLCTFanLevelMax
        {
            get
            {
                // For a non-Siberia tray the getter returns 0 without reading item 117. Min, Max,
                // Round and Step all carry this guard, and Unit returns an empty string, so the
                // hidden slider gets a 0 to 0 range with 0 step and 0 rounding.
                if (SiberiaVisibility != Visibility.Visible)
                    return 0;
                return _media.GetItem(117).Max;
            }
        }
        /// <summary> Slider minimum value. </summary>
        public double AdjustWideLCTFanLevelMin
        {
            get
            {
                if (SiberiaVisibility != Visibility.Visible)
                    return 0;
                return _media.GetItem(117).Min;
            }
        }
        /// <summary> Decimal places. </summary>
        public int AdjustWideLCTFanLevelRound
        {
            get
            {
                if (SiberiaVisibility != Visibility.Visible)
                    return 0;
                return _media.GetItem(117).Round;
            }
        }
        /// <summary> Slider step. </summary>
        public double AdjustWideLCTFanLevelStep
        {
            get
            {
                if (SiberiaVisibility != Visibility.Visible)
                    return 0;
                return _media.GetItem(117).Step;
            }
        }
        /// <summary> Unit of measurement. </summary>
        public string AdjustWideLCTFanLevelUnit
        {
            get
            {
                if (SiberiaVisibility != Visibility.Visible)
                    return string.Empty;
                return _media.GetItem(117).Unit;
            }
        }
        #endregion

        #region Pick-up assist setting.

        /// <summary>
        /// Pick-up assist setting.
        /// </summary>
        public string PickupAssistLabel
        {
            get
            {
                return string.Format("{0} [{1}]", Resources.PaperFeedOutputPickupAssistSetting, 118);
            }
        }
        /// <summary> Pick-up assist value. </summary>
        public int PickupAssist
        {
            get { return _PickupAssist; }
            // Same pattern as WideLCTFanSetting, backed by item 118 and used only in the Siberia
            // state.
            set { SetPropertyAndNotify(ref _PickupAssist, value, "PickupAssist"); }
        }
        #endregion

        #region OK button.

        /// <summary>
        /// OK button processing.
        /// </summary>
        public DelegateCommand OkBtnCommand
        {
            get
            {
                // Created once on the first read and reused afterwards.
                if (this._OkBtnCommand == null)
                {
                    this._OkBtnCommand = new DelegateCommand(OnOkBtnCommand);
                }
                return _OkBtnCommand;
            }
        }
        /// <summary>
        /// OK button processing.
        /// </summary>
        /// <param name="obj"></param>
        private void OnOkBtnCommand(object obj)
        {
            // Saving comes first, because setting DialogResult on a window opened with ShowDialog
            // closes it and lets T2DetailView.ShowDialog return true.
            ApplySettingValue();
            _ownerWindow.DialogResult = true;
        }
        #endregion

        #endregion
    }
}
