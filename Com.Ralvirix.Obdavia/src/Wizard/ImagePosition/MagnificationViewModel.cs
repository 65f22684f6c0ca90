/*
 * Backs a wizard page where the user enters distances measured on a printed chart: a media length
 * L and points A to H. It turns them into eight image-position and magnification engine items of a
 * CustomMedia. The measured values live in private fields. While DifferentialMode is on they are
 * held as offsets from the points in the MeasurePointSetting, and toggling the mode rewrites them
 * by adding or subtracting those points. Any user edit sets ValueChanged, which blocks test-chart
 * printing, automatic adjustment and VerifyData until OnCalculationCommand derives the engine
 * values through MagnificationCalculation and clears the flag. The engine-backed properties read
 * and write the media's items by Id, and propertiesMap routes each item's PropertyChanged back to
 * the matching view property. When the constructor gets no media, SettingMachineAndMedia must run
 * before any engine-backed member is read.
 */
using System;
using System.Collections.Generic;
using Com.Ralvirix.Obdavia.Model.Media;
using Com.Ralvirix.Obdavia.Machine;
using Com.Ralvirix.Obdavia.Service.Machine;
using Com.Ralvirix.Obdavia.Model.ModelInfo;
using Com.Ralvirix.Obdavia.ViewModel;
using Com.Ralvirix.Obdavia.Utility;
using System.Windows.Controls;
using System.Reflection;
using Com.Ralvirix.Obdavia.Model.Engine;
using System.ComponentModel;
using System.Windows;
using Com.Ralvirix.Obdavia.Model.Setting;
using Com.Ralvirix.Obdavia.Model.Enums;
using Com.Ralvirix.Obdavia.Service;
using Com.Ralvirix.Obdavia.Model.Common;
using Com.Ralvirix.Obdavia.Logic;
using Com.Ralvirix.Obdavia.Lang;

namespace Com.Ralvirix.Obdavia.Wizard.ImagePosition
{
    class MagnificationViewModel : ViewModelBase, IWizardViewModel
    {
        /// <summary>
        /// One logger for the class. The measurement setters log the incoming value before it is
        /// clamped. The engine-item setters log the value after clamping, rounding and step
        /// snapping.
        /// </summary>
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Starts true, so the measurement fields begin as offsets from the measure points and
        /// MediaLengthMin starts at -2000.
        /// </summary>
        private bool _DifferentialMode = true;
        private WizardType _wizardType;
        private IMachineService _machineService;
        private IModelInfo _modelInfo;
        private DelegateCommand _printTestChartBtnCommand;
        private CustomMedia _media;
        private MachineSetting _machineSetting;
        private MeasurePointSetting _measureSetting;
        private Page _page;
        /// <summary>
        /// Handed to the test-chart dialog and to the automatic adjustment view model. It is
        /// replaced only by the constructor and SettingTrayNumber.
        /// </summary>
        private string _trayNumber;
        /// <summary>
        /// These eight measurement fields (and _MediaLengthL below) are never written to the media.
        /// They are read only by OnCalculationCommand and rewritten by the DifferentialMode setter.
        /// Their form, offset or absolute, follows _DifferentialMode.
        /// </summary>
        private double _MagnificationH;
        private double _MagnificationG;
        private double _MagnificationF;
        private double _MagnificationE;
        private double _MagnificationD;
        private double _MagnificationC;
        private double _MagnificationB;
        private double _MagnificationA;
        private double _MediaLengthL;
        /// <summary>
        /// True only while the DifferentialMode setter converts the measurement fields. The setters
        /// then skip marking ValueChanged, because a unit conversion is not a new measurement.
        /// </summary>
        private bool requestByDiffMode = false;
        /// <summary>
        /// Set by any user edit of a measurement and cleared only by a successful
        /// OnCalculationCommand. While it is true, PrintTestChart, AutoImagePositionAdjustment and
        /// VerifyData stop with a warning.
        /// </summary>
        private bool _ValueChanged = false;
        private bool _printTestChartIsEnable;
        private PrintSideInfo _printSideInfo;
        private DelegateCommand _CalculationCommand;
        /// <summary>
        /// Static, so one dialog service is shared by every instance. Assigning DialogService on
        /// any instance replaces it for all of them.
        /// </summary>
        private static IDialogService _dialogService;
        private DelegateCommand _MeasurePointSettingCommand;
        private DelegateCommand _autoImagePositionAdjustmentBtnCommand;
        private DelegateCommand _ImagePositionDetailCommand;
        /// <summary>
        /// Maps an engine item Id to the name of the view property that exposes it.
        /// EngineItem_PropertyChanged uses it to translate item changes into property
        /// notifications.
        /// </summary>
        private Dictionary<int, string> propertiesMap = new Dictionary<int, string>();

        /// <summary>
        /// Binds to the media's print control and engine items at once. Without a media (a new
        /// media before its machine is chosen) the page stays empty until SettingMachineAndMedia.
        /// </summary>
        public MagnificationViewModel(Page page,CustomMedia customeMedia, MachineSetting machineSetting, string trayNumber, MeasurePointSetting measureSetting, WizardType wizardType)
        {
            using (log.LogMethod())
            {
                _trayNumber = trayNumber;
                _wizardType = wizardType;

                _media = customeMedia;
                _machineSetting = machineSetting;
                _measureSetting = measureSetting;
                _page = page;

                // Built before the null check, so PrintSideInfo always exists. With no media it
                // starts in single-sided form.
                _printSideInfo = new PrintSideInfo(_media != null && _media.PrintControl.TwoSidedPrinting);
                // With no media the constructor stops here. _machineService and _modelInfo stay
                // null, no handlers are attached and every Id property stays 0. Engine-backed
                // members and the enable flags need SettingMachineAndMedia to run first.
                if (_media == null)
                {
                    return;
                }
                _machineService = new MachineServiceFactory().Create(_machineSetting);
                // _modelInfo must exist before RegisterEngineChangedItem, because
                // EngineItemNoSetting passes it on to select the items.
                _modelInfo = new Com.Ralvirix.Obdavia.Model.ModelInfo.ModelInfoFactory().Create(_machineSetting.Machine,_machineSetting.MachineModel,_machineSetting.ModelName);

                registerPropertiesChangedEvent();
                RegisterEngineChangedItem();
            }
        }

        private void registerPropertiesChangedEvent()
        {
            // Removing before adding leaves exactly one subscription, even if this runs again for
            // the same print control. A new delegate for the same method and target compares
            // equal, so -= removes the earlier one.
            _media.PrintControl.PropertyChanged -= new PropertyChangedEventHandler(printControl_PropertyChanged);
            _media.PrintControl.PropertyChanged += new PropertyChangedEventHandler(printControl_PropertyChanged);
        }

        /// <summary>
        /// Reacts only to TwoSidedPrinting. It rebuilds the print-side choices so that the side
        /// list matches single- or double-sided printing. All other print-control changes are
        /// ignored here.
        /// </summary>
        private void printControl_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "TwoSidedPrinting")
            {
                _printSideInfo.InitializePrintSideComboboxSource(_media.PrintControl.TwoSidedPrinting);
            }
        }

        /// <summary>
        /// Rebuilds propertiesMap and then subscribes to PropertyChanged of each mapped item. The
        /// -=/+= pair keeps one handler per item if this runs again for the same media. The loop
        /// relies on _media.GetItem returning an object for every Id in the map.
        /// </summary>
        private void RegisterEngineChangedItem()
        {
            //プロパティ情報Mapを作成する
            EngineItemNoSetting();
            //エンジン設定変更の項目情報を取得
            foreach (var EngineItemNo in propertiesMap.Keys)
            {
                ModelBase enginePropertyChangeItem = _media.GetItem(EngineItemNo);
                enginePropertyChangeItem.PropertyChanged -= new PropertyChangedEventHandler(EngineItem_PropertyChanged);
                enginePropertyChangeItem.PropertyChanged += new PropertyChangedEventHandler(EngineItem_PropertyChanged);
            }
        }

        /// <summary>
        /// Asks MagnificationViewEngineItem which eight engine items apply to this model, machine
        /// and media. It copies their Ids and display names into the public properties, and every
        /// engine-backed getter and setter looks up its item through these Ids.
        /// </summary>
        private void EngineItemNoSetting()
        {
            var engineItemNoSetting = new MagnificationViewEngineItem(_modelInfo, _machineSetting, _media);
            ImagePositionAcrossFeedSide1Id = engineItemNoSetting.ImagePositionAcrossFeedSide1.Id;
            ImagePositionAcrossFeedSide2Id = engineItemNoSetting.ImagePositionAcrossFeedSide2.Id;
            ImagePositionWithFeedSide1Id = engineItemNoSetting.ImagePositionWithFeedSide1.Id;
            ImagePositionWithFeedSide2Id = engineItemNoSetting.ImagePositionWithFeedSide2.Id;
            MagnificationAcrossFeedSide1Id = engineItemNoSetting.MagnificationAcrossFeedSide1.Id;
            MagnificationAcrossFeedSide2Id = engineItemNoSetting.MagnificationAcrossFeedSide2.Id;
            MagnificationWithFeedSide1Id = engineItemNoSetting.MagnificationWithFeedSide1.Id;
            MagnificationWithFeedSide2Id = engineItemNoSetting.MagnificationWithFeedSide2.Id;

            //エンジン設定変更の項目名を取得:
            ImagePositionAcrossFeedSide1Name = engineItemNoSetting.ImagePositionAcrossFeedSide1.DisplayName;
            ImagePositionAcrossFeedSide2Name = engineItemNoSetting.ImagePositionAcrossFeedSide2.DisplayName;
            ImagePositionWithFeedSide1Name = engineItemNoSetting.ImagePositionWithFeedSide1.DisplayName;
            ImagePositionWithFeedSide2Name = engineItemNoSetting.ImagePositionWithFeedSide2.DisplayName;
            MagnificationAcrossFeedSide1Name = engineItemNoSetting.MagnificationAcrossFeedSide1.DisplayName;
            MagnificationAcrossFeedSide2Name = engineItemNoSetting.MagnificationAcrossFeedSide2.DisplayName;
            MagnificationWithFeedSide1Name = engineItemNoSetting.MagnificationWithFeedSide1.DisplayName;
            MagnificationWithFeedSide2Name = engineItemNoSetting.MagnificationWithFeedSide2.DisplayName;

            //プロパティ名と設定IDと関係情報を取得
            propertiesMap.Clear();
            propertiesMap.Add(ImagePositionAcrossFeedSide1Id, "ImagePositionAcrossFeedSide1");
            propertiesMap.Add(ImagePositionAcrossFeedSide2Id, "ImagePositionAcrossFeedSide2");
            propertiesMap.Add(ImagePositionWithFeedSide1Id, "ImagePositionWithFeedSide1");
            propertiesMap.Add(ImagePositionWithFeedSide2Id, "ImagePositionWithFeedSide2");
            propertiesMap.Add(MagnificationAcrossFeedSide1Id, "MagnificationAcrossFeedSide1");
            propertiesMap.Add(MagnificationAcrossFeedSide2Id, "MagnificationAcrossFeedSide2");
            propertiesMap.Add(MagnificationWithFeedSide1Id, "MagnificationWithFeedSide1");
            propertiesMap.Add(MagnificationWithFeedSide2Id, "MagnificationWithFeedSide2");
        }

        /// <summary>
        /// Any property change on a subscribed item first raises ParameterChangedEvent. Only when
        /// the sender is an EngineItem whose Id is in propertiesMap is the matching view property
        /// raised. For example, a change on the item with MagnificationWithFeedSide1Id raises
        /// "MagnificationWithFeedSide1" so bound controls re-read the item value.
        /// </summary>
        private void EngineItem_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // パラメータがChangedされた時、このイベントがトリガされます。
            if (ParameterChangedEvent != null)
            {
                ParameterChangedEvent();
            }
            EngineItem item = sender as EngineItem;
            if (item != null && propertiesMap.ContainsKey(item.Id))
            {
                RaisePropertyChanged(propertiesMap[item.Id]);
            }
        }

        // ウィザードパラメータ引用者の要求で、ウィザードパラメータが変更された事を通知します。
        public event NotifyParameterChangeDelegate ParameterChangedEvent;

        // ウィザード位置調整パラメータを自動調整し、
        // ウィザードパラメータの要求で、要求側に、自動位置調整が実施された事を通知します。
        public event NotifyApplyChangedToMediaDelegate NotifyApplyChangedToMedia;

        /// <summary>
        /// Switches the measurement fields between offsets from the measure points and absolute
        /// readings. Each of the nine values is converted in place, so the numbers the user sees
        /// change but the measurement they describe does not.
        /// </summary>
        public bool DifferentialMode
        {
            get
            {
                return _DifferentialMode;
            }

            set
            {
                if (_DifferentialMode != value)
                {
                    // The mode is stored before the values are converted. The setters clamp with
                    // MediaLengthMin, which reads DifferentialMode, so each converted value is
                    // checked against the range of the new mode (0 to 2000 in absolute mode, -2000
                    // to 2000 in differential mode).
                    SetPropertyAndNotify(ref _DifferentialMode, value, "DifferentialMode");
                    // Raised for the whole conversion so the nine setters below do not set
                    // ValueChanged. They still raise ParameterChangedEvent and log.
                    requestByDiffMode = true;

                    if (_DifferentialMode)
                    {
                        // Absolute to offset: for example, with MeasurePointL 300 and MediaLengthL
                        // 301.5, the new value is 1.5. A reading of 250 would become -50, which
                        // stays inside the -2000 floor.
                        MediaLengthL = RemoveConversionError(MediaLengthL - _measureSetting.MeasurePointL);
                        MagnificationA = RemoveConversionError(MagnificationA - _measureSetting.MeasurePointAE);
                        MagnificationB = RemoveConversionError(MagnificationB - _measureSetting.MeasurePointBF);
                        MagnificationC = RemoveConversionError(MagnificationC - _measureSetting.MeasurePointCG);
                        MagnificationD = RemoveConversionError(MagnificationD - _measureSetting.MeasurePointDH);
                        MagnificationE = RemoveConversionError(MagnificationE - _measureSetting.MeasurePointAE);
                        MagnificationF = RemoveConversionError(MagnificationF - _measureSetting.MeasurePointBF);
                        MagnificationG = RemoveConversionError(MagnificationG - _measureSetting.MeasurePointCG);
                        MagnificationH = RemoveConversionError(MagnificationH - _measureSetting.MeasurePointDH);
                    }
                    else
                    {
                        // Offset to absolute: with MeasurePointL 300 and an offset of 1.5 the
                        // field becomes 301.5. If offset plus point is below 0, the absolute-mode
                        // floor clamps it to 0.
                        MediaLengthL = RemoveConversionError(MediaLengthL + _measureSetting.MeasurePointL);
                        MagnificationA = RemoveConversionError(MagnificationA + _measureSetting.MeasurePointAE);
                        MagnificationB = RemoveConversionError(MagnificationB + _measureSetting.MeasurePointBF);
                        MagnificationC = RemoveConversionError(MagnificationC + _measureSetting.MeasurePointCG);
                        MagnificationD = RemoveConversionError(MagnificationD + _measureSetting.MeasurePointDH);
                        MagnificationE = RemoveConversionError(MagnificationE + _measureSetting.MeasurePointAE);
                        MagnificationF = RemoveConversionError(MagnificationF + _measureSetting.MeasurePointBF);
                        MagnificationG = RemoveConversionError(MagnificationG + _measureSetting.MeasurePointCG);
                        MagnificationH = RemoveConversionError(MagnificationH + _measureSetting.MeasurePointDH);
                    }
                    // Reset after all nine conversions, so later user edits mark ValueChanged
                    // again.
                    requestByDiffMode = false;
                }
            }
        }
        /// <summary>
        /// Read-only labels that show each measure point in parentheses: a point of 150 appears as
        /// "(150)". They are raised again after the measure-point dialog closes with OK.
        /// </summary>
        public string MeasurePointL
        {
            get
            {
                return String.Format("({0})", _measureSetting.MeasurePointL);
            }
        }
        public string MeasurePointAE
        {
            get
            {
                return String.Format("({0})", _measureSetting.MeasurePointAE);
            }
        }
        public string MeasurePointBF
        {
            get
            {
                return String.Format("({0})", _measureSetting.MeasurePointBF);
            }
        }
        public string MeasurePointCG
        {
            get
            {
                return String.Format("({0})", _measureSetting.MeasurePointCG);
            }
        }
        public string MeasurePointDH
        {
            get
            {
                return String.Format("({0})", _measureSetting.MeasurePointDH);
            }
        }

        /// <summary>
        /// Adding and subtracting measure points in binary doubles can leave tails such as
        /// 0.30000000000000004. Passing the result through MathUtils.Round with 3 digits, the same
        /// count as MagnificationRound, keeps the values comparable after repeated mode switches.
        /// </summary>
        private double RemoveConversionError(double value)
        {
            return MathUtils.Round(value, 3);
        }

        /// <summary>
        /// Bound so the view can react to pending, uncalculated measurements. See _ValueChanged for
        /// who sets and clears it.
        /// </summary>
        public bool ValueChanged
        {
            get { return _ValueChanged; }
            set { SetPropertyAndNotify(ref _ValueChanged, value, "ValueChanged"); }
        }
        #region ==========  Media Length  ==========
        /// <summary>
        /// The lower bound depends on the mode because offsets may be negative but absolute
        /// readings may not. It is -2000 in differential mode and 0 otherwise.
        /// </summary>
        public double MediaLengthMin
        {
            get
            {
                if (DifferentialMode)
                {
                    return -2000;
                }
                return 0;
            }
        }

        /// <summary>
        /// Fixed upper bound in both modes. It is applied to L and to every point A to H.
        /// </summary>
        public double MediaLengthMax
        {
            get { return 2000; }
        }

        /// <summary>
        /// Clamps into [MediaLengthMin, MediaLengthMax]. For example, -5 in absolute mode becomes
        /// 0, 2500 becomes 2000, and 12.3 passes unchanged. Despite the name, it also limits all
        /// eight point measurements.
        /// </summary>
        private double GetMediaLengthCorrectedValue(double value)
        {
            if (value < MediaLengthMin)
            {
                return MediaLengthMin;
            }
            else if (value > MediaLengthMax)
            {
                return MediaLengthMax;
            }
            return value;
        }

        /// <summary>
        /// Measured media length L, stored clamped and passed through MathUtils.Round with
        /// MagnificationRound digits. OnCalculationCommand uses it only to shift
        /// ImagePositionWithFeedSide2.
        /// </summary>
        public double MediaLengthL
        {
            get { return _MediaLengthL; }
            set
            {
                // Compares the incoming value with the stored value, which is already clamped.
                // Entering 2500 twice therefore runs the body both times, since 2500 never equals
                // the stored 2000.
                if (value != _MediaLengthL)
                {
                    SetPropertyAndNotify(ref _MediaLengthL, MathUtils.Round(GetMediaLengthCorrectedValue(value), MagnificationRound), "MediaLengthL");
                    // Only user edits mark ValueChanged. Conversions made by the DifferentialMode
                    // setter run with requestByDiffMode set.
                    if (!requestByDiffMode)
                    {
                        ValueChanged = true;
                    }
                    log.Info("MediaLengthL: " + value);
                    // Tells the wizard host that a parameter changed, whether the change came from
                    // the user or from a mode switch.
                    if (ParameterChangedEvent != null)
                    {
                        ParameterChangedEvent();
                    }
                }
            }
        }
        #endregion
        #region ==========  Magnification  ==========
        /// <summary>
        /// Digit count used for L and the points A to H. It matches RemoveConversionError's 3.
        /// </summary>
        public int MagnificationRound
        {
            get { return 3; }
        }
        /// <summary>
        /// Point A measurement. It is paired with E through MeasurePointAE, and in
        /// OnCalculationCommand it yields ImagePositionWithFeedSide1. Like every point, it uses the
        /// media-length range and the same clamp, round, flag, log and notify steps as
        /// MediaLengthL.
        /// </summary>
        public double MagnificationA
        {
            get { return _MagnificationA; }
            set
            {
                if (value != MagnificationA)
                {
                    SetPropertyAndNotify(ref _MagnificationA, MathUtils.Round(GetMediaLengthCorrectedValue(value), MagnificationRound), "MagnificationA");
                    if (!requestByDiffMode)
                    {
                        ValueChanged = true;
                    }
                    log.Info("MagnificationA: " + value);
                    if (ParameterChangedEvent != null)
                    {
                        ParameterChangedEvent();
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Point B measurement, paired with F through MeasurePointBF. It yields
        /// MagnificationWithFeedSide1 in OnCalculationCommand.
        /// </summary>
        public double MagnificationB
        {
            get { return _MagnificationB; }
            set
            {
                if (value != MagnificationB)
                {
                    SetPropertyAndNotify(ref _MagnificationB, MathUtils.Round(GetMediaLengthCorrectedValue(value), MagnificationRound), "MagnificationB");
                    if (!requestByDiffMode)
                    {
                        ValueChanged = true;
                    }
                    log.Info("MagnificationB: " + value);
                    if (ParameterChangedEvent != null)
                    {
                        ParameterChangedEvent();
                    }
                }
            }
        }
        /// <summary>
        /// Point C measurement, paired with G through MeasurePointCG. It yields
        /// ImagePositionAcrossFeedSide1 in OnCalculationCommand.
        /// </summary>
        public double MagnificationC
        {
            get { return _MagnificationC; }
            set
            {
                if (value != MagnificationC)
                {
                    SetPropertyAndNotify(ref _MagnificationC, MathUtils.Round(GetMediaLengthCorrectedValue(value), MagnificationRound), "MagnificationC");
                    if (!requestByDiffMode)
                    {
                        ValueChanged = true;
                    }
                    log.Info("MagnificationC: " + value);
                    if (ParameterChangedEvent != null)
                    {
                        ParameterChangedEvent();
                    }
                }
            }
        }
        /// <summary>
        /// Point D measurement, paired with H through MeasurePointDH. It yields
        /// MagnificationAcrossFeedSide1 in OnCalculationCommand.
        /// </summary>
        public double MagnificationD
        {
            get { return _MagnificationD; }
            set
            {
                if (value != MagnificationD)
                {
                    SetPropertyAndNotify(ref _MagnificationD, MathUtils.Round(GetMediaLengthCorrectedValue(value), MagnificationRound), "MagnificationD");
                    if (!requestByDiffMode)
                    {
                        ValueChanged = true;
                    }
                    log.Info("MagnificationD: " + value);
                    if (ParameterChangedEvent != null)
                    {
                        ParameterChangedEvent();
                    }
                }
            }
        }
        /// <summary>
        /// Point E measurement. It shares MeasurePointAE with A and yields
        /// ImagePositionWithFeedSide2, together with the media-length shift, in
        /// OnCalculationCommand.
        /// </summary>
        public double MagnificationE
        {
            get { return _MagnificationE; }
            set
            {
                if (value != MagnificationE)
                {
                    SetPropertyAndNotify(ref _MagnificationE, MathUtils.Round(GetMediaLengthCorrectedValue(value), MagnificationRound), "MagnificationE");
                    if (!requestByDiffMode)
                    {
                        ValueChanged = true;
                    }
                    log.Info("MagnificationE: " + value);
                    if (ParameterChangedEvent != null)
                    {
                        ParameterChangedEvent();
                    }
                }
            }
        }
        /// <summary>
        /// Point F measurement. It shares MeasurePointBF with B and yields
        /// MagnificationWithFeedSide2 in OnCalculationCommand.
        /// </summary>
        public double MagnificationF
        {
            get { return _MagnificationF; }
            set
            {
                if (value != MagnificationF)
                {
                    SetPropertyAndNotify(ref _MagnificationF, MathUtils.Round(GetMediaLengthCorrectedValue(value), MagnificationRound), "MagnificationF");
                    if (!requestByDiffMode)
                    {
                        ValueChanged = true;
                    }
                    log.Info("MagnificationF: " + value);
                    if (ParameterChangedEvent != null)
                    {
                        ParameterChangedEvent();
                    }
                }
            }
        }
        /// <summary>
        /// Point G measurement. It shares MeasurePointCG with C and yields
        /// ImagePositionAcrossFeedSide2 in OnCalculationCommand.
        /// </summary>
        public double MagnificationG
        {
            get { return _MagnificationG; }
            set
            {
                if (value != MagnificationG)
                {
                    SetPropertyAndNotify(ref _MagnificationG, MathUtils.Round(GetMediaLengthCorrectedValue(value), MagnificationRound), "MagnificationG");
                    if (!requestByDiffMode)
                    {
                        ValueChanged = true;
                    }
                    log.Info("MagnificationG: " + value);
                    if (ParameterChangedEvent != null)
                    {
                        ParameterChangedEvent();
                    }
                }
            }
        }
        /// <summary>
        /// Point H measurement. It shares MeasurePointDH with D and yields
        /// MagnificationAcrossFeedSide2 in OnCalculationCommand.
        /// </summary>
        public double MagnificationH
        {
            get { return _MagnificationH; }
            set
            {
                if (value != MagnificationH)
                {
                    SetPropertyAndNotify(ref _MagnificationH, MathUtils.Round(GetMediaLengthCorrectedValue(value), MagnificationRound), "MagnificationH");
                    if (!requestByDiffMode)
                    {
                        ValueChanged = true;
                    }
                    log.Info("MagnificationH: " + value);
                    if (ParameterChangedEvent != null)
                    {
                        ParameterChangedEvent();
                    }
                }
            }
        }

        #region ==========  ImagePosition  ==========
        /// <summary>
        /// Set only by EngineItemNoSetting. It is 0 until a media has been bound, and every member
        /// of this group looks up its item through it.
        /// </summary>
        public int ImagePositionAcrossFeedSide1Id { get; private set; }
        public string ImagePositionAcrossFeedSide1Name { get; private set; }
        /// <summary>
        /// Limits, rounding digits and step are read from the media item on every access rather
        /// than cached, so they follow whatever item the current media holds.
        /// </summary>
        public double ImagePositionAcrossFeedSide1Max
        {
            get
            {
                return _media.GetItem(ImagePositionAcrossFeedSide1Id).Max;
            }
        }
        public double ImagePositionAcrossFeedSide1Min
        {
            get
            {
                return _media.GetItem(ImagePositionAcrossFeedSide1Id).Min;
            }
        }
        public int ImagePositionAcrossFeedSide1Round
        {
            get
            {
                return _media.GetItem(ImagePositionAcrossFeedSide1Id).Round;
            }
        }
        public double ImagePositionAcrossFeedSide1Step
        {
            get
            {
                return _media.GetItem(ImagePositionAcrossFeedSide1Id).Step;
            }
        }
        /// <summary>
        /// Unlike the measurements, the value lives in the media's engine item; the getter reads it
        /// straight from there. The setter's pipeline is the same for all eight engine-backed
        /// properties.
        /// </summary>
        public double ImagePositionAcrossFeedSide1
        {
            get
            {
                return _media.GetItem(ImagePositionAcrossFeedSide1Id).Value;
            }
            set
            {
                // Equal values are skipped. Otherwise the item would be rewritten and the view
                // notified again.
                if (this.ImagePositionAcrossFeedSide1 != value)
                {
                    // First the value goes through CommonUtils.AdjustValue with the item's Min and
                    // Max, then through MathUtils.Round with the item's Round digits.
                    value = MathUtils.Round(CommonUtils.AdjustValue(value, ImagePositionAcrossFeedSide1Min, ImagePositionAcrossFeedSide1Max), ImagePositionAcrossFeedSide1Round);
                    // Then it is snapped to the nearest multiple of Step. For example, with Step
                    // 0.5, an input of 1.3 gives 1.3 / 0.5 = 2.6, which rounds to 3 and is stored
                    // as 1.5.
                    value = ImagePositionAcrossFeedSide1Step * MathUtils.Round((value / ImagePositionAcrossFeedSide1Step), 0);
                    // Writing the item's Value is what actually changes the media. If the item
                    // raises PropertyChanged, EngineItem_PropertyChanged also fires
                    // ParameterChangedEvent and raises this property's name.
                    _media.GetItem(ImagePositionAcrossFeedSide1Id).Value = value;
                    log.Info("ImagePositionAcrossFeedSide1: " + value);
                    RaisePropertyChanged("ImagePositionAcrossFeedSide1");
                }
            }
        }

        public int ImagePositionAcrossFeedSide2Id { get; private set; }
        public string ImagePositionAcrossFeedSide2Name { get; private set; }
        public double ImagePositionAcrossFeedSide2Max
        {
            get
            {
                return _media.GetItem(ImagePositionAcrossFeedSide2Id).Max;
            }
        }
        public double ImagePositionAcrossFeedSide2Min
        {
            get
            {
                return _media.GetItem(ImagePositionAcrossFeedSide2Id).Min;
            }
        }
        public int ImagePositionAcrossFeedSide2Round
        {
            get
            {
                return _media.GetItem(ImagePositionAcrossFeedSide2Id).Round;
            }
        }
        public double ImagePositionAcrossFeedSide2Step
        {
            get
            {
                return _media.GetItem(ImagePositionAcrossFeedSide2Id).Step;
            }
        }
        /// <summary>
        /// Across-feed image position for side 2. It is set by OnCalculationCommand from the G
        /// measurement and has the same clamp, round and step pipeline as side 1.
        /// </summary>
        public double ImagePositionAcrossFeedSide2
        {
            get
            {
                return _media.GetItem(ImagePositionAcrossFeedSide2Id).Value;
            }
            set
            {
                if (this.ImagePositionAcrossFeedSide2 != value)
                {
                    value = MathUtils.Round(CommonUtils.AdjustValue(value, ImagePositionAcrossFeedSide2Min, ImagePositionAcrossFeedSide2Max), ImagePositionAcrossFeedSide2Round);
                    value = ImagePositionAcrossFeedSide2Step * MathUtils.Round((value / ImagePositionAcrossFeedSide2Step), 0);
                    _media.GetItem(ImagePositionAcrossFeedSide2Id).Value = value;
                    log.Info("ImagePositionAcrossFeedSide2: " + value);
                    RaisePropertyChanged("ImagePositionAcrossFeedSide2");
                }
            }
        }

        public int ImagePositionWithFeedSide1Id { get; private set; }
        public string ImagePositionWithFeedSide1Name { get; private set; }
        public double ImagePositionWithFeedSide1Max
        {
            get
            {
                return _media.GetItem(ImagePositionWithFeedSide1Id).Max;
            }
        }
        public double ImagePositionWithFeedSide1Min
        {
            get
            {
                return _media.GetItem(ImagePositionWithFeedSide1Id).Min;
            }
        }
        public int ImagePositionWithFeedSide1Round
        {
            get
            {
                return _media.GetItem(ImagePositionWithFeedSide1Id).Round;
            }
        }
        public double ImagePositionWithFeedSide1Step
        {
            get
            {
                return _media.GetItem(ImagePositionWithFeedSide1Id).Step;
            }
        }
        /// <summary>
        /// With-feed image position for side 1. It is set by OnCalculationCommand from the A
        /// measurement.
        /// </summary>
        public double ImagePositionWithFeedSide1
        {
            get
            {
                return _media.GetItem(ImagePositionWithFeedSide1Id).Value;
            }
            set
            {
                if (this.ImagePositionWithFeedSide1 != value)
                {
                    value = MathUtils.Round(CommonUtils.AdjustValue(value, ImagePositionWithFeedSide1Min, ImagePositionWithFeedSide1Max), ImagePositionWithFeedSide1Round);
                    value = ImagePositionWithFeedSide1Step * MathUtils.Round((value / ImagePositionWithFeedSide1Step), 0);
                    _media.GetItem(ImagePositionWithFeedSide1Id).Value = value;
                    log.Info("ImagePositionWithFeedSide1: " + value);
                    RaisePropertyChanged("ImagePositionWithFeedSide1");
                }
            }
        }

        public int ImagePositionWithFeedSide2Id { get; private set; }
        public string ImagePositionWithFeedSide2Name { get; private set; }
        public double ImagePositionWithFeedSide2Max
        {
            get
            {
                return _media.GetItem(ImagePositionWithFeedSide2Id).Max;
            }
        }
        public double ImagePositionWithFeedSide2Min
        {
            get
            {
                return _media.GetItem(ImagePositionWithFeedSide2Id).Min;
            }
        }
        public int ImagePositionWithFeedSide2Round
        {
            get
            {
                return _media.GetItem(ImagePositionWithFeedSide2Id).Round;
            }
        }
        public double ImagePositionWithFeedSide2Step
        {
            get
            {
                return _media.GetItem(ImagePositionWithFeedSide2Id).Step;
            }
        }
        /// <summary>
        /// With-feed image position for side 2. It is set from the E measurement plus the
        /// media-length offset, so L only ever influences this one item.
        /// </summary>
        public double ImagePositionWithFeedSide2
        {
            get
            {
                return _media.GetItem(ImagePositionWithFeedSide2Id).Value;
            }
            set
            {
                if (this.ImagePositionWithFeedSide2 != value)
                {
                    value = MathUtils.Round(CommonUtils.AdjustValue(value, ImagePositionWithFeedSide2Min, ImagePositionWithFeedSide2Max), ImagePositionWithFeedSide2Round);
                    value = ImagePositionWithFeedSide2Step * MathUtils.Round((value / ImagePositionWithFeedSide2Step), 0);
                    _media.GetItem(ImagePositionWithFeedSide2Id).Value = value;
                    log.Info("ImagePositionWithFeedSide2" + value);
                    RaisePropertyChanged("ImagePositionWithFeedSide2");
                }
            }
        }
        #endregion
        #region ==========  Magnification  ==========
        public int MagnificationAcrossFeedSide1Id { get; private set; }
        public string MagnificationAcrossFeedSide1Name { get; private set; }
        public double MagnificationAcrossFeedSide1Max
        {
            get
            {
                return _media.GetItem(MagnificationAcrossFeedSide1Id).Max;
            }
        }

        public double MagnificationAcrossFeedSide1Min
        {
            get
            {
                return _media.GetItem(MagnificationAcrossFeedSide1Id).Min;
            }
        }
        public int MagnificationAcrossFeedSide1Round
        {
            get
            {
                return _media.GetItem(MagnificationAcrossFeedSide1Id).Round;
            }
        }
        public double MagnificationAcrossFeedSide1Step
        {
            get
            {
                return _media.GetItem(MagnificationAcrossFeedSide1Id).Step;
            }
        }
        /// <summary>
        /// Across-feed magnification for side 1. It is set by OnCalculationCommand from the D
        /// measurement through GetMagnificationAdj.
        /// </summary>
        public double MagnificationAcrossFeedSide1
        {
            get
            {
                return _media.GetItem(MagnificationAcrossFeedSide1Id).Value;
            }
            set
            {
                if (this.MagnificationAcrossFeedSide1 != value)
                {
                    value = MathUtils.Round(CommonUtils.AdjustValue(value, MagnificationAcrossFeedSide1Min, MagnificationAcrossFeedSide1Max), MagnificationAcrossFeedSide1Round);
                    value = MagnificationAcrossFeedSide1Step * MathUtils.Round((value / MagnificationAcrossFeedSide1Step), 0);
                    _media.GetItem(MagnificationAcrossFeedSide1Id).Value = value;
                    log.Info("MagnificationAcrossFeedSide1" + value);
                    RaisePropertyChanged("MagnificationAcrossFeedSide1");
                }
            }
        }

        public int MagnificationAcrossFeedSide2Id { get; private set; }
        public string MagnificationAcrossFeedSide2Name { get; private set; }
        public double MagnificationAcrossFeedSide2Max
        {
            get
            {
                return _media.GetItem(MagnificationAcrossFeedSide2Id).Max;
            }
        }
        public double MagnificationAcrossFeedSide2Min
        {
            get
            {
                return _media.GetItem(MagnificationAcrossFeedSide2Id).Min;
            }
        }
        public int MagnificationAcrossFeedSide2Round
        {
            get
            {
                return _media.GetItem(MagnificationAcrossFeedSide2Id).Round;
            }
        }
        public double MagnificationAcrossFeedSide2Step
        {
            get
            {
                return _media.GetItem(MagnificationAcrossFeedSide2Id).Step;
            }
        }
        /// <summary>
        /// Across-feed magnification for side 2, derived from the H measurement.
        /// </summary>
        public double MagnificationAcrossFeedSide2
        {
            get
            {
                return _media.GetItem(MagnificationAcrossFeedSide2Id).Value;
            }
            set
            {
                if (this.MagnificationAcrossFeedSide2 != value)
                {
                    value = MathUtils.Round(CommonUtils.AdjustValue(value, MagnificationAcrossFeedSide2Min, MagnificationAcrossFeedSide2Max), MagnificationAcrossFeedSide2Round);
                    value = MagnificationAcrossFeedSide2Step * MathUtils.Round((value / MagnificationAcrossFeedSide2Step), 0);
                    _media.GetItem(MagnificationAcrossFeedSide2Id).Value = value;
                    log.Info("MagnificationAcrossFeedSide2: " + value);
                    RaisePropertyChanged("MagnificationAcrossFeedSide2");
                }
            }
        }

        public int MagnificationWithFeedSide1Id { get; private set; }
        public string MagnificationWithFeedSide1Name { get; private set; }
        public double MagnificationWithFeedSide1Max
        {
            get
            {
                return _media.GetItem(MagnificationWithFeedSide1Id).Max;
            }
        }
        public double MagnificationWithFeedSide1Min
        {
            get
            {
                return _media.GetItem(MagnificationWithFeedSide1Id).Min;
            }
        }
        public int MagnificationWithFeedSide1Round
        {
            get
            {
                return _media.GetItem(MagnificationWithFeedSide1Id).Round;
            }
        }
        public double MagnificationWithFeedSide1Step
        {
            get
            {
                return _media.GetItem(MagnificationWithFeedSide1Id).Step;
            }
        }
        /// <summary>
        /// With-feed magnification for side 1, derived from the B measurement.
        /// </summary>
        public double MagnificationWithFeedSide1
        {
            get
            {
                return _media.GetItem(MagnificationWithFeedSide1Id).Value;
            }
            set
            {
                if (this.MagnificationWithFeedSide1 != value)
                {
                    value = MathUtils.Round(CommonUtils.AdjustValue(value, MagnificationWithFeedSide1Min, MagnificationWithFeedSide1Max), MagnificationWithFeedSide1Round);
                    value = MagnificationWithFeedSide1Step * MathUtils.Round((value / MagnificationWithFeedSide1Step), 0);
                    _media.GetItem(MagnificationWithFeedSide1Id).Value = value;
                    log.Info("MagnificationWithFeedSide1: " + value);
                    RaisePropertyChanged("MagnificationWithFeedSide1");
                }
            }
        }

        public int MagnificationWithFeedSide2Id { get; private set; }
        public string MagnificationWithFeedSide2Name { get; private set; }
        public double MagnificationWithFeedSide2Max
        {
            get
            {
                return _media.GetItem(MagnificationWithFeedSide2Id).Max;
            }
        }
        public double MagnificationWithFeedSide2Min
        {
            get
            {
                return _media.GetItem(MagnificationWithFeedSide2Id).Min;
            }
        }
        public int MagnificationWithFeedSide2Round
        {
            get
            {
                return _media.GetItem(MagnificationWithFeedSide2Id).Round;
            }
        }
        public double MagnificationWithFeedSide2Step
        {
            get
            {
                return _media.GetItem(MagnificationWithFeedSide2Id).Step;
            }
        }
        /// <summary>
        /// With-feed magnification for side 2, derived from the F measurement.
        /// </summary>
        public double MagnificationWithFeedSide2
        {
            get
            {
                return _media.GetItem(MagnificationWithFeedSide2Id).Value;
            }
            set
            {
                if (this.MagnificationWithFeedSide2 != value)
                {
                    value = MathUtils.Round(CommonUtils.AdjustValue(value, MagnificationWithFeedSide2Min, MagnificationWithFeedSide2Max), MagnificationWithFeedSide2Round);
                    value = MagnificationWithFeedSide2Step * MathUtils.Round((value / MagnificationWithFeedSide2Step), 0);
                    _media.GetItem(MagnificationWithFeedSide2Id).Value = value;
                    log.Info("MagnificationWithFeedSide2: " + value);
                    RaisePropertyChanged("MagnificationWithFeedSide2");
                }
            }
        }
        #endregion

        /// <summary>
        /// Also raises the two enable flags that are derived from this value, so their bindings
        /// re-read them.
        /// </summary>
        public bool PrintTestChartIsEnable
        {
            get { return _printTestChartIsEnable; }
            set
            {
                SetPropertyAndNotify(ref _printTestChartIsEnable, value, "PrintTestChartIsEnable");
                RaisePropertyChanged("AutoImageAdjustmentEnable");
                RaisePropertyChanged("ImagePositionDetailIsEnable");
            }
        }

        /// <summary>
        /// Needs both the page switch and the machine service's approval. It reads _machineService,
        /// so it needs a bound media.
        /// </summary>
        public bool AutoImageAdjustmentEnable
        {
            get
            {
                return _printTestChartIsEnable && _machineService.CanAdjustAutoImageRegistration();
            }
        }

        /// <summary>
        /// Depends only on the model info, not on the page switch.
        /// </summary>
        public bool AutoImageAdjustmentVisibility
        {
            get
            {
                return _modelInfo.IsAvailableAdjustAutoImageRegistration;
            }
        }

        /// <summary>
        /// Same condition as AutoImageAdjustmentEnable, so the detail button and the automatic
        /// button are enabled together.
        /// </summary>
        public bool ImagePositionDetailIsEnable
        {
            get
            {
                return _printTestChartIsEnable && _machineService.CanAdjustAutoImageRegistration();
            }
        }

        public bool ImagePositionDetailVisibility
        {
            get
            {
                return _modelInfo.IsAvailableAdjustAutoImageRegistration;
            }
        }

        /// <summary>
        /// Replacing the instance raises "PrintSideInfo". The TwoSidedPrinting handler changes the
        /// existing instance instead of replacing it.
        /// </summary>
        public PrintSideInfo PrintSideInfo
        {
            get { return _printSideInfo; }
            set
            {
                if (_printSideInfo != value)
                {
                    SetPropertyAndNotify(ref _printSideInfo, value, "PrintSideInfo");
                }
            }
        }

        /// <summary>
        /// Created once on first read, so every binding gets the same command instance. The other
        /// command properties below follow the same pattern.
        /// </summary>
        public DelegateCommand CalculationCommand
        {
            get
            {
                if (_CalculationCommand == null)
                {
                    _CalculationCommand = new DelegateCommand(OnCalculationCommand);
                }
                return _CalculationCommand;
            }
        }

        /// <summary>
        /// Created on first use if nothing was assigned. Because the backing field is static, an
        /// assignment made by one instance also affects all others.
        /// </summary>
        public IDialogService DialogService
        {
            get
            {
                if (_dialogService == null)
                {
                    _dialogService = new DialogService();
                }
                return _dialogService;
            }
            set
            {
                _dialogService = value;
            }
        }

        /// <summary>
        /// Asks for confirmation, brings all measurements to absolute form, derives the eight
        /// engine values, and applies them only if every one lies within its item's limits. Any
        /// exception shows the same failure message as the range check and is logged; in that case
        /// no engine item is changed by the range check path, but items assigned before a throw
        /// keep their new value.
        /// </summary>
        private void OnCalculationCommand(object obj)
        {
            if (!DialogService.ShowYesNoDialog("MSG_0135_ConfirmToCalculateAdjustment"))
            {
                return;
            }
            try
            {
                // In differential mode each offset gets its measure point added back, so the
                // calculation always sees absolute readings. In absolute mode the field is used as
                // is. The values are cast to float before the sum.
                float MagnificationC1 = DifferentialMode ? (float)MagnificationC + (float)_measureSetting.MeasurePointCG : (float)MagnificationC;
                float MagnificationC2 = DifferentialMode ? (float)MagnificationG + (float)_measureSetting.MeasurePointCG : (float)MagnificationG;
                float MagnificationA1 = DifferentialMode ? (float)MagnificationA + (float)_measureSetting.MeasurePointAE : (float)MagnificationA;
                float MediaLengthL1 = DifferentialMode ? (float)MediaLengthL + (float)_measureSetting.MeasurePointL : (float)MediaLengthL;
                float MagnificationD1 = DifferentialMode ? (float)MagnificationD + (float)_measureSetting.MeasurePointDH : (float)MagnificationD;
                float MagnificationD2 = DifferentialMode ? (float)MagnificationH + (float)_measureSetting.MeasurePointDH : (float)MagnificationH;
                float MagnificationB1 = DifferentialMode ? (float)MagnificationB + (float)_measureSetting.MeasurePointBF : (float)MagnificationB;
                float MagnificationB2 = DifferentialMode ? (float)MagnificationF + (float)_measureSetting.MeasurePointBF : (float)MagnificationF;
                float MagnificationA2 = DifferentialMode ? (float)MagnificationE + (float)_measureSetting.MeasurePointAE : (float)MagnificationE;
                // GetRegistAdj receives the absolute measurement and its measure point. C gives
                // across-feed side 1, G gives side 2, and A gives with-feed side 1.
                var _ImagePositionAcrossFeedSide1 = GetRegistAdj(MagnificationC1, _measureSetting.MeasurePointCG);
                var _ImagePositionAcrossFeedSide2 = GetRegistAdj(MagnificationC2, _measureSetting.MeasurePointCG);
                var _ImagePositionWithFeedSide1 = GetRegistAdj(MagnificationA1, _measureSetting.MeasurePointAE);
                // The measured length minus its measure point. In differential mode this comes
                // back to the offset the user typed, for example 1.5. In absolute mode, 301.5 with
                // a point of 300 also gives 1.5.
                double @mediaLength = MediaLengthL1 - _measureSetting.MeasurePointL;
                // The length offset is added to E's adjustment. Multiplying by 1000, casting to
                // int and dividing by 1000 truncates toward zero at 3 decimals: 1.23456 becomes
                // 1.234 and -1.23456 becomes -1.234.
                var _ImagePositionWithFeedSide2 = (int)((GetRegistAdj(MagnificationA2, _measureSetting.MeasurePointAE) + @mediaLength) * 1000) / 1000.0;
                // GetMagnificationAdj receives absolute readings. D and H give the across-feed
                // magnifications, and B and F the with-feed ones.
                var _MagnificationAcrossFeedSide1 = GetMagnificationAdj(MagnificationD1, _measureSetting.MeasurePointDH);
                var _MagnificationAcrossFeedSide2 = GetMagnificationAdj(MagnificationD2, _measureSetting.MeasurePointDH);
                var _MagnificationWithFeedSide1 = GetMagnificationAdj(MagnificationB1, _measureSetting.MeasurePointBF);
                var _MagnificationWithFeedSide2 = GetMagnificationAdj(MagnificationB2, _measureSetting.MeasurePointBF);
                // All-or-nothing check. If any of the eight results falls outside its item's Min
                // or Max, nothing is written and the measurements stay flagged as changed.
                if (_ImagePositionAcrossFeedSide1 < ImagePositionAcrossFeedSide1Min || _ImagePositionAcrossFeedSide1 > ImagePositionAcrossFeedSide1Max
                    || _ImagePositionAcrossFeedSide2 < ImagePositionAcrossFeedSide2Min || _ImagePositionAcrossFeedSide2 > ImagePositionAcrossFeedSide2Max
                    || _ImagePositionWithFeedSide1 < ImagePositionWithFeedSide1Min || _ImagePositionWithFeedSide1 > ImagePositionWithFeedSide1Max
                    || _ImagePositionWithFeedSide2 < ImagePositionWithFeedSide2Min || _ImagePositionWithFeedSide2 > ImagePositionWithFeedSide2Max
                    || _MagnificationAcrossFeedSide1 < MagnificationAcrossFeedSide1Min || _MagnificationAcrossFeedSide1 > MagnificationAcrossFeedSide1Max
                    || _MagnificationAcrossFeedSide2 < MagnificationAcrossFeedSide2Min || _MagnificationAcrossFeedSide2 > MagnificationAcrossFeedSide2Max
                    || _MagnificationWithFeedSide1 < MagnificationWithFeedSide1Min || _MagnificationWithFeedSide1 > MagnificationWithFeedSide1Max
                    || _MagnificationWithFeedSide2 < MagnificationWithFeedSide2Min || _MagnificationWithFeedSide2 > MagnificationWithFeedSide2Max)
                {
                    DialogService.ShowErrorDialog(SiteCode.EditMediaCatalog, "MSG_0139_FailedToCalculateAdjustment");
                    return;
                }
                // The results are assigned through the public setters, so each one is clamped,
                // rounded by the item's digits and snapped to its step again before it reaches the
                // media.
                ImagePositionAcrossFeedSide1 = _ImagePositionAcrossFeedSide1;
                ImagePositionAcrossFeedSide2 = _ImagePositionAcrossFeedSide2;
                ImagePositionWithFeedSide1 = _ImagePositionWithFeedSide1;
                ImagePositionWithFeedSide2 = _ImagePositionWithFeedSide2;
                MagnificationAcrossFeedSide1 = _MagnificationAcrossFeedSide1;
                MagnificationAcrossFeedSide2 = _MagnificationAcrossFeedSide2;
                MagnificationWithFeedSide1 = _MagnificationWithFeedSide1;
                MagnificationWithFeedSide2 = _MagnificationWithFeedSide2;
                // Cleared only after all eight assignments, which unblocks printing, automatic
                // adjustment and VerifyData.
                ValueChanged = false;
                DialogService.ShowInformationDialog("MSG_0136_DoneToCalculateAdjustment");
            }
            catch (Exception ex)
            {
                // Shows the same message as an out-of-range result, then logs the exception.
                DialogService.ShowErrorDialog(SiteCode.EditMediaCatalog,"MSG_0139_FailedToCalculateAdjustment");
                log.Error(ex);
            }
        }
        /// <summary>
        /// Forwards to MagnificationCalculation. It takes the absolute measured distance and the
        /// measure point it is compared against.
        /// </summary>
        private double GetRegistAdj(double measured, double ideal)
        {
            return MagnificationCalculation.GetRegistAdj(measured, ideal);
        }
        /// <summary>
        /// Forwards to MagnificationCalculation, with the same argument order as GetRegistAdj.
        /// </summary>
        private double GetMagnificationAdj(double measured, double ideal)
        {
            return MagnificationCalculation.GetMagnificationAdj(measured, ideal);
        }

        public DelegateCommand MeasurePointSettingCommand
        {
            get
            {
                if (_MeasurePointSettingCommand == null)
                {
                    _MeasurePointSettingCommand = new DelegateCommand(OnMeasurePointSettingCommand);
                }
                return _MeasurePointSettingCommand;
            }
        }

        /// <summary>
        /// Opens the measure-point editor for the shared MeasurePointSetting, using the media's
        /// paper size and the currently selected print side. On OK only the labels are refreshed.
        /// The stored measurement fields are not converted, so in differential mode they become
        /// offsets from the new points.
        /// </summary>
        private void OnMeasurePointSettingCommand(object obj)
        {
            // The dialog is owned by the window that hosts the page. PaperSizeCode is cast to the
            // PaperSize enum, and PrintSideInfo must have a selected item.
            MeasurePointSettingFormView form = new MeasurePointSettingFormView(Window.GetWindow(_page), _measureSetting, (PaperSize)_media.PrintControl.PaperSizeCode, _printSideInfo.SelectedItem.PrintSide);
            form.ShowDialog();
            if (form.DialogResult.Value)
            {
                RaisePropertyChanged("MeasurePointL");
                RaisePropertyChanged("MeasurePointAE");
                RaisePropertyChanged("MeasurePointCG");
                RaisePropertyChanged("MeasurePointBF");
                RaisePropertyChanged("MeasurePointDH");
            }

        }

        #region ==========  PrintTestChartBtnCommand  ==========
        public DelegateCommand PrintTestChartBtnCommand
        {
            get
            {
                if (_printTestChartBtnCommand == null)
                {
                    _printTestChartBtnCommand = new DelegateCommand(PrintTestChart);
                }
                return _printTestChartBtnCommand;
            }
        }

        public DelegateCommand AutoImagePositionAdjustmentBtnCommand
        {
            get
            {
                if (_autoImagePositionAdjustmentBtnCommand == null)
                {
                    _autoImagePositionAdjustmentBtnCommand = new DelegateCommand(AutoImagePositionAdjustment);
                }
                return _autoImagePositionAdjustmentBtnCommand;
            }
        }

        public DelegateCommand ImagePositionDetailCommand
        {
            get
            {
                if (_ImagePositionDetailCommand == null)
                {
                    _ImagePositionDetailCommand = new DelegateCommand(OnImagePositionDetailCommand);
                }
                return _ImagePositionDetailCommand;
            }
        }

        /// <summary>
        /// Opens the detail view for the same media, owned by the page's window. Whatever that view
        /// changes on the media's items reaches this page through the item PropertyChanged
        /// handlers.
        /// </summary>
        private void OnImagePositionDetailCommand(object obj)
        {
            var ImagePositionDetailForm = new DetailSetting.ImagePositionDetailView(Window.GetWindow(_page), _media);
            ImagePositionDetailForm.ShowDialog();
        }
      
        /// <summary>
        /// Only stores the tray. The next test-chart print or automatic adjustment picks it up.
        /// </summary>
        public void SettingTrayNumber(string traynumber)
        {
            _trayNumber = traynumber;
            log.Info("TrayNumber: " + _trayNumber);
        }
        
        /// <summary>
        /// Refuses to print while measurements are still uncalculated, because the chart would
        /// otherwise reflect outdated engine values.
        /// </summary>
        private void PrintTestChart(object sender)
        {
            if (ValueChanged)
            {
                DialogService.ShowWarningDialog(SiteCode.EditMediaCatalog, "MSG_0137_UrgeToCalculateAdjustment");
                return;
            }
            // NotifyApplyChangedToMedia is passed as the event's current delegate value. Handlers
            // attached after this call are not seen by the dialog, and it may be null if there are
            // no subscribers.
            PrintTest.TestChartPrintFormView.ShowDialog(Window.GetWindow(_page), _media, _machineSetting, _trayNumber,
                _wizardType, NotifyApplyChangedToMedia);
        }

        /// <summary>
        /// Guarded by ValueChanged in the same way as PrintTestChart. It then hands the machine
        /// service, media, tray and apply-changed delegate to a modal adjustment view.
        /// </summary>
        private void AutoImagePositionAdjustment(object sender)
        {
            if (ValueChanged)
            {
                DialogService.ShowWarningDialog(SiteCode.EditMediaCatalog, "MSG_0137_UrgeToCalculateAdjustment");
                return;
            }
            AutoImagePositionAdjustmentView AutoImagePositionAdjustmentForm = new AutoImagePositionAdjustmentView(new AutoImagePositionAdjustmentViewModel(_machineService, _media, _trayNumber, NotifyApplyChangedToMedia)) { Owner = Window.GetWindow(_page) };
            AutoImagePositionAdjustmentForm.ShowDialog();
        }
        #endregion

        /// <summary>
        /// カスタムメディアとマシン設定情報を設定する
        /// </summary>
        public void SettingMachineAndMedia(CustomMedia customeMedia, MachineSetting machineSetting)
        {
            // Detaches the TwoSidedPrinting handler from the previous media's print control before
            // replacing it, so later changes on the old media no longer refresh this page's side
            // list.
            if (_media != null)
            {
                _media.PrintControl.PropertyChanged -= new PropertyChangedEventHandler(printControl_PropertyChanged);
            }
            _media = customeMedia;
            _machineSetting = machineSetting;
            // The service and model info are rebuilt for the new machine, so the enable and
            // visibility flags follow it.
            _machineService = new MachineServiceFactory().Create(_machineSetting);
            _modelInfo = new ModelInfoFactory().Create(_machineSetting.Machine, _machineSetting.MachineModel, _machineSetting.ModelName);

            registerPropertiesChangedEvent();
            // The side list is rebuilt at once for the new media, because the handler reacts only
            // to later TwoSidedPrinting changes.
            _printSideInfo.InitializePrintSideComboboxSource(_media.PrintControl.TwoSidedPrinting);
            // Must follow _modelInfo and _media, because the item selection and Ids depend on
            // both.
            RegisterEngineChangedItem();
            // A null property name is the INotifyPropertyChanged convention for "all properties
            // changed". Every binding, including limits, names and values, is re-read for the new
            // media.
            RaisePropertyChanged((string)null);
        }

        /// <summary>
        /// Called by the wizard before it leaves the page. It returns false with the same warning
        /// as the print buttons while measurements are uncalculated, and true otherwise. It does
        /// not check the engine values themselves.
        /// </summary>
        public bool VerifyData()
        {
            if (ValueChanged)
            {
                DialogService.ShowWarningDialog(SiteCode.EditMediaCatalog, "MSG_0137_UrgeToCalculateAdjustment");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Name of the help page the wizard shows for this step.
        /// </summary>
        public string GetHelpFileName()
        {
            return "wizard_ratio.html";
        }
    }
}
