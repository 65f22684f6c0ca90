/*
 * Exposes one media's fusing settings for binding: four fusing temperatures, four process speeds
 * and an envelope nip width, each read from and written straight to the media's engine item with
 * that id. Temperature limits come from MinMaxExService through ConfigMinMaxEx, which runs at
 * construction and again whenever a PrintControl property named in maxMinProperties changes; the
 * temperature setters pass new values through CommonUtils.AdjustValue with those limits. With
 * UseSameValue on, a temperature edit is written to all four temperature items. Engine items keyed
 * in propertieMap are watched, so a change on one raises ParameterChangedEvent and re-notifies the
 * bound property names mapped to that item's id.
 */
using Com.Ralvirix.Obdavia.CustomControl;
using Com.Ralvirix.Obdavia.Lang.Properties;
using Com.Ralvirix.Obdavia.Model.Common;
using Com.Ralvirix.Obdavia.Model.Enums;
using Com.Ralvirix.Obdavia.Service.Engine;
using Com.Ralvirix.Obdavia.Utility;
using Com.Ralvirix.Obdavia.ViewModel;
using Com.Ralvirix.Obdavia.Wizard;
using log4net;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;
using System.Windows.Documents;
using System.Windows.Media;
using Com.Ralvirix.Obdavia.Model.Media;

namespace Com.Ralvirix.Obdavia.Wizard.FusingSetting
{
    internal class T2FusingOptimizationViewModel : ViewModelBase, IWizardViewModel
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private Com.Ralvirix.Obdavia.Model.Media.CustomMedia _media;

        /// <summary>
        /// Label text followed by the engine id in brackets; a label "Temp" with id 12 gives "Temp
        /// [12]".
        /// </summary>
        private const string DisplayTemplate = "{0} [{1}]";

        /// <summary>
        /// PrintControl property names that trigger a limit reload; matching is by the PropertyName
        /// string only.
        /// </summary>
        private static HashSet<string> maxMinProperties = new HashSet<string>
        {
            nameof(MediaAttribute.Color),
            nameof(MediaAttribute.PaperCoated),
            nameof(MediaAttribute.PaperType),
            nameof(MediaAttribute.Punched),
            nameof(MediaAttribute.TexturesSetting),
            nameof(MediaAttribute.PaperWeight)
        };

        /// <summary>
        /// 包含范围改变的实体类ID，与属性列表；
        /// 当实体类ID对应值范围发生变化时，只需给出对应的实体ID即可。
        /// </summary>
        private static Dictionary<int, List<string>> propertieMap = new Dictionary<int, List<string>>
        {
            {(int)Engine.BWFusingTempControl, new List<string>(){nameof(FusingTempBWFC)}},
            {(int)Engine.FCSSFusingTempControl, new List<string>(){nameof(FusingTempFCSS)}},
            {(int)Engine.BWFusingTempControlHQ, new List<string>(){nameof(FusingTempBWFCHQ)}},
            {(int)Engine.FCSSFusingTempControlHQ, new List<string>(){nameof(FusingTempFCSSHQ)}},
            {(int)Engine.FusingBeltRpmAdjustmentA, new List<string>(){nameof(ProcessSpeedSettingBWFC)}},
            {(int)Engine.FusingBeltRpmAdjustmentAHQ, new List<string>(){nameof(ProcessSpeedSettingBWFCHQ)}},
            {(int)Engine.FusingBeltRpmAdjustmentB, new List<string>(){nameof(ProcessSpeedSettingFCSS)}},
            {(int)Engine.FusingBeltRpmAdjustmentHQB, new List<string>(){nameof(ProcessSpeedSettingFCSSHQ)}},
            {(int)Engine.FusingNipWidthAdjustment, new List<string>(){ nameof(FusingNipWidthAdjustmentForEnvelope), nameof(FusingNipWidthAdjustmentForEnvelopeTrMax), nameof(FusingNipWidthAdjustmentForEnvelopeTrMin)}}
        };


        /// <summary>
        /// Raised when UseSameValue actually changes and on any property change of a watched engine
        /// item; the host view model relays it outward.
        /// </summary>
        public event NotifyParameterChangeDelegate ParameterChangedEvent;

        /// <summary>
        /// Each label property combines a localized resource text with the id of the engine item it
        /// edits.
        /// </summary>
        public string FusingTempBWFCLabel
        {
            get
            {
                return string.Format(DisplayTemplate, Resources.FusingHeatRollerTempHeatRollerBWFC, (int)Engine.BWFusingTempControl);
            }
        }

        /// <summary>
        /// Read from the media item on every get, so it follows whatever _media currently refers
        /// to.
        /// </summary>
        public string FusingTempBWFCUnit
        {
            get  { return _media.GetItem((int)Engine.BWFusingTempControl).Unit; }
        }

        /// <summary>
        /// Set only by ConfigMinMaxEx; the constructor fills all eight limit fields before any
        /// handler is registered.
        /// </summary>
        private double _FusingTempBWFCMax;
        public double FusingTempBWFCMax
        {
            get { return _FusingTempBWFCMax; }
            set { SetPropertyAndNotify(ref _FusingTempBWFCMax, value); }
        }

        private double _FusingTempBWFCMin;
        public double FusingTempBWFCMin
        {
            get { return _FusingTempBWFCMin; }
            set { SetPropertyAndNotify(ref _FusingTempBWFCMin, value); }
        }

        /// <summary>
        /// The getter reads the live item value; the three other temperature properties below
        /// follow this same pattern with their own item and limits.
        /// </summary>
        public double FusingTempBWFC
        {
            get { return _media.GetItem((int)Engine.BWFusingTempControl).Value; }
            // The raw input is compared with the stored value before adjustment, so re-entering
            // the stored value skips storing, notification, logging and SetTheSameValue.
            set { if (value != FusingTempBWFC) {
                    value = CommonUtils.AdjustValue(value, FusingTempBWFCMin, FusingTempBWFCMax);
                    _media.GetItem((int)Engine.BWFusingTempControl).Value = value;
                    // Own notification comes first; SetTheSameValue then rewrites this item again,
                    // along with the other three, when UseSameValue is on.
                    RaisePropertyChanged(nameof(FusingTempBWFC));
                    SetTheSameValue(value);
                    log.Info("FusingTempBWFC: " + value); } }
        }

        public string FusingTempFCSSLabel
        {
            get
            {
                return string.Format(DisplayTemplate, Resources.FusingHeatRollerTempHeatRollerFCSS, (int)Engine.FCSSFusingTempControl);
            }
        }

        public string FusingTempFCSSUnit
        {
            get { return _media.GetItem((int)Engine.FCSSFusingTempControl).Unit; }
        }

        private double _FusingTempFCSSMax;
        public double FusingTempFCSSMax
        {
            get {  return _FusingTempFCSSMax; }
            set { SetPropertyAndNotify(ref _FusingTempFCSSMax, value); }
        }

        private double _FusingTempFCSSMin;
        public double FusingTempFCSSMin
        {
            get { return _FusingTempFCSSMin; }
            set { SetPropertyAndNotify(ref _FusingTempFCSSMin, value); }
        }

        public double FusingTempFCSS
        {
            get { return _media.GetItem((int)Engine.FCSSFusingTempControl).Value; }
            set { if (value != FusingTempFCSS) {
                    value = CommonUtils.AdjustValue(value, FusingTempFCSSMin, FusingTempFCSSMax);
                    _media.GetItem((int)Engine.FCSSFusingTempControl).Value = value;
                    RaisePropertyChanged(nameof(FusingTempFCSS));
                    SetTheSameValue(value);
                    log.Info("FusingTempFCSS: " + value); } }
        }

        public string FusingTempBWFCHQLabel
        {
            get
            {
                return string.Format(DisplayTemplate, Resources.FusingHeatRollerTempHeatRollerBWFCHQ, (int)Engine.BWFusingTempControlHQ);
            }
        }

        public string FusingTempBWFCHQUnit
        {
            get { return _media.GetItem((int)Engine.BWFusingTempControlHQ).Unit; }
        }

        private double _FusingTempBWFCHQMax;
        public double FusingTempBWFCHQMax
        {
            get { return _FusingTempBWFCHQMax; }
            set { SetPropertyAndNotify(ref _FusingTempBWFCHQMax, value); }
        }

        private double _FusingTempBWFCHQMin;
        public double FusingTempBWFCHQMin
        {
            get { return _FusingTempBWFCHQMin; }
            set { SetPropertyAndNotify(ref _FusingTempBWFCHQMin, value); }
        }


        public double FusingTempBWFCHQ
        {
            get { return _media.GetItem((int)Engine.BWFusingTempControlHQ).Value; }
            set { if (value != FusingTempBWFCHQ) {
                    value = CommonUtils.AdjustValue(value, FusingTempBWFCHQMin, FusingTempBWFCHQMax);
                    _media.GetItem((int)Engine.BWFusingTempControlHQ).Value = value;
                    RaisePropertyChanged(nameof(FusingTempBWFCHQ));
                    SetTheSameValue(value);
                    log.Info("FusingTempBWFCHQ: " + value); } }
        }

        public string FusingTempFCSSHQLabel
        {
            get
            {
                return string.Format(DisplayTemplate, Resources.FusingHeatRollerTempHeatRollerFCSSHQ, (int)Engine.FCSSFusingTempControlHQ);
            }
        }

        public string FusingTempFCSSHQUnit
        {
            get { return _media.GetItem((int)Engine.FCSSFusingTempControlHQ).Unit; }
        }

        public double _FusingTempFCSSHQMax;
        public double FusingTempFCSSHQMax
        {
            get { return _FusingTempFCSSHQMax; }
            set { SetPropertyAndNotify(ref _FusingTempFCSSHQMax, value); }
        }

        private double _FusingTempFCSSHQMin;
        public double FusingTempFCSSHQMin
        {
            get { return _FusingTempFCSSHQMin; }
            set { SetPropertyAndNotify(ref _FusingTempFCSSHQMin, value); }
        }


        public double FusingTempFCSSHQ
        {
            get { return _media.GetItem((int)Engine.FCSSFusingTempControlHQ).Value; }
            set { if (value != FusingTempFCSSHQ) {
                    value = CommonUtils.AdjustValue(value, FusingTempFCSSHQMin, FusingTempFCSSHQMax);
                    _media.GetItem((int)Engine.FCSSFusingTempControlHQ).Value = value;
                    RaisePropertyChanged(nameof(FusingTempFCSSHQ));
                    SetTheSameValue(value);
                    log.Info("FusingTempFCSSHQ: " + value); } }
        }

        /// <summary>
        /// Turning this on copies nothing by itself; only later temperature edits are spread to all
        /// four items.
        /// </summary>
        private bool _UseSameValue;
        public bool UseSameValue
        {
            get { return _UseSameValue; }
            set {
                // The manual check ensures ParameterChangedEvent fires only on a real change, not
                // when the binding writes back the same value.
                if (_UseSameValue != value)
                {
                    SetPropertyAndNotify(ref _UseSameValue, value);
                    ParameterChangedEvent?.Invoke();
                }
            }
        }

        public string ProcessSpeedSettingBWFCLabel
        {
            get
            {
                return string.Format(DisplayTemplate, Resources.ProductivityProcessSpeedSettingBWFC, (int)Engine.FusingBeltRpmAdjustmentA);
            }
        }

        /// <summary>
        /// Process speeds take no limit adjustment and are not affected by UseSameValue.
        /// </summary>
        public int ProcessSpeedSettingBWFC
        {
            // The cast truncates the stored double toward zero, so a stored 2.7 reads as 2.
            get { return (int)_media.GetItem((int)Engine.FusingBeltRpmAdjustmentA).Value; }
            set {
                // The int input is compared with the stored double, so writing back the 2 just
                // read from a stored 2.7 differs and stores 2.
                if (value != _media.GetItem((int)Engine.FusingBeltRpmAdjustmentA).Value)
                {
                    _media.GetItem((int)Engine.FusingBeltRpmAdjustmentA).Value = value;
                    RaisePropertyChanged(nameof(ProcessSpeedSettingBWFC));
                    log.Info("ProcessSpeedSettingBWFC: " + value);
                }
            }
        }

        public string ProcessSpeedSettingBWFCHQLabel
        {
            get
            {
                return string.Format(DisplayTemplate, Resources.ProductivityProcessSpeedSettingBWFCHQ, (int)Engine.FusingBeltRpmAdjustmentAHQ);
            }
        }

        public int ProcessSpeedSettingBWFCHQ
        {
            get { return (int)_media.GetItem((int)Engine.FusingBeltRpmAdjustmentAHQ).Value; }
            set {
                if (value != _media.GetItem((int)Engine.FusingBeltRpmAdjustmentAHQ).Value)
                {
                    _media.GetItem((int)Engine.FusingBeltRpmAdjustmentAHQ).Value = value;
                    RaisePropertyChanged(nameof(ProcessSpeedSettingBWFCHQ));
                    log.Info("ProcessSpeedSettingBWFCHQ: " + value);
                }
            }
        }

        public string ProcessSpeedSettingFCSSLabel
        {
            get
            {
                return string.Format(DisplayTemplate, Resources.ProductivityProcessSpeedSettingFCSS, (int)Engine.FusingBeltRpmAdjustmentB);
            }
        }

        public int ProcessSpeedSettingFCSS
        {
            get { return (int)_media.GetItem((int)Engine.FusingBeltRpmAdjustmentB).Value; }
            set {
                if (value!= _media.GetItem((int)Engine.FusingBeltRpmAdjustmentB).Value)
                {
                    _media.GetItem((int)Engine.FusingBeltRpmAdjustmentB).Value = value;
                    RaisePropertyChanged(nameof(ProcessSpeedSettingFCSS));
                    log.Info("ProcessSpeedSettingFCSS: " + value);
                }
            }
        }

        public string ProcessSpeedSettingFCSSHQLabel
        {
            get
            {
                return string.Format(DisplayTemplate, Resources.ProductivityProcessSpeedSettingFCSSHQ, (int)Engine.FusingBeltRpmAdjustmentHQB);
            }
        }

        public int ProcessSpeedSettingFCSSHQ
        {
            get { return (int)_media.GetItem((int)Engine.FusingBeltRpmAdjustmentHQB).Value; }
            set {
                if (value!= _media.GetItem((int)Engine.FusingBeltRpmAdjustmentHQB).Value)
                {
                    _media.GetItem((int)Engine.FusingBeltRpmAdjustmentHQB).Value = value;
                    RaisePropertyChanged(nameof(ProcessSpeedSettingFCSSHQ));
                    log.Info("ProcessSpeedSettingFCSSHQ: " + value);
                }
            }
        }

        public string FusingNipWidthAdjustmentForEnvelopeTrLabel
        {
            get
            {
                return string.Format(DisplayTemplate, Resources.ImageQualityAdjustment2FusingNipWidthAdjustmentForEnvelope, (int)Engine.FusingNipWidthAdjustment);
            }
        }

        /// <summary>
        /// Constant bounds rather than values loaded from MinMaxExService; the
        /// FusingNipWidthAdjustmentForEnvelope setter does not consult them.
        /// </summary>
        public double FusingNipWidthAdjustmentForEnvelopeTrMax
        {
            get
            {
                return 1300d;
            }
        }

        public double FusingNipWidthAdjustmentForEnvelopeTrMin
        {
            get
            {
                return 800d;
            }
        }

        /// <summary>
        /// Round, Unit and Step are read from the engine item's own metadata on each get.
        /// </summary>
        public int FusingNipWidthAdjustmentForEnvelopeTrRound
        {
            get
            {
                return _media.GetItem((int)Engine.FusingNipWidthAdjustment).Round;
            }
        }

        public string FusingNipWidthAdjustmentForEnvelopeTrUnit
        {
            get
            {
                return  _media.GetItem((int)Engine.FusingNipWidthAdjustment).Unit;
            }
        }

        public double FusingNipWidthAdjustmentForEnvelopeTrStep
        {
            get
            {
                return  _media.GetItem((int)Engine.FusingNipWidthAdjustment).Step;
            }
        }

        /// <summary>
        /// Unlike the temperature setters, the value is stored without any limit adjustment.
        /// </summary>
        public double FusingNipWidthAdjustmentForEnvelope
        {
            get
            {
                return _media.GetItem((int)Engine.FusingNipWidthAdjustment).Value;
            }
            set
            {
                if (FusingNipWidthAdjustmentForEnvelope != value)
                {
                    _media.GetItem((int)Engine.FusingNipWidthAdjustment).Value = value;
                    log.Info("FusingNipWidthAdjustmentForEnvelope: " + value);
                    RaisePropertyChanged(nameof(FusingNipWidthAdjustmentForEnvelope));
                }
            }
        }

        /// <summary>
        /// _media must be set first because ConfigMinMaxEx and RegisterEngineChangedItem both read
        /// it; limits are loaded before change handlers are attached.
        /// </summary>
        public T2FusingOptimizationViewModel(Com.Ralvirix.Obdavia.Model.Media.CustomMedia customeMedia)
        {
            using (dev.LogMethod(log))
            {
                _media = customeMedia;
                //ファンクションリストからのMax/Minに変更
                ConfigMinMaxEx();
                RegisterEngineChangedItem();
            }
        }

        /// <summary>
        /// Every id in propertieMap must resolve to an item deriving from ModelBase, otherwise the
        /// as-cast yields null and the subscription line throws.
        /// </summary>
        private void RegisterEngineChangedItem()
        {
            foreach (int id in propertieMap.Keys)
            {
                ModelBase item = _media.GetItem(id) as ModelBase;
                // Removing before adding keeps one handler per item for this instance even if
                // registration runs again.
                item.PropertyChanged -= this.EngineItem_PropertyChanged;
                item.PropertyChanged += this.EngineItem_PropertyChanged;
            }

            // Attribute changes on the media's PrintControl reach PrintControl_PropertyChanged,
            // which decides whether limits must be reloaded.
            _media.PrintControl.PropertyChanged += this.PrintControl_PropertyChanged;
        }

        /// <summary>
        /// A PropertyChanged with a null name is not in the set, so it does not reload limits.
        /// </summary>
        private void PrintControl_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (maxMinProperties.Contains(e.PropertyName))
            {
                ConfigMinMaxEx();
            }
        }

        /// <summary>
        /// Requests limits for the four temperature ids; the indexers below throw
        /// KeyNotFoundException if the returned dictionary lacks any of them. New limits do not
        /// re-adjust stored values; only the next edit goes through AdjustValue with them.
        /// </summary>
        private void ConfigMinMaxEx()
        {
            //从功能参数获取机器特殊功能的最大值、最小值
            Dictionary<int, MaxMin> minmaxdir = _media.GetEngineMinMaxExValue(MinMaxExService.GetInstance(),
                new List<int>
                {
                    (int)Engine.BWFusingTempControl,
                    (int)Engine.FCSSFusingTempControl,
                    (int)Engine.BWFusingTempControlHQ,
                    (int)Engine.FCSSFusingTempControlHQ
                });

            FusingTempBWFCMax = minmaxdir[(int)Engine.BWFusingTempControl].Max;
            FusingTempBWFCMin = minmaxdir[(int)Engine.BWFusingTempControl].Min;
            FusingTempFCSSMax = minmaxdir[(int)Engine.FCSSFusingTempControl].Max;
            FusingTempFCSSMin = minmaxdir[(int)Engine.FCSSFusingTempControl].Min;
            FusingTempBWFCHQMax = minmaxdir[(int)Engine.BWFusingTempControlHQ].Max;
            FusingTempBWFCHQMin = minmaxdir[(int)Engine.BWFusingTempControlHQ].Min;
            FusingTempFCSSHQMax = minmaxdir[(int)Engine.FCSSFusingTempControlHQ].Max;
            FusingTempFCSSHQMin = minmaxdir[(int)Engine.FCSSFusingTempControlHQ].Min;
        }

        /// <summary>
        /// Fires for every property change on a watched item, not only Value. A change on the
        /// FusingNipWidthAdjustment item, for example, re-notifies the value and both bound names;
        /// a sender that is not an EngineItem only raises the event.
        /// </summary>
        private void EngineItem_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (ParameterChangedEvent != null)
            {
                ParameterChangedEvent();
            }

            if (sender is Com.Ralvirix.Obdavia.Model.Engine.EngineItem && propertieMap.ContainsKey(((Com.Ralvirix.Obdavia.Model.Engine.EngineItem)sender).Id))
            {
                propertieMap[((Com.Ralvirix.Obdavia.Model.Engine.EngineItem)sender).Id].ForEach(x => RaisePropertyChanged(x));
            }
        }

        #region Private methods
        /// <summary>
        /// Writes straight to the media items instead of through the property setters, so it never
        /// re-enters itself. Each item goes through AdjustValue with its own limits, so the four
        /// stored values can differ when their ranges differ.
        /// </summary>
        private void SetTheSameValue(double value)
        {
            if (!UseSameValue) return;

            _media.GetItem((int)Engine.BWFusingTempControl).Value = CommonUtils.AdjustValue(value, FusingTempBWFCMin, FusingTempBWFCMax);
            RaisePropertyChanged(nameof(FusingTempBWFC));

            _media.GetItem((int)Engine.FCSSFusingTempControl).Value = CommonUtils.AdjustValue(value, FusingTempFCSSMin, FusingTempFCSSMax);
            RaisePropertyChanged(nameof(FusingTempFCSS));

            _media.GetItem((int)Engine.BWFusingTempControlHQ).Value = CommonUtils.AdjustValue(value, FusingTempBWFCHQMin, FusingTempBWFCHQMax);
            RaisePropertyChanged(nameof(FusingTempBWFCHQ));

            _media.GetItem((int)Engine.FCSSFusingTempControlHQ).Value = CommonUtils.AdjustValue(value, FusingTempFCSSHQMin, FusingTempFCSSHQMax);
            RaisePropertyChanged(nameof(FusingTempFCSSHQ));
        }
        #endregion
        /// <summary>
        /// Always true; this page has nothing that can block the wizard.
        /// </summary>
        public bool VerifyData()
        {
            return true;
        }


        /// <summary>
        /// The host rebuilds this view model with the new media before forwarding this call, so
        /// here only the reference is stored again; machineSetting is not used.
        /// </summary>
        public void SettingMachineAndMedia(Com.Ralvirix.Obdavia.Model.Media.CustomMedia customeMedia, Com.Ralvirix.Obdavia.Model.Setting.MachineSetting machineSetting)
        {
            _media = customeMedia;
        }

        public string GetHelpFileName()
        {
            // Fixed help page name for this page.
            return "wizard_fuse2_c.html";
        }

        /// <summary>
        /// Does nothing; the tray number is kept by the host view model.
        /// </summary>
        public void SettingTrayNumber(string traynumber)
        {
        }
    }
}
