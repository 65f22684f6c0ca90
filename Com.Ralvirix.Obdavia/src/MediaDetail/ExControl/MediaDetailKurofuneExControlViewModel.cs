/*
 * Backs the extended-control detail page for a KurofuneMedia, exposing the media's description,
 * edge and side sensitivity, calibration type and print registration offsets as bindable
 * properties. Edits are written back to the media through SetPropertyAndNotify. Registration
 * offsets are stored on the media in millimetres and pass through two private helpers, one
 * converting them for display and one converting them back for storage, on every read and write.
 * The constructor fetches the machine settings once to build the calibration choices, and watches
 * the media's print control so that toggling two-sided printing reconfigures the side-sensitivity
 * controls. ApplyChanged reconciles the simple and advanced registration fields, and
 * SeachDetailInfo matches search text against the page's resource labels.
 */
namespace Com.Ralvirix.Obdavia.MediaDetail.ExControl
{
    using Com.Ralvirix.Obdavia.Lang.Properties;
    using Com.Ralvirix.Obdavia.Model.Enums;
    using Com.Ralvirix.Obdavia.Model.Machine;
    using Com.Ralvirix.Obdavia.Model.Media;
    using Com.Ralvirix.Obdavia.Model.Setting;
    using Com.Ralvirix.Obdavia.Service.Repositories.Machines;
    using Com.Ralvirix.Obdavia.Utility;
    using Com.Ralvirix.Obdavia.ViewModel;
    using log4net;
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Linq;
    using System.Reflection;
    using System.Windows;
    using System.Windows.Controls;

    public class MediaDetailKurofuneExControlViewModel : ViewModelBase, IDetailViewModel
    {
        /// <summary>
        /// One logger for the class, named after the declaring type. The Calibration getter uses it
        /// to record a media that has no calibration type.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private KurofuneMedia _media;

        /// <summary>
        /// Settings of the machine the media belongs to, looked up by the media's MachineGuid. When
        /// this is null, CreateView lists only the media's own calibration.
        /// </summary>
        private MachineSetting _machineSetting = null;

        private MediaDetailKurofuneExControlPage _page;

        /// <summary>
        /// Built on first use by CreateSearchDictionary and then reused for the life of the view
        /// model.
        /// </summary>
        private List<string> SearchDictionary;

        private Visibility twoSideDuplexAllowed;

        /// <summary>
        /// Starts at Visibility.Visible, the enum's default value, while the detail counterpart
        /// starts Collapsed. The overview therefore shows until ShowAdvanced is first read.
        /// </summary>
        private Visibility showPrintRegistrationOverviewInfo;

        private Visibility _showPrintRegistrationDetailInfo = Visibility.Collapsed;

        private ObservableCollection<CalibrationObject> calibrationList;

        /// <summary>
        /// Mirrors the two-sided printing flag; EnableSideSensitive combines it with Enable.
        /// </summary>
        private bool _enableSizeSensitive;

        /// <summary>
        /// False until EditData is called. It gates the side-sensitivity control through
        /// EnableSideSensitive.
        /// </summary>
        private bool enable;

        private IMachineRepository _machineRepository;

        /// <summary>
        /// Registration limits for each unit. Six inches times 25.4 is 152.4 mm, so both units
        /// allow the same physical range.
        /// </summary>
        private const double mmRegisMax = 152.4;

        private const double mmRegisMin = -152.4;

        private const double incRegisMax = 6;

        private const double incRegisMin = -6;

        /// <summary>
        /// Spin step for each unit, matching the decimal places returned by Round: 0.01 with 2
        /// places for inches, 0.1 with 1 place for millimetres.
        /// </summary>
        private const double incStep = 0.01;

        private const double mmStep = 0.1;

        /// <summary>
        /// Order matters here. The machine setting is read through the lazily created repository
        /// using the media parameter before _media is assigned. CreateView then needs both _media
        /// and _machineSetting, and ConfigureSideSensitiveProperties reads the two-sided flag last.
        /// </summary>
        public MediaDetailKurofuneExControlViewModel(Page page, KurofuneMedia media, WizardType wizardType)
        {
            _machineSetting = this.MachineRepository.GetById(media.MachineGuid);
            _page = (MediaDetailKurofuneExControlPage)page;
            _media = media;
            // Keeps the side-sensitivity controls in step with the two-sided flag whenever the
            // media's print control raises a change.
            _media.PrintControl.PropertyChanged += PrintControl_PropertyChanged;
            CreateView();
            ConfigureSideSensitiveProperties();
        }

        /// <summary>
        /// One calibration choice. SettingValue is the name stored on the media and compared by the
        /// Calibration property; DisplayName is the text shown in the list.
        /// </summary>
        public class CalibrationObject
        {
            public string DisplayName { get; set; }

            public string SettingValue { get; set; }
        }

        /// <summary>
        /// A new collection is built on every read. Index 0 is No and 1 is Yes, matching the 0 and
        /// 1 that SideSensitive and EdgeSensitive expose.
        /// </summary>
        public ObservableCollection<string> SideSensitiveList
        {
            get
            {
                return new ObservableCollection<string> {
                    Resources.MediaDetailExControlAdvancedSensitiveNo,
                    Resources.MediaDetailExControlAdvancedSensitiveYes
                };
            }
        }

        public ObservableCollection<string> EdgeSensitiveList
        {
            get
            {
                return new ObservableCollection<string> {
                    Resources.MediaDetailExControlAdvancedSensitiveNo,
                    Resources.MediaDetailExControlAdvancedSensitiveYes
                };
            }
        }

        /// <summary>
        /// Changing the unit leaves the stored millimetre values untouched. Every property whose
        /// value depends on the unit is passed to RaisePropertyChanged: the step, the limits, the
        /// rounding and all fourteen registration offsets.
        /// </summary>
        public PaperSizeUnit UnitOption
        {
            get
            {
                return _media.PrintRegistrationUnit;
            }
            set
            {
                _media.PrintRegistrationUnit = value;
                RaisePropertyChanged("StepChange");
                RaisePropertyChanged("RegisMax");
                RaisePropertyChanged("RegisMin");
                RaisePropertyChanged("Round");
                RaisePropertyChanged("UnitOption", value);
                RaisePropertyChanged("FrontSideAcrossFeedDirection");
                RaisePropertyChanged("FrontSideFeedDirection");
                RaisePropertyChanged("BackSideAcrossFeedDirection");
                RaisePropertyChanged("BackSideFeedDirection");
                RaisePropertyChanged("OneSidedAcrossPaperFeed");
                RaisePropertyChanged("OneSidedPaperFeed");
                RaisePropertyChanged("LongEdgeFrontSideFeedAcross");
                RaisePropertyChanged("LongEdgeFrontSideFeed");
                RaisePropertyChanged("LongEdgeBackSideFeedAcross");
                RaisePropertyChanged("LongEdgeBindBackSideFeed");
                RaisePropertyChanged("ShortEdgeBackSideFeed");
                RaisePropertyChanged("ShortEdgeBackSideFeedAcross");
                RaisePropertyChanged("ShortEdgeFrontSideFeed");
                RaisePropertyChanged("ShortEdgeBindFrontSideFeedAcross");
            }
        }

        public Visibility TwoSideDuplexAllowed
        {
            get
            {
                return twoSideDuplexAllowed;
            }
            set
            {
                SetPropertyAndNotify(ref twoSideDuplexAllowed, value, "TwoSideDuplexAllowed");
            }
        }

        /// <summary>
        /// Reading this property also switches the two registration panels. In advanced mode the
        /// detail panel shows and the overview hides; otherwise the reverse. The panels change only
        /// when this getter runs.
        /// </summary>
        public bool ShowAdvanced
        {
            get
            {
                if (_media.PrintRegistrationAdvanced)
                {
                    ShowPrintRegistrationOverviewInfo = Visibility.Collapsed;
                    ShowPrintRegistrationDetailInfo = Visibility.Visible;
                }
                else
                {
                    ShowPrintRegistrationOverviewInfo = Visibility.Visible;
                    ShowPrintRegistrationDetailInfo = Visibility.Collapsed;
                }

                return _media.PrintRegistrationAdvanced;
            }

            set
            {
                SetPropertyAndNotify(_media, "PrintRegistrationAdvanced", value, "ShowAdvanced");
            }
        }

        public Visibility ShowPrintRegistrationDetailInfo
        {
            get
            {
                return _showPrintRegistrationDetailInfo;
            }
            set
            {
                SetPropertyAndNotify(ref _showPrintRegistrationDetailInfo, value, "ShowPrintRegistrationDetailInfo");
            }
        }

        public Visibility ShowPrintRegistrationOverviewInfo
        {
            get
            {
                return showPrintRegistrationOverviewInfo;
            }
            set
            {
                SetPropertyAndNotify(ref showPrintRegistrationOverviewInfo, value, "ShowPrintRegistrationOverviewInfo");
            }
        }

        /// <summary>
        /// Maps the media's stored calibration name to its list entry. An empty name logs a warning
        /// with the user registration name and yields null. A name missing from CalibrationList
        /// also yields null, but CreateView appends the media's current name so that this case does
        /// not arise at construction.
        /// </summary>
        public CalibrationObject Calibration
        {
            get
            {
                if (string.IsNullOrEmpty(_media.CalibrationType))
                {
                    log.Warn(string.Format("CalibrationType is empty [{0}]", _media.PrintControl.UserRegisName));
                    return null;
                }

                return this.CalibrationList.FirstOrDefault(x => x.SettingValue == _media.CalibrationType);
            }

            set
            {
                // Only the SettingValue name of the chosen entry is written to the media's
                // CalibrationType.
                SetPropertyAndNotify(_media, "CalibrationType", value.SettingValue, "Calibration");
            }
        }

        public ObservableCollection<CalibrationObject> CalibrationList
        {
            get
            {
                return calibrationList;
            }

            set
            {
                SetPropertyAndNotify(ref calibrationList, value, "CalibrationList");
            }
        }

        /// <summary>
        /// This and the next three properties are the offsets used in simple mode: front and back,
        /// across and along the feed. Each read converts the stored millimetres for display; each
        /// write limits and converts the value back before storing it.
        /// </summary>
        public double FrontSideAcrossFeedDirection
        {
            get
            {
                return MediaPrintRegistrationToDisplayValue(_media.FrontSideAcrossFeedDirection);
            }

            set
            {
                SetPropertyAndNotify(_media, "FrontSideAcrossFeedDirection", MediaPrintRegistrationToStoreValue(value), "FrontSideAcrossFeedDirection");
            }
        }

        public double FrontSideFeedDirection
        {
            get
            {
                return MediaPrintRegistrationToDisplayValue(_media.FrontSideFeedDirection);
            }

            set
            {
                SetPropertyAndNotify(_media, "FrontSideFeedDirection", MediaPrintRegistrationToStoreValue(value), "FrontSideFeedDirection");
            }
        }

        public double BackSideAcrossFeedDirection
        {
            get
            {
                return MediaPrintRegistrationToDisplayValue(_media.BackSideAcrossFeedDirection);
            }

            set
            {
                SetPropertyAndNotify(_media, "BackSideAcrossFeedDirection", MediaPrintRegistrationToStoreValue(value), "BackSideAcrossFeedDirection");
            }
        }

        public double BackSideFeedDirection
        {
            get
            {
                return MediaPrintRegistrationToDisplayValue(_media.BackSideFeedDirection);
            }

            set
            {
                SetPropertyAndNotify(_media, "BackSideFeedDirection", MediaPrintRegistrationToStoreValue(value), "BackSideFeedDirection");
            }
        }

        /// <summary>
        /// This and the next nine properties are the advanced offsets: one-sided (Simplex),
        /// long-edge (Duplex) and short-edge (Tumble). Each has an across-feed X and an along-feed
        /// Y value and is converted the same way as the simple offsets.
        /// </summary>
        public double OneSidedAcrossPaperFeed
        {
            get
            {
                return MediaPrintRegistrationToDisplayValue(_media.MediaPrintRegistrationSimplexX);
            }

            set
            {
                SetPropertyAndNotify(_media, "MediaPrintRegistrationSimplexX", MediaPrintRegistrationToStoreValue(value), "OneSidedAcrossPaperFeed");
            }
        }

        public double OneSidedPaperFeed
        {
            get
            {
                return MediaPrintRegistrationToDisplayValue(_media.MediaPrintRegistrationSimplexY);
            }

            set
            {
                SetPropertyAndNotify(_media, "MediaPrintRegistrationSimplexY", MediaPrintRegistrationToStoreValue(value), "OneSidedPaperFeed");
            }
        }

        public double LongEdgeFrontSideFeedAcross
        {
            get
            {
                return MediaPrintRegistrationToDisplayValue(_media.MediaPrintRegistrationDuplexFrontX);
            }

            set
            {
                SetPropertyAndNotify(_media, "MediaPrintRegistrationDuplexFrontX", MediaPrintRegistrationToStoreValue(value), "LongEdgeFrontSideFeedAcross");
            }
        }

        public double LongEdgeFrontSideFeed
        {
            get
            {
                return MediaPrintRegistrationToDisplayValue(_media.MediaPrintRegistrationDuplexFrontY);
            }

            set
            {
                SetPropertyAndNotify(_media, "MediaPrintRegistrationDuplexFrontY", MediaPrintRegistrationToStoreValue(value), "LongEdgeFrontSideFeed");
            }
        }

        public double LongEdgeBackSideFeedAcross
        {
            get
            {
                return MediaPrintRegistrationToDisplayValue(_media.MediaPrintRegistrationDuplexBackX);
            }

            set
            {
                SetPropertyAndNotify(_media, "MediaPrintRegistrationDuplexBackX", MediaPrintRegistrationToStoreValue(value), "LongEdgeBackSideFeedAcross");
            }
        }

        public double LongEdgeBindBackSideFeed
        {
            get
            {
                return MediaPrintRegistrationToDisplayValue(_media.MediaPrintRegistrationDuplexBackY);
            }

            set
            {
                SetPropertyAndNotify(_media, "MediaPrintRegistrationDuplexBackY", MediaPrintRegistrationToStoreValue(value), "LongEdgeBindBackSideFeed");
            }
        }

        public double ShortEdgeBindFrontSideFeedAcross
        {
            get
            {
                return MediaPrintRegistrationToDisplayValue(_media.MediaPrintRegistrationTumbleFrontX);
            }

            set
            {
                SetPropertyAndNotify(_media, "MediaPrintRegistrationTumbleFrontX", MediaPrintRegistrationToStoreValue(value), "ShortEdgeBindFrontSideFeedAcross");
            }
        }

        public double ShortEdgeFrontSideFeed
        {
            get
            {
                return MediaPrintRegistrationToDisplayValue(_media.MediaPrintRegistrationTumbleFrontY);
            }

            set
            {
                SetPropertyAndNotify(_media, "MediaPrintRegistrationTumbleFrontY", MediaPrintRegistrationToStoreValue(value), "ShortEdgeFrontSideFeed");
            }
        }

        public double ShortEdgeBackSideFeedAcross
        {
            get
            {
                return MediaPrintRegistrationToDisplayValue(_media.MediaPrintRegistrationTumbleBackX);
            }

            set
            {
                SetPropertyAndNotify(_media, "MediaPrintRegistrationTumbleBackX", MediaPrintRegistrationToStoreValue(value), "ShortEdgeBackSideFeedAcross");
            }
        }

        public double ShortEdgeBackSideFeed
        {
            get
            {
                return MediaPrintRegistrationToDisplayValue(_media.MediaPrintRegistrationTumbleBackY);
            }

            set
            {
                SetPropertyAndNotify(_media, "MediaPrintRegistrationTumbleBackY", MediaPrintRegistrationToStoreValue(value), "ShortEdgeBackSideFeed");
            }
        }

        public string Description
        {
            get
            {
                return _media.Description;
            }

            set
            {
                // Text longer than 64 characters is dropped without storing or notifying, so the
                // field keeps its previous value.
                if (value.Length <= 64)
                {
                    SetPropertyAndNotify(_media, "Description", value, "Description");
                }
            }
        }

        /// <summary>
        /// Exposed as an index into EdgeSensitiveList, so a true media flag reads as 1. On write,
        /// only 1 stores true; any other value, such as 2 or -1, stores false.
        /// </summary>
        public int EdgeSensitive
        {
            get
            {
                return _media.EdgeSensitive ? 1 : 0;
            }

            set
            {
                SetPropertyAndNotify(_media, "EdgeSensitive", value == 1, "EdgeSensitive");
            }
        }

        public int SideSensitive
        {
            get
            {
                return _media.SideSensitive ? 1 : 0;
            }

            set
            {
                SetPropertyAndNotify(_media, "SideSensitive", value == 1, "SideSensitive");
            }
        }

        /// <summary>
        /// True only when two-sided printing is on and editing has been enabled. For example, with
        /// two-sided printing on but EditData not yet called, this returns false.
        /// </summary>
        public bool EnableSideSensitive
        {
            get
            {
                return _enableSizeSensitive && Enable;
            }

            set
            {
                SetPropertyAndNotify(ref _enableSizeSensitive, value, "EnableSideSensitive");
            }
        }

        public bool Enable
        {
            get
            {
                return enable;
            }
            set
            {
                SetPropertyAndNotify(ref enable, value, "Enable");
                // EnableSideSensitive depends on Enable, so it is re-notified whenever Enable
                // changes.
                RaisePropertyChanged("EnableSideSensitive");
            }
        }

        /// <summary>
        /// On first read this is created from MachineRepository.GetInstance and cached. The
        /// constructor reads it, so a value assigned afterwards affects only later reads.
        /// </summary>
        public IMachineRepository MachineRepository
        {
            get
            {
                if (_machineRepository == null)
                    _machineRepository = Service.Repositories.Machines.MachineRepository.GetInstance();
                return _machineRepository;
            }
            set { _machineRepository = value; }
        }

        public double StepChange
        {
            get
            {
                if (_media.PrintRegistrationUnit == PaperSizeUnit.Millimeter)
                {
                    return mmStep;
                }

                return incStep;
            }
        }

        public int Round
        {
            get
            {
                if (_media.PrintRegistrationUnit == PaperSizeUnit.Millimeter)
                {
                    return 1;
                }

                return 2;
            }
        }

        /// <summary>
        /// Upper and lower limits for the current unit. Besides being exposed, they are passed to
        /// CommonUtils.AdjustValue when a registration value is stored.
        /// </summary>
        public double RegisMax
        {
            get
            {
                if (_media.PrintRegistrationUnit == PaperSizeUnit.Millimeter)
                {
                    return mmRegisMax;
                }

                return incRegisMax;
            }
        }

        public double RegisMin
        {
            get
            {
                if (_media.PrintRegistrationUnit == PaperSizeUnit.Millimeter)
                {
                    return mmRegisMin;
                }

                return incRegisMin;
            }
        }

        #region Two Sided

        /// <summary>
        /// Reacts only to TwoSidedPrinting changes and ignores every other print-control property.
        /// </summary>
        private void PrintControl_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName != "TwoSidedPrinting")
                return;

            ConfigureSideSensitiveProperties();
        }

        /// <summary>
        /// Turning two-sided printing off resets SideSensitive to false on the media, while turning
        /// it on leaves the stored value alone. In both cases the control's enabled state and the
        /// duplex section's visibility follow the flag.
        /// </summary>
        private void ConfigureSideSensitiveProperties()
        {
            if (_media == null)
                return;

            if (!_media.PrintControl.TwoSidedPrinting)
                SideSensitive = 0;

            EnableSideSensitive = _media.PrintControl.TwoSidedPrinting;
            TwoSideDuplexAllowed = _media.PrintControl.TwoSidedPrinting
                                       ? Visibility.Visible
                                       : Visibility.Collapsed;
        }

        #endregion
        /// <summary>
        /// Fills CalibrationList from the machine's calibrations, then appends the media's own
        /// calibration if it is missing, so the Calibration getter can select it. For example, if
        /// the machine offers two types and the media holds a third, the list ends with three
        /// entries. With no machine setting, the list holds only the media's type.
        /// </summary>
        private void CreateView()
        {
            // Assigned through the property so that the new list is notified. Entries added
            // afterwards go through the ObservableCollection's own change events.
            CalibrationList = new ObservableCollection<CalibrationObject>();
            if (_machineSetting != null && _machineSetting.Calibrations != null)
            {
                foreach (var calibration in CalibrationType.GetCalibrationTypeList(_machineSetting.Calibrations, _machineSetting.SwapKSpecialToners))
                {
                    CalibrationList.Add(new CalibrationObject { SettingValue = calibration.GetName(), DisplayName = calibration.GetDisplayName() });
                }
            }

            if (!CalibrationList.Any(x => x.SettingValue == _media.CalibrationType))
            {
                var ct = CalibrationType.GetCalibrationType(_media.CalibrationType);
                CalibrationList.Add(new CalibrationObject { SettingValue = ct.GetName(), DisplayName = ct.GetDisplayName() });
            }

        }

        /// <summary>
        /// Reconciles the simple and advanced registration views and always returns true.
        /// </summary>
        public bool ApplyChanged()
        {
            // In advanced mode the simple fields are updated only when the advanced values agree.
            // All three front across values must be equal, all three front feed values must be
            // equal, and the long-edge and short-edge back values must match pairwise. Otherwise
            // the simple fields keep their old values. Values are compared as displayed, after the
            // unit conversion.
            if (_media.PrintRegistrationAdvanced)
            {
                if (this.OneSidedAcrossPaperFeed == this.LongEdgeFrontSideFeedAcross &&
                    this.LongEdgeFrontSideFeedAcross == this.ShortEdgeBindFrontSideFeedAcross &&
                    this.OneSidedPaperFeed == this.LongEdgeFrontSideFeed &&
                    this.LongEdgeFrontSideFeed == this.ShortEdgeFrontSideFeed &&
                    this.LongEdgeBackSideFeedAcross == this.ShortEdgeBackSideFeedAcross &&
                    this.LongEdgeBindBackSideFeed == this.ShortEdgeBackSideFeed)
                {
                    this.FrontSideAcrossFeedDirection = this.OneSidedAcrossPaperFeed;
                    this.FrontSideFeedDirection = this.OneSidedPaperFeed;
                    this.BackSideAcrossFeedDirection = this.LongEdgeBackSideFeedAcross;
                    this.BackSideFeedDirection = this.ShortEdgeBackSideFeed;
                }
            }
            else
            {
                // In simple mode the four simple values are copied to all ten advanced fields. In
                // a chained assignment every target receives the right-most display value. Each
                // write goes back through MediaPrintRegistrationToStoreValue, so the value passes
                // through the current unit's limits and conversion again.
                this.OneSidedAcrossPaperFeed = this.LongEdgeFrontSideFeedAcross = this.ShortEdgeBindFrontSideFeedAcross = this.FrontSideAcrossFeedDirection;
                this.OneSidedPaperFeed = this.LongEdgeFrontSideFeed = this.ShortEdgeFrontSideFeed = this.FrontSideFeedDirection;
                this.LongEdgeBackSideFeedAcross = this.ShortEdgeBackSideFeedAcross = this.BackSideAcrossFeedDirection;
                this.ShortEdgeBackSideFeed = this.LongEdgeBindBackSideFeed = this.BackSideFeedDirection;
            }

            return true;
        }

        /// <summary>
        /// Editing stays off until this is called. Calling it also makes the side-sensitivity
        /// control editable when two-sided printing is on.
        /// </summary>
        public void EditData()
        {
            Enable = true;
        }

        public string GetTitle()
        {
            return Resources.MediaDetailExControlTitle;
        }

        #region 詳細情報照合

        ///<summary>
        ///照合辞書を作成
        ///</summary>
        private void CreateSearchDictionary()
        {
            // Each item label is prefixed with its section label. A search term can therefore
            // match a section label alone, an item label alone, or text that spans the two.
            this.SearchDictionary = new List<string>
            {
                //タイトル
                Resources.MediaDetailExControlTitle,
                //説明
                Resources.MediaDetailExControlDescription,
                //拡張機能
                Resources.MediaDetailExControlAdvanced,
                //エッジセンサー
                Resources.MediaDetailExControlAdvanced + Resources.MediaDetailExControlAdvancedEdgeSensitive,
                //サイズセンサー
                Resources.MediaDetailExControlAdvanced + Resources.MediaDetailExControlAdvancedSideSensitive,
                //キャリブレーション種別
                Resources.MediaDetailExControlAdvanced + Resources.MediaDetailExControlAdvancedCalibrationType,
                //両面印刷時印刷位置調整
                Resources.MediaDetailExControlPrintRegistration,
                //拡張機能 ／両面印刷時印刷位置調整
                Resources.MediaDetailExControlPrintRegistration + Resources.MediaDetailExControlAdvanced,
                //片面面付方向
                Resources.MediaDetailExControlPrintRegistration + Resources.MediaDetailExControlPrintRegistration1SideAcrossPaperFeed,
                //片面送り方向
                Resources.MediaDetailExControlPrintRegistration + Resources.MediaDetailExControlPrintRegistration1SidePaperFeed,
                //長辺表(第1面)面付方向
                Resources.MediaDetailExControlPrintRegistration + Resources.MediaDetailExControlPrintRegistrationLongEdgeFrontSideFeedAcross,
                //長辺表(第1面)送り方向
                Resources.MediaDetailExControlPrintRegistration + Resources.MediaDetailExControlPrintRegistrationLongEdgeFrontSideFeed,
                //長辺裏(第2面)面付方向
                Resources.MediaDetailExControlPrintRegistration + Resources.MediaDetailExControlPrintRegistrationLongDdgeBackSideFeedAcross,
                //長辺裏(第2面)送り方向
                Resources.MediaDetailExControlPrintRegistration + Resources.MediaDetailExControlPrintRegistrationLongEdgeBindBackSideFeed,
                //短辺表(第1面)面付方向
                Resources.MediaDetailExControlPrintRegistration + Resources.MediaDetailExControlPrintRegistrationShortEdgeBindFrontSideFeedAcross,
                //短辺表(第1面)送り方向
                Resources.MediaDetailExControlPrintRegistration + Resources.MediaDetailExControlPrintRegistratioShortEdgeFrontSideFeed,
                //短辺裏(第2面)面付方向
                Resources.MediaDetailExControlPrintRegistration + Resources.MediaDetailExControlPrintRegistrationShortEdgeBackSideFeedAcross,
                //短辺裏(第2面)送り方向
                Resources.MediaDetailExControlPrintRegistration + Resources.MediaDetailExControlPrintRegistrationShortEdgeBackSideFeed
            };
        }

        /// <summary>
        /// Matches by substring, ignoring case under the invariant culture, and returns true at the
        /// first entry that contains the text.
        /// </summary>
        public bool SeachDetailInfo(string category)
        {
            //詳細情報検索用の文字検索
            if (string.IsNullOrEmpty(category))
            {
                return false;
            }

            //詳細情報検索用の辞書が作成されていない場合
            if (this.SearchDictionary == null)
            {
                //詳細情報検索用の辞書を作成
                this.CreateSearchDictionary();
            }

            foreach (var s in this.SearchDictionary)
            {
                if (s.IndexOf(category, StringComparison.InvariantCultureIgnoreCase) > -1)
                {
                    return true;
                }
            }

            return false;
        }
        #endregion 詳細情報照合

        /// <summary>
        /// Makes no checks; the page's input is always accepted.
        /// </summary>
        public bool VerifyData()
        {
            return true;
        }

        /// <summary>
        /// Refreshes only the duplex section's visibility. EnableSideSensitive and SideSensitive
        /// are left as they are.
        /// </summary>
        public void RefreshControls()
        {
            TwoSideDuplexAllowed = _media.PrintControl.TwoSidedPrinting ? Visibility.Visible : Visibility.Collapsed;
        }

        public string GetHelpFileName()
        {
            return "dtl_excontrol1.html";
        }

        //to mm or inch
        private double MediaPrintRegistrationToDisplayValue(double value)
        {
            // Millimetres are shown rounded to one decimal place. For inches, the stored
            // millimetres are converted with no rounding applied in this method.
            if (_media.PrintRegistrationUnit == PaperSizeUnit.Millimeter)
            {
                return MathUtils.Round(value, 1);
            }
            else
            {
                return MathUtils.ToInchFromMm(value);
            }
        }

        //to mm
        private double MediaPrintRegistrationToStoreValue(double value)
        {
            // The value is passed to CommonUtils.AdjustValue with the current unit's RegisMin and
            // RegisMax, still in the unit the user entered and before any conversion to
            // millimetres.
            value = CommonUtils.AdjustValue(value, RegisMin, RegisMax);
            if (_media.PrintRegistrationUnit == PaperSizeUnit.Millimeter)
            {
                return MathUtils.Round(value, 1);
            }
            else
            {
                return MathUtils.ToMmFromInch(value);
            }
        }

        public void Dispose()
        {

        }
    }

}
