/*
 * Backs a modal detail window that edits three fan levels stored in a Media object under items
 * 105, 107 and 108. The constructor copies each item's current value into a named slider control
 * on the window. The bindable properties below give those sliders each item's range, step,
 * rounding and unit. Only the OK command copies the slider values back to the media and closes the
 * window with a true result; nothing else in this class writes to the media. Each item number
 * appears in several places here, so changing one means changing every getter for it, its label
 * and both copy methods together.
 */
using System;
using Com.Ralvirix.Obdavia.Utility;
using Com.Ralvirix.Obdavia.ViewModel;
using log4net;
using Com.Ralvirix.Obdavia.Lang.Properties;
using Com.Ralvirix.Obdavia.Model.Media;

namespace Com.Ralvirix.Obdavia.Wizard.PaperFeedSetting.DetailSetting
{
    /// <summary>
    /// Detail settings window ViewModel.
    /// </summary>
    public class A1DetailViewViewModel : ViewModelBase
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(A1DetailViewViewModel));//logger
        /// <summary>
        /// Window whose slider controls this view model reads and writes directly by name rather
        /// than through bindings; it is also the window whose DialogResult the OK handler sets.
        /// </summary>
        private A1DetailView _ownerWindow;
        /// <summary>
        /// Same Media reference the caller passed to A1DetailView.ShowDialog, so values applied on
        /// OK are visible to that caller through its own reference.
        /// </summary>
        private Media _media;
        /// <summary>
        /// Created on the first read of OkBtnCommand and reused afterwards.
        /// </summary>
        private DelegateCommand _OkBtnCommand;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="view">Window</param>
        /// <param name="media">Media</param>
        public A1DetailViewViewModel(A1DetailView view, Media media)
        {
            using (dev.LogMethod(log))
            {
                // Both fields must be set before SettingInitValue, which dereferences each of
                // them. The window's controls already exist at this point because A1DetailView
                // calls InitializeComponent before it creates this view model.
                _media = media;
                _ownerWindow = view;
                //Initial display.
                SettingInitValue();
            }
        }

        /// <summary>
        /// Initialize display.
        /// </summary>
        private void SettingInitValue()
        {
            // Pushes the stored values into the sliders once, when the window opens. Later edits
            // stay only in the controls until ApplySettingValue copies them back.
            _ownerWindow.ucTwoTrayLCTUpdraftFanLevel.Value = _media.GetItem(105).Value;
            _ownerWindow.ucTwoTrayLCTSideFanLevel.Value = _media.GetItem(107).Value;
            _ownerWindow.ucTwoLCTVacuumFanLevel.Value = _media.GetItem(108).Value;
        }

        /// <summary>
        /// Reflect setting.
        /// </summary>
        private void ApplySettingValue()
        {
            // Mirror of SettingInitValue, using the same three items and the same controls. It is
            // called only from the OK handler, so a dialog closed any other way never reaches
            // here.
            _media.GetItem(105).Value = _ownerWindow.ucTwoTrayLCTUpdraftFanLevel.Value;
            _media.GetItem(107).Value = _ownerWindow.ucTwoTrayLCTSideFanLevel.Value;
            _media.GetItem(108).Value = _ownerWindow.ucTwoLCTVacuumFanLevel.Value;
        }

        #region Binding of View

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

        #region Vacuum fan.

        /// <summary>
        /// FAN Vacuum B.
        /// </summary>
        public string TwoTrayLCTSideFanLevelBLabel
        {
            get
            {
                // Builds on the plain label: "B: " followed by the localized side-fan text and its
                // " [107]" suffix.
                return string.Format("B: {0}", TwoTrayLCTSideFanLevelLabel);
            }
        }
        /// <summary>
        /// FAN Vacuum A.
        /// </summary>
        public string TwoTrayLCTUpdraftFanLevelALabel
        {
            get
            {
                return string.Format("A: {0}", TwoTrayLCTUpdraftFanLevelLabel);
            }
        }
        /// <summary>
        /// FAN Vacuum C.
        /// </summary>
        public string TwoLCTVacuumFanLevelCLabel
        {
            get
            {
                return string.Format("C: {0}", TwoLCTVacuumFanLevelLabel);
            }
        }

        /// <summary>
        /// Updraft.
        /// </summary>
        public string TwoTrayLCTUpdraftFanLevelLabel
        {
            get
            {
                // Localized text followed by the item number in brackets, for example the updraft
                // text plus " [105]". The number is hard-coded here and must match the item that
                // the getters below read.
                return String.Format("{0} [{1}]", Resources.PaperFeedOutputUpdraftFanLevel, 105);
            }
        }
        /// <summary> Slider maximum value. </summary>
        public double TwoTrayLCTUpdraftFanLevelMax
        {
            get
            {
                // Read from the media item on every get rather than cached, so the slider range
                // follows whatever the item reports when the binding reads it.
                return _media.GetItem(105).Max;
            }
        }
        /// <summary> Slider minimum value. </summary>
        public double TwoTrayLCTUpdraftFanLevelMin
        {
            get
            {
                return _media.GetItem(105).Min;
            }
        }
        /// <summary> Decimal places. </summary>
        public int TwoTrayLCTUpdraftFanLevelRound
        {
            get
            {
                return _media.GetItem(105).Round;
            }
        }
        /// <summary> Slider step. </summary>
        public double TwoTrayLCTUpdraftFanLevelStep
        {
            get
            {
                return _media.GetItem(105).Step;
            }
        }
        /// <summary> Unit of measurement. </summary>
        public string TwoTrayLCTUpdraftFanLevelUnit
        {
            get
            {
                return _media.GetItem(105).Unit;
            }
        }

        /// <summary>
        /// Side.
        /// </summary>
        public string TwoTrayLCTSideFanLevelLabel
        {
            get
            {
                return String.Format("{0} [{1}]", Resources.PaperFeedOutputSideFanLevel, 107);
            }
        }
        /// <summary> Slider maximum value. </summary>
        public double TwoTrayLCTSideFanLevelMax
        {
            get
            {
                return _media.GetItem(107).Max;
            }
        }
        /// <summary> Slider minimum value. </summary>
        public double TwoTrayLCTSideFanLevelMin
        {
            get
            {
                return _media.GetItem(107).Min;
            }
        }
        /// <summary> Decimal places. </summary>
        public int TwoTrayLCTSideFanLevelRound
        {
            get
            {
                return _media.GetItem(107).Round;
            }
        }
        /// <summary> Slider step. </summary>
        public double TwoTrayLCTSideFanLevelStep
        {
            get
            {
                return _media.GetItem(107).Step;
            }
        }
        /// <summary> Unit of measurement. </summary>
        public string TwoTrayLCTSideFanLevelUnit
        {
            get
            {
                return _media.GetItem(107).Unit;
            }
        }

        /// <summary>
        /// Vacuum.
        /// </summary>
        public string TwoLCTVacuumFanLevelLabel
        {
            get
            {
                return String.Format("{0} [{1}]", Resources.PaperFeedOutputVaccumFanLevel, 108);
            }
        }
        /// <summary> Slider maximum value. </summary>
        public double TwoLCTVacuumFanLevelMax
        {
            get
            {
                return _media.GetItem(108).Max;
            }
        }
        /// <summary> Slider minimum value. </summary>
        public double TwoLCTVacuumFanLevelMin
        {
            get
            {
                return _media.GetItem(108).Min;
            }
        }
        /// <summary> Decimal places. </summary>
        public int TwoLCTVacuumFanLevelRound
        {
            get
            {
                return _media.GetItem(108).Round;
            }
        }
        /// <summary> Slider step. </summary>
        public double TwoLCTVacuumFanLevelStep
        {
            get
            {
                return _media.GetItem(108).Step;
            }
        }
        /// <summary> Unit of measurement. </summary>
        public string TwoLCTVacuumFanLevelUnit
        {
            get
            {
                return _media.GetItem(108).Unit;
            }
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
                // Lazy creation keeps a single command instance across repeated binding reads.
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
            // Values are written back before DialogResult is set. Setting DialogResult on a window
            // opened with ShowDialog closes it and returns control to A1DetailView.ShowDialog,
            // which then reports true.
            ApplySettingValue();
            _ownerWindow.DialogResult = true;
        }
        #endregion

        #endregion
    }
}
