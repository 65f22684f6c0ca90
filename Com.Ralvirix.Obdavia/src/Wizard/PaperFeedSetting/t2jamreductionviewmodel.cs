/*
 * View model that edits a set of settings stored as engine items of a CustomMedia. Each bound
 * property reads and writes the Value of one item looked up by EngineId, and each label pairs a
 * localized name with that id. The constructor sets section visibility from the tray type and then
 * subscribes to every item listed in propertiesMap. Changes to those items then raise
 * ParameterChangedEvent and refresh the matching bound property. The detail command asks for an
 * access code first, and it sees the machine setting only after SettingMachineAndMedia has been
 * called.
 */
using Com.Ralvirix.Obdavia.Model.Common;
using Com.Ralvirix.Obdavia.Model.Enums;
using Com.Ralvirix.Obdavia.Model.Media;
using Com.Ralvirix.Obdavia.Model.Setting;
using Com.Ralvirix.Obdavia.Utility;
using Com.Ralvirix.Obdavia.View.CommonView;
using Com.Ralvirix.Obdavia.ViewModel;
using Com.Ralvirix.Obdavia.Wizard.PaperFeedSetting.DetailSetting;
using log4net;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Reflection;
using System.Windows;

namespace Com.Ralvirix.Obdavia.Wizard.PaperFeedSetting
{
    public class T2JamReductionViewModel : ViewModelBase, IWizardViewModel
    {
        /// <summary>
        /// One logger for the class, named after the declaring type; most integer setters below
        /// write an Info line for each accepted change.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Each label is the localized resource text followed by the item's EngineId in square
        /// brackets, in the form "text [id]".
        /// </summary>
        public string PaperFeedOutputPprEdgeDetectionSensingDurationLabel
        {
            get { return string.Format("{0} [{1}]", Lang.Properties.Resources.PaperFeedOutputPprEdgeDetectionSensingDuration, EngineId.PaperFeedOutputPprEdgeDetectionSensingDuration); }
        }

        public string PaperFeedOutputPprEdgeDetectionSensitivityLabel
        {
            get { return string.Format("{0} [{1}]", Lang.Properties.Resources.PaperFeedOutputPprEdgeDetectionSensitivity, EngineId.PaperFeedOutputPprEdgeDetectionSensitivity); }
        }

        public string PaperFeedOutputSwitchPaperLoadUpperLimitLabel
        {
            get { return string.Format("{0} [{1}]", Lang.Properties.Resources.PaperFeedOutputSwitchPaperLoadUpperLimit, EngineId.PaperFeedOutputSwitchPaperLoadUpperLimit); }
        }

        public string PaperFeedOutputTwoTrayLCTPaperFeedModeLabel
        {
            get { return string.Format("{0} [{1}]", Lang.Properties.Resources.PaperFeedOutputTwoTrayLCTPaperFeedMode, EngineId.PaperFeedOutputTwoTrayLCTPaperFeedMode); }
        }

        public string SkewDetectionDisplayNameLabel
        {
            get { return string.Format("{0} [{1}]", Lang.Properties.Resources.SkewDetectionDisplayName, EngineId.SkewDetectionDisplayName); }
        }

        public string PaperFeedOutputDoubleFeedDetectLabel
        {
            get { return string.Format("{0} [{1}]", Lang.Properties.Resources.PaperFeedOutputDoubleFeedDetect, EngineId.PaperFeedOutputDoubleFeedDetect); }
        }

        public string PaperFeedOutputRegistrationAdjustmentAcrossFeedLabel
        {
            get { return string.Format("{0} [{1}]", Lang.Properties.Resources.PaperFeedOutputRegistrationAdjustmentAcrossFeed, EngineId.PaperFeedOutputRegistrationAdjustmentAcrossFeed); }
        }

        public string PaperFeedOutputRegistJamDetectionWithFeedDirectionLabel
        {
            get { return string.Format("{0} [{1}]", Lang.Properties.Resources.PaperFeedOutputRegistJamDetectionWithFeedDirection, EngineId.PaperFeedOutputRegistJamDetectionWithFeedDirection); }
        }

        /// <summary>
        /// Raised with no arguments whenever any watched engine item reports a property change; see
        /// EngineItem_PropertyChanged.
        /// </summary>
        public event NotifyParameterChangeDelegate ParameterChangedEvent;
        private void NotifyParameterChanged()
        {
            ParameterChangedEvent?.Invoke();
        }

        /// <summary>
        /// The value lives only in the media item, with no backing field. The setter compares with
        /// the current value first, so an unchanged value neither writes nor raises
        /// PropertyChanged.
        /// </summary>
        public int PaperFeedOutputPprEdgeDetectionSensingDuration
        {
            set
            {
                if (PaperFeedOutputPprEdgeDetectionSensingDuration != value)
                {
                    _media.GetItem(EngineId.PaperFeedOutputPprEdgeDetectionSensingDuration).Value = value;
                    RaisePropertyChanged("PaperFeedOutputPprEdgeDetectionSensingDuration");
                }
            }

            // The cast to int drops any fractional part the item's Value may hold.
            get { return (int)_media.GetItem(EngineId.PaperFeedOutputPprEdgeDetectionSensingDuration).Value; }
        }

        /// <summary>
        /// Range, step, rounding and unit for the sensitivity control are read from the same engine
        /// item on every get, so they follow the item's current limits.
        /// </summary>
        public double PaperFeedOutputPprEdgeDetectionSensitivityMax
        {
            get { return _media.GetItem(EngineId.PaperFeedOutputPprEdgeDetectionSensitivity).Max; }
        }

        public double PaperFeedOutputPprEdgeDetectionSensitivityMin
        {
            get { return _media.GetItem(EngineId.PaperFeedOutputPprEdgeDetectionSensitivity).Min; }
        }

        public double PaperFeedOutputPprEdgeDetectionSensitivityStepChange
        {
            get { return _media.GetItem(EngineId.PaperFeedOutputPprEdgeDetectionSensitivity).Step; }
        }

        /// <summary>
        /// Kept as a double and compared exactly, so a value that differs from the current one by
        /// any fraction counts as a change and is written.
        /// </summary>
        public double PaperFeedOutputPprEdgeDetectionSensitivity
        {
            set
            {
                if (PaperFeedOutputPprEdgeDetectionSensitivity != value)
                {
                    _media.GetItem(EngineId.PaperFeedOutputPprEdgeDetectionSensitivity).Value = value;
                    RaisePropertyChanged("PaperFeedOutputPprEdgeDetectionSensitivity");
                }
            }

            get { return _media.GetItem(EngineId.PaperFeedOutputPprEdgeDetectionSensitivity).Value; }
        }

        public int PaperFeedOutputPprEdgeDetectionSensitivityRound
        {
            get { return _media.GetItem(EngineId.PaperFeedOutputPprEdgeDetectionSensitivity).Round; }
        }

        public string PaperFeedOutputPprEdgeDetectionSensitivityUnit
        {
            get { return _media.GetItem(EngineId.PaperFeedOutputPprEdgeDetectionSensitivity).Unit; }
        }

        /// <summary>
        /// Same compare-then-write pattern as above, and each real change is also logged with its
        /// new value.
        /// </summary>
        public int PaperFeedOutputSwitchPaperLoadUpperLimit
        {
            set
            {
                if (value != PaperFeedOutputSwitchPaperLoadUpperLimit)
                {
                    _media.GetItem(EngineId.PaperFeedOutputSwitchPaperLoadUpperLimit).Value = value;
                    RaisePropertyChanged("PaperFeedOutputSwitchPaperLoadUpperLimit");
                    log.Info("PaperFeedOutputSwitchPaperLoadUpperLimit: " + value);
                }
            }
            get { return (int)_media.GetItem(EngineId.PaperFeedOutputSwitchPaperLoadUpperLimit).Value; }
        }

        /// <summary>
        /// Backing field for AnatolinaVisibility; RefreshScreenStatus sets it from the tray type.
        /// </summary>
        private Visibility anatolinaVisibility;

        public Visibility AnatolinaVisibility
        {
            set
            {
                SetPropertyAndNotify(ref anatolinaVisibility, value, "AnatolinaVisibility");
            }
            get
            {
                return anatolinaVisibility;
            }
        }

        /// <summary>
        /// A new collection of five localized names is built on every read; nothing caches it, and
        /// the entries always come in this fixed order.
        /// </summary>
        public ObservableCollection<string> PaperFeedOutputTwoTrayLCTPaperFeedModeList
        {
            get
            {
                return new ObservableCollection<string>
                {
                    Lang.Properties.Resources.PaperFeedOutputFeedModeStandard,
                    Lang.Properties.Resources.PaperFeedOutputModDoubleFdRed,
                    Lang.Properties.Resources.PaperFeedOutputMaxDoubleFdRed,
                    Lang.Properties.Resources.PaperFeedOutputModNonfdngRed,
                    Lang.Properties.Resources.PaperFeedOutputMaxNonfdngRed
                };
            }
        }

        /// <summary>
        /// This and the integer settings that follow share one sequence: compare with the item's
        /// current Value, write the int, raise PropertyChanged, then log.
        /// </summary>
        public int PaperFeedOutputTwoTrayLCTPaperFeedMode
        {
            set
            {
                if (value != PaperFeedOutputTwoTrayLCTPaperFeedMode)
                {
                    _media.GetItem(EngineId.PaperFeedOutputTwoTrayLCTPaperFeedMode).Value = value;
                    RaisePropertyChanged("PaperFeedOutputTwoTrayLCTPaperFeedMode");
                    log.Info("PaperFeedOutputTwoTrayLCTPaperFeedMode: " + value);
                }
            }
            get { return (int)_media.GetItem(EngineId.PaperFeedOutputTwoTrayLCTPaperFeedMode).Value; }
        }

        public int SkewDetectionDisplayName
        {
            set
            {
                if (value != SkewDetectionDisplayName)
                {
                    _media.GetItem(EngineId.SkewDetectionDisplayName).Value = value;
                    RaisePropertyChanged("SkewDetectionDisplayName");
                    log.Info("SkewDetectionDisplayName: " + value);
                }
            }
            get { return (int)_media.GetItem(EngineId.SkewDetectionDisplayName).Value; }
        }

        public int PaperFeedOutputDoubleFeedDetect
        {
            set
            {
                if (value != PaperFeedOutputDoubleFeedDetect)
                {
                    _media.GetItem(EngineId.PaperFeedOutputDoubleFeedDetect).Value = value;
                    RaisePropertyChanged("PaperFeedOutputDoubleFeedDetect");
                    log.Info("PaperFeedOutputDoubleFeedDetect: " + value);
                }
            }
            get { return (int)_media.GetItem(EngineId.PaperFeedOutputDoubleFeedDetect).Value; }
        }

        public int PaperFeedOutputRegistrationAdjustmentAcrossFeed
        {
            set
            {
                if (value != PaperFeedOutputRegistrationAdjustmentAcrossFeed)
                {
                    _media.GetItem(EngineId.PaperFeedOutputRegistrationAdjustmentAcrossFeed).Value = value;
                    RaisePropertyChanged("PaperFeedOutputRegistrationAdjustmentAcrossFeed");
                    log.Info("PaperFeedOutputRegistrationAdjustmentAcrossFeed: " + value);
                }
            }
            get { return (int)_media.GetItem(EngineId.PaperFeedOutputRegistrationAdjustmentAcrossFeed).Value; }
        }

        public int PaperFeedOutputRegistJamDetectionWithFeedDirection
        {
            set
            {
                if (value != PaperFeedOutputRegistJamDetectionWithFeedDirection)
                {
                    _media.GetItem(EngineId.PaperFeedOutputRegistJamDetectionWithFeedDirection).Value = value;
                    RaisePropertyChanged("PaperFeedOutputRegistJamDetectionWithFeedDirection");
                    log.Info("PaperFeedOutputRegistJamDetectionWithFeedDirection: " + value);
                }
            }
            get { return (int)_media.GetItem(EngineId.PaperFeedOutputRegistJamDetectionWithFeedDirection).Value; }
        }

        public Visibility AndromedaVisibility
        {
            set
            {
                SetPropertyAndNotify(ref andromedaVisibility, value, "AndromedaVisibility");
            }
            get
            {
                return andromedaVisibility;
            }
        }

        /// <summary>
        /// Set by RefreshScreenStatus from the tray type and notified through SetPropertyAndNotify
        /// so the view updates.
        /// </summary>
        public Visibility DisplayDetailSettingVisibility
        {
            set
            {
                SetPropertyAndNotify(ref displayDetailSettingVisibility, value, "DisplayDetailSettingVisibility");
            }
            get
            {
                return displayDetailSettingVisibility;
            }
        }

        /// <summary>
        /// Static and shared by every instance. Keys are the engine items to watch, and values name
        /// the property to re-notify when that item changes. A null value means the item is watched
        /// only so that ParameterChangedEvent fires; no property of this class is refreshed for it.
        /// </summary>
        static Dictionary<int, string> propertiesMap = new Dictionary<int, string>()
        {
            {EngineId.PaperFeedOutputPprEdgeDetectionSensingDuration, "PaperFeedOutputPprEdgeDetectionSensingDuration"},
            {EngineId.PaperFeedOutputPprEdgeDetectionSensitivity, "PaperFeedOutputPprEdgeDetectionSensitivity"},
            {EngineId.PaperFeedOutputSwitchPaperLoadUpperLimit, "PaperFeedOutputSwitchPaperLoadUpperLimit"},
            {EngineId.PaperFeedOutputTwoTrayLCTPaperFeedMode, "PaperFeedOutputTwoTrayLCTPaperFeedMode"},
            {EngineId.SkewDetectionDisplayName, "SkewDetectionDisplayName"},
            {EngineId.PaperFeedOutputDoubleFeedDetect, "PaperFeedOutputDoubleFeedDetect"},
            {EngineId.PaperFeedOutputRegistrationAdjustmentAcrossFeed, "PaperFeedOutputRegistrationAdjustmentAcrossFeed"},
            {EngineId.PaperFeedOutputRegistJamDetectionWithFeedDirection, "PaperFeedOutputRegistJamDetectionWithFeedDirection"},
            {119, null},
            {121, null},
            {122, null},
            {116, null},
            {117, null},
            {118, null}
        };

        /// <summary>
        /// Set once in the constructor and never replaced; every property and every subscription
        /// goes through this media.
        /// </summary>
        private CustomMedia _media;
        /// <summary>
        /// Fixed at construction; it alone decides the visibilities in RefreshScreenStatus.
        /// </summary>
        private InputTrayInfoType _trayType;
        /// <summary>
        /// Stays null until SettingMachineAndMedia is called.
        /// </summary>
        private MachineSetting _machineSetting;

        /// <summary>
        /// Held so the command handler can find the page's parent window.
        /// </summary>
        private T2JamReductionPageView _view;

        private DelegateCommand _displayDetailSettingCommand;
        /// <summary>
        /// Visibilities are set before the item handlers are attached. The machine setting is not
        /// known yet, so the detail dialog falls back to InputTrayInfoType.Other until
        /// SettingMachineAndMedia supplies one.
        /// </summary>
        public T2JamReductionViewModel(T2JamReductionPageView view, CustomMedia customeMedia, InputTrayInfoType trayType)
        {
            using (dev.LogMethod(log, ".ctor"))
            {
                _view = view;
                _media = customeMedia;
                this._trayType = trayType;

                RefreshScreenStatus();
                RegisterEngineChangedItem();
            }
        }

        /// <summary>
        /// Every key in propertiesMap, including those mapped to null, must resolve to an item that
        /// is a ModelBase, or the cast throws. Removing the handler before adding it keeps exactly
        /// one subscription per item even if this runs again for the same media.
        /// </summary>
        private void RegisterEngineChangedItem()
        {
            foreach (int key in propertiesMap.Keys)
            {
                var item = (ModelBase)_media.GetItem(key);

                item.PropertyChanged -= EngineItem_PropertyChanged;
                item.PropertyChanged += EngineItem_PropertyChanged;
            }
        }

        /// <summary>
        /// Any property change on a watched item, not only Value, raises ParameterChangedEvent
        /// first. Then, when the sender is an EngineItem whose id maps to a non-null name, that
        /// bound property is re-notified so the view rereads it; ids mapped to null stop after the
        /// event.
        /// </summary>
        private void EngineItem_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            ParameterChangedEvent?.Invoke();

            var current = sender as Model.Engine.EngineItem;
            if (current != null && propertiesMap.ContainsKey(current.Id) && propertiesMap[current.Id] != null)
            {
                RaisePropertyChanged(propertiesMap[current.Id], null);
            }
        }

        /// <summary>
        /// Three cases: MultiBypassTray shows both the Anatolina section and the detail-setting
        /// part, JbnTray shows only the detail-setting part, and every other tray type hides both.
        /// </summary>
        private void RefreshScreenStatus()
        {
            if (_trayType == InputTrayInfoType.MultiBypassTray)
            {
                AnatolinaVisibility = Visibility.Visible;
                DisplayDetailSettingVisibility = Visibility.Visible;
            }
            else if (_trayType == InputTrayInfoType.JbnTray)
            {
                AnatolinaVisibility = Visibility.Collapsed;
                DisplayDetailSettingVisibility = Visibility.Visible;
            }
            else
            {
                AnatolinaVisibility = Visibility.Collapsed;
                DisplayDetailSettingVisibility = Visibility.Collapsed;
            }
        }

        private Visibility andromedaVisibility;
        private Visibility displayDetailSettingVisibility;

        /// <summary>
        /// Created on first read and reused afterwards, so every binding gets the same command
        /// instance.
        /// </summary>
        public DelegateCommand DisplayDetailSettingCommand
        {
            get
            {
                if (_displayDetailSettingCommand == null)
                {
                    _displayDetailSettingCommand = new DelegateCommand(OnDisplayDetailSetting);
                }
                return _displayDetailSettingCommand;
            }
        }

        private void OnDisplayDetailSetting(object obj)
        {
            // Window.GetWindow returns null when the page is not hosted in a window, and that
            // result is passed to both calls below. A null _machineSetting makes the dialog
            // receive InputTrayInfoType.Other.
            var parentWindow = Window.GetWindow(_view);
            //Access Code check
            if (!AccessCodeInputView.ValidateAccessCode(parentWindow))
            {
                // A false result from the access-code check ends here, and no dialog is opened.
                return;
            }
            // The dialog shows the machine's feeder layout (Anatolia or Siberia), not the tray.
            T2DetailView.ShowDialog(parentWindow, _media, _machineSetting == null ? InputTrayInfoType.Other : _machineSetting.InputTrayInfoType);
        }

        /// <summary>
        /// No value on this page is checked, so it always reports its data as valid.
        /// </summary>
        public bool VerifyData()
        {
            return true;
        }

        /// <summary>
        /// The tray number is not used by this page; the tray type given at construction is
        /// enough. The machine setting gives the detail dialog its feeder layout.
        /// </summary>
        public void SettingTrayNumber(string traynumber)
        {
            return;
        }

        /// <summary>
        /// Only the machine setting is stored; _media and its item subscriptions remain those from
        /// the constructor.
        /// </summary>
        public void SettingMachineAndMedia(CustomMedia customeMedia, MachineSetting machineSetting)
        {
            _machineSetting = machineSetting;
        }

        /// <summary>
        /// Fixed help page name, the same for every tray type.
        /// </summary>
        public string GetHelpFileName()
        {
            return "wizard_jam_c.html";
        }
    }
}
