/*
 * Binds one wizard page to a CustomMedia, showing a fixed set of its items, looked up by numeric
 * id, as view properties with labels, ranges and change notification. The constructor sets panel
 * visibility from the tray type and then subscribes to every item listed in propetiesMap. After
 * that, any PropertyChanged from those items calls ParameterChangedEvent and re-raises the
 * matching binding property. Each value property reads and writes the item's Value directly and
 * keeps no copy, so the media is the only state the page holds. A command opens a detail dialog on
 * the same media after an access-code check.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using Com.Ralvirix.Obdavia.Model.Common;
using Com.Ralvirix.Obdavia.View.CommonView;
using Com.Ralvirix.Obdavia.Lang.Properties;
using Properties = Com.Ralvirix.Obdavia.Lang.Properties;
using Com.Ralvirix.Obdavia.ViewModel;
using Com.Ralvirix.Obdavia.Model.Media;
using System.Windows;
using Com.Ralvirix.Obdavia.Model.Setting;
using Com.Ralvirix.Obdavia.Model.Enums;
using Com.Ralvirix.Obdavia.Model.Engine;
using System.Reflection;

namespace Com.Ralvirix.Obdavia.Wizard.PaperFeedSetting
{
    public class A1JamReductionViewModel : ViewModelBase, IWizardViewModel
    {
        /// <summary>
        /// The media whose items every value, label range and command on this page reads and
        /// writes; set once in the constructor.
        /// </summary>
        CustomMedia _media;
        /// <summary>
        /// Only read by RefreshScreen to choose which panels are visible.
        /// </summary>
        InputTrayInfoType _trayType;
        /// <summary>
        /// Used to find the owning window for the access-code check and as the owner of the detail
        /// dialog.
        /// </summary>
        A1JamReductionPageView _view;

        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Maps each watched item id to the binding property re-raised when that item changes. A
        /// null name, as for ids 105, 107 and 108, still subscribes the item, so its changes reach
        /// ParameterChangedEvent, but no binding property is raised for it.
        /// </summary>
        private static Dictionary<int, string> propetiesMap = new Dictionary<int, string>
        {
            { 115,  "PaperFeedOutputPprEdgeDetectionSensingDuration"},
            { 116,  "PaperFeedOutputPprEdgeDetectionSensitivity"},
            { 111,  "PaperFeedOutputSwitchPaperLoadUpperLimit"},
            { 112,  "PaperFeedOutputTwoTrayLCTPaperFeedMode"},
            { 15,   "SkewDetectionDisplayName"},
            { 113,  "PaperFeedOutputDoubleFeedDetect"},
            { 118,  "PaperFeedOutputRegistrationAdjustmentAcrossFeed"},
            { 117,  "PaperFeedOutputRegistJamDetectionWithFeedDirection"},
            { 105,  null},
            { 107,  null},
            { 108,  null},
        };

        public event NotifyParameterChangeDelegate ParameterChangedEvent;

        /// <summary>
        /// customeMedia must return an item for every id in propetiesMap, since
        /// RegisterEngineChangedItem looks each one up and casts it to ModelBase.
        /// </summary>
        public A1JamReductionViewModel(A1JamReductionPageView view, CustomMedia customeMedia, InputTrayInfoType trayType)
        {
            log.Info("A1JamReductionViewModel In.");
            this._view = view;
            this._trayType = trayType;
            this._media = customeMedia;

            // Refresh Screen
            this.RefreshScreen();

            // Register Engine Changed.
            this.RegisterEngineChangedItem();

            log.Info("A1JamReductionViewModel Out.");
        }

        /// <summary>
        /// handle refress process data changed
        /// </summary>
        private void NotifyParameterChanged()
        {
            // With no subscriber the call is skipped instead of invoking a null delegate.
            if (ParameterChangedEvent != null)
            {
                ParameterChangedEvent();
            }
        }

        private void RegisterEngineChangedItem()
        {
            foreach (int modelId in propetiesMap.Keys)
            {
                ModelBase item = (ModelBase)this._media.GetItem(modelId);
                // Removing before adding leaves one subscription per item even if this runs again,
                // so one change is not handled twice.
                item.PropertyChanged -= EngineItem_PropertyChanged;
                item.PropertyChanged += EngineItem_PropertyChanged;
            }
        }

        /// <summary>
        /// Runs for any property change on a watched item, not only Value: the wizard is signalled
        /// first, then the bound property is refreshed.
        /// </summary>
        private void EngineItem_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            //value change will trigger Finish button status.
            NotifyParameterChanged();

            // A sender that is not an EngineItem, or whose id maps to null, has already reached
            // NotifyParameterChanged above but raises no binding property.
            EngineItem item = sender as EngineItem;
            if (item != null && propetiesMap.ContainsKey(item.Id) && propetiesMap[item.Id] != null)
            {
                // For example a change on item 116 raises
                // PaperFeedOutputPprEdgeDetectionSensitivity, so the view re-reads it from the
                // media.
                RaisePropertyChanged(propetiesMap[item.Id]);
            }
        }

        private void RefreshScreen()
        {
            // Only Tray1 shows both the Anatolina panel and the detail-setting area; every other
            // tray type collapses both.
            if (this._trayType == InputTrayInfoType.Tray1)
            { 
                this.AnatolinaVisibility = Visibility.Visible; 
                this.DisplayDetailSettingVisibility =Visibility.Visible;
            }
            else
            { 
                this.AnatolinaVisibility = Visibility.Collapsed; 
                this.DisplayDetailSettingVisibility = Visibility.Collapsed;
            }
        }
     
        #region binding properties
        /// <summary>
        /// Each label joins the resource text and the item id, so text T with id 115 gives "T
        /// [115]"; the invariant culture keeps the number free of locale formatting.
        /// </summary>
        public string PaperFeedOutputPprEdgeDetectionSensingDurationLabel
        {
            get
            {
                return string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0} [{1}]", Properties.Resources.PaperFeedOutputPprEdgeDetectionSensingDuration, 115);
            }
        }

        public string PaperFeedOutputPprEdgeDetectionSensitivityLabel
        {
            get
            {
                return string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0} [{1}]", Properties.Resources.PaperFeedOutputPprEdgeDetectionSensitivity, 116);
            }
        }

        public string PaperFeedOutputSwitchPaperLoadUpperLimitLabel
        {
            get
            {
                return string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0} [{1}]", Properties.Resources.PaperFeedOutputSwitchPaperLoadUpperLimit, 111);
            }
        }
	
		public string PaperFeedOutputTwoTrayLCTPaperFeedModeLabel
        {
            get
            {
                return string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0} [{1}]", Properties.Resources.PaperFeedOutputTwoTrayLCTPaperFeedMode, 112);
            }
        }
	
		public string SkewDetectionDisplayNameLabel
        {
            get
            {
                return string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0} [{1}]", Properties.Resources.SkewDetectionDisplayName, 15);
            }
        }
		
		public string PaperFeedOutputDoubleFeedDetectLabel
        {
            get
            {
                return string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0} [{1}]", Properties.Resources.PaperFeedOutputDoubleFeedDetect, 113);
            }
        }
	
		public string PaperFeedOutputRegistrationAdjustmentAcrossFeedLabel
        {
            get
            {
                return string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0} [{1}]", Properties.Resources.PaperFeedOutputRegistrationAdjustmentAcrossFeed, 118);
            }
        }
	
		public string PaperFeedOutputRegistJamDetectionWithFeedDirectionLabel
        {
            get
            {
                return string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0} [{1}]", Properties.Resources.PaperFeedOutputRegistJamDetectionWithFeedDirection, 117);
            }
        }
	
		
		// PaperFeedOutputPprEdgeDetectionSensingDuration
        public int PaperFeedOutputPprEdgeDetectionSensingDuration
        {
            set
            {
                // Comparing against the getter skips the write and the notification when nothing
                // changes; the int is stored as double and later read back through an int cast.
                if (this.PaperFeedOutputPprEdgeDetectionSensingDuration != value)
                {
                    _media.GetItem(115).Value = (double)value;

                    RaisePropertyChanged("PaperFeedOutputPprEdgeDetectionSensingDuration");
                }
            }
            get
            {
                // The int cast truncates toward zero, so a stored 3.7 reads as 3 and a setter call
                // with 3 then writes nothing.
                return (int)_media.GetItem(115).Value;
            }
        }

        /// <summary>
        /// Maximum, minimum, step, rounding and unit for the sensitivity editor all come from item
        /// 116 itself, so they follow whatever the media defines for it.
        /// </summary>
        public double PaperFeedOutputPprEdgeDetectionSensitivityMax
        {
            get { return _media.GetItem(116).Max; }
        }

        public double PaperFeedOutputPprEdgeDetectionSensitivityMin
        {
            get { return _media.GetItem(116).Min; }
        }

        public double PaperFeedOutputPprEdgeDetectionSensitivityStepChange
        {
            get { return _media.GetItem(116).Step; }
        }

        // PaperFeedOutputPprEdgeDetectionSensitivity
        public double PaperFeedOutputPprEdgeDetectionSensitivity
        {
            set
            {
                if (this.PaperFeedOutputPprEdgeDetectionSensitivity != value)
                {
                    _media.GetItem(116).Value = value;

                    RaisePropertyChanged("PaperFeedOutputPprEdgeDetectionSensitivity");
                }
            }
            get
            {
                // Unlike the other values on this page, this one is read as a double without
                // truncation, so fractional steps are kept.
                return (double)_media.GetItem(116).Value;
            }
        }

        public int PaperFeedOutputPprEdgeDetectionSensitivityRound
        {
            get { return _media.GetItem(116).Round; }
        }

        public string PaperFeedOutputPprEdgeDetectionSensitivityUnit
        {
            get { return _media.GetItem(116).Unit; }
        }

		// PaperFeedOutputSwitchPaperLoadUpperLimit
        public int PaperFeedOutputSwitchPaperLoadUpperLimit
        {
            set
            {
                if (value != this.PaperFeedOutputSwitchPaperLoadUpperLimit)
                {
                    _media.GetItem(111).Value = (double)value;

                    RaisePropertyChanged("PaperFeedOutputSwitchPaperLoadUpperLimit");

                    // Logged only when the value actually changes, after the notification.
                    log.Info("PaperFeedOutputSwitchPaperLoadUpperLimit: " + value.ToString());
                }
            }
            get
            {
                return (int)_media.GetItem(111).Value;
            }
        }

        private Visibility anatolinaVisibility;
        public Visibility AnatolinaVisibility
        {
            set { this.SetPropertyAndNotify(ref anatolinaVisibility, value); }
            get
            {
                return this.anatolinaVisibility;
            }
        }

        private Visibility displayDetailSettingVisibility;
        public Visibility DisplayDetailSettingVisibility
        {
            set { this.SetPropertyAndNotify(ref displayDetailSettingVisibility, value); }
            get
            {
                return this.displayDetailSettingVisibility;
            }
        }

		//PaperFeedOutputTwoTrayLCTPaperFeedMode
        public ObservableCollection<string> PaperFeedOutputTwoTrayLCTPaperFeedModeList
        {
            get
            {
                // A new collection is built on every read, holding the five feed-mode texts in
                // this fixed order.
                return new ObservableCollection<string>()
                    {
                        Properties.Resources.PaperFeedOutputFeedModeStandard,
                        Properties.Resources.PaperFeedOutputModDoubleFdRed,
                        Properties.Resources.PaperFeedOutputMaxDoubleFdRed,
                        Properties.Resources.PaperFeedOutputModNonfdngRed,
                        Properties.Resources.PaperFeedOutputMaxNonfdngRed
                    };
            }
        }

        public int PaperFeedOutputTwoTrayLCTPaperFeedMode
        {
            set
            {
                if (value != this.PaperFeedOutputTwoTrayLCTPaperFeedMode)
                {
                    _media.GetItem(112).Value = (double)value;

                    RaisePropertyChanged("PaperFeedOutputTwoTrayLCTPaperFeedMode");

                    log.Info("PaperFeedOutputTwoTrayLCTPaperFeedMode: " + value.ToString());
                }
            }
            get
            {
                return (int)_media.GetItem(112).Value;
            }
        }
	
		// SkewDetectionDisplayName
        public int SkewDetectionDisplayName
        {
            set
            {
                if (value != this.SkewDetectionDisplayName)
                {
                    _media.GetItem(15).Value = (double)value;

                    RaisePropertyChanged("SkewDetectionDisplayName");

                    log.Info("SkewDetectionDisplayName: " + value.ToString());
                }
            }
            get
            {
                return (int)_media.GetItem(15).Value;
            }
        }
	
		// PaperFeedOutputDoubleFeedDetect
        public int PaperFeedOutputDoubleFeedDetect
        {
            set
            {
                if (value != this.PaperFeedOutputDoubleFeedDetect)
                {
                    _media.GetItem(113).Value = (double)value;

                    RaisePropertyChanged("PaperFeedOutputDoubleFeedDetect");

                    log.Info("PaperFeedOutputDoubleFeedDetect: " + value);
                }
            }
            get
            {
                return (int)_media.GetItem(113).Value;
            }
        }
	
		// PaperFeedOutputRegistrationAdjustmentAcrossFeed
        public int PaperFeedOutputRegistrationAdjustmentAcrossFeed
        {
            set
            {
                if (value != this.PaperFeedOutputRegistrationAdjustmentAcrossFeed)
                {
                    _media.GetItem(118).Value = (double)value;

                    RaisePropertyChanged("PaperFeedOutputRegistrationAdjustmentAcrossFeed");

                    log.Info("PaperFeedOutputRegistrationAdjustmentAcrossFeed: " + value);
                }
            }
            get
            {
                return (int)_media.GetItem(118).Value;
            }
        }
	
		// PaperFeedOutputRegistJamDetectionWithFeedDirection
        public int PaperFeedOutputRegistJamDetectionWithFeedDirection
        {
            set
            {
                if (value != this.PaperFeedOutputRegistJamDetectionWithFeedDirection)
                {
                    _media.GetItem(117).Value = (double)value;

                    RaisePropertyChanged("PaperFeedOutputRegistJamDetectionWithFeedDirection");

                    log.Info("PaperFeedOutputRegistJamDetectionWithFeedDirection: " + value);
                }
            }
            get
            {
                return (int)_media.GetItem(117).Value;
            }
        }
	
        #endregion

        #region binding commands

        DelegateCommand _displayDetailSettingCommand;
        public DelegateCommand DisplayDetailSettingCommand
        {
            get
            {
                // Created on first read and reused after that, so every binding gets the same
                // command instance.
                if (_displayDetailSettingCommand == null)
                {
                    _displayDetailSettingCommand = new DelegateCommand(this.OnDisplayDetailSetting);
                }

                return _displayDetailSettingCommand;
            }
        }

        private void OnDisplayDetailSetting(object obj)
        {
            // The dialog opens only if the access code is accepted; a failed check does nothing.
            if (AccessCodeInputView.ValidateAccessCode(Window.GetWindow(this._view)))
            {
                // The dialog receives this page's media object and the view's window as owner.
                DetailSetting.A1DetailView.ShowDialog(System.Windows.Window.GetWindow(this._view), _media);
            }
        }
        #endregion

        #region IWizardViewModel 成员

        public bool VerifyData()
        {
            // No check is made, so this page never stops the wizard from moving on.
            return true;
        }

        #endregion

        #region IWizardViewModel 成员


        /// <summary>
        /// Has no body; the tray type stays the one given to the constructor.
        /// </summary>
        public void SettingTrayNumber(string traynumber)
        {
        }

        #endregion

        #region IWizardViewModel 成员

        /// <summary>
        /// Has no body; the page keeps the media passed to its constructor.
        /// </summary>
        public void SettingMachineAndMedia(CustomMedia customeMedia, MachineSetting machineSetting)
        {
        }

        #endregion

        #region IWizardViewModel 成员


        public string GetHelpFileName()
        {
            // A fixed help page name, the same for every tray type.
            return "wizard_jam_c.html";
        }

        #endregion
    }
}
