/*
 * Binds a wizard page to six items of a CustomMedia, each fetched by a numeric id through GetItem.
 * Each value property reads or writes its item on every access, so the media object is the only
 * store of setting values. The constructor fills the view's two combo boxes from fixed option
 * tables, bolds each box's default entry, and subscribes to PropertyChanged on every id in
 * propetiesMap. When a subscribed item changes, the handler fires ParameterChangedEvent, re-bolds
 * a dropdown's default entry if its DefaultValue changed, and re-raises the mapped property names
 * so bindings re-read. The two dropdown properties translate between a combo index (Option) and
 * the stored value (Value).
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

using log4net;

using Com.Ralvirix.Obdavia.Model.Common;
using Com.Ralvirix.Obdavia.Model.Media;
using Com.Ralvirix.Obdavia.Model.Setting;
using Com.Ralvirix.Obdavia.Model.Engine;
using Com.Ralvirix.Obdavia.ViewModel;
using Com.Ralvirix.Obdavia.View;
using Com.Ralvirix.Obdavia.View.CommonView;
using Com.Ralvirix.Obdavia.Lang.Properties;
using Com.Ralvirix.Obdavia.Service;


namespace Com.Ralvirix.Obdavia.Wizard.PaperFeedSetting
{
    /// <summary>
    /// VerifyData, SettingTrayNumber, SettingMachineAndMedia and GetHelpFileName at the end are the
    /// IWizardViewModel members.
    /// </summary>
    public class A2JamReductionViewModel : ViewModelBase, IWizardViewModel
    {

        private static readonly ILog log = LogManager.GetLogger(typeof(A2JamReductionViewModel));

        /// <summary>
        /// These item ids are passed to _media.GetItem; the same ids key propetiesMap and choose
        /// which dropdown to re-bold in EngineItem_PropertyChanged.
        /// </summary>
        private const int PaperFeedModeId = 146;
        private const int DeliveryPaperCurlId = 182;
        private const int DoubleFeedDetectionId = 183;
        private const int PaperAttitudeCorrectionId = 184;
        private const int SubscanningRegistrationId = 185;
        private const int ColorPaperDetectionFlashId = 188;

        /// <summary>
        /// Every value property reads and writes items of this object, and the same object is
        /// passed to the detail dialog.
        /// </summary>
        private CustomMedia _media;

        /// <summary>
        /// Used directly to fill and restyle the named combo boxes and to find the owning window
        /// for the access check and the dialog.
        /// </summary>
        private A2JamReductionPageView _view;

        /// <summary>
        /// Option is the combo box index and Value is what gets stored in the item; the
        /// default-bolding code indexes Items by Option, so entries must stay in order from 0. Here
        /// the two match, e.g. the third entry has Option 2 and Value 2.
        /// </summary>
        private DropDownSetting PaperFeedModes = new DropDownSetting
        {
            Values = new List<ListValue>
            {
                    new ListValue(){ DisplayName = Resources.obdavia_advanced_setting_select_0017, Option=0 , Value = 0},
                    new ListValue(){ DisplayName = Resources.obdavia_advanced_setting_select_0018, Option=1 , Value = 1},
                    new ListValue(){ DisplayName = Resources.obdavia_advanced_setting_select_0019, Option=2 , Value = 2},
                    new ListValue(){ DisplayName = Resources.obdavia_advanced_setting_select_0020, Option=3 , Value = 3},
                    new ListValue(){ DisplayName = Resources.obdavia_advanced_setting_select_0021, Option=4 , Value = 4}
            }
        };

        /// <summary>
        /// Same layout as PaperFeedModes with seven entries, Options 0 to 6 matching combo box
        /// positions.
        /// </summary>
        private DropDownSetting DeliveryPaperCurls = new DropDownSetting
        {
            Values = new List<ListValue>
            {
                    new ListValue(){ DisplayName = Resources.obdavia_advanced_setting_select_0053, Option=0 , Value = 0},
                    new ListValue(){ DisplayName = Resources.obdavia_advanced_setting_select_0054, Option=1 , Value = 1},
                    new ListValue(){ DisplayName = Resources.obdavia_advanced_setting_select_0055, Option=2 , Value = 2},
                    new ListValue(){ DisplayName = Resources.obdavia_advanced_setting_select_0056, Option=3 , Value = 3},
                    new ListValue(){ DisplayName = Resources.obdavia_advanced_setting_select_0057, Option=4 , Value = 4},
                    new ListValue(){ DisplayName = Resources.obdavia_advanced_setting_select_0058, Option=5 , Value = 5},
                    new ListValue(){ DisplayName = Resources.obdavia_advanced_setting_select_0059, Option=6 , Value = 6}
            }
        };

        /// <summary>
        /// Maps each subscribed item id to the property names re-raised when that item changes. Ids
        /// with a null list are still subscribed by RegisterEngineChangedItem, so their changes
        /// only fire ParameterChangedEvent, and the null check in the handler skips them. The map
        /// is static and shared by all instances.
        /// </summary>
        private static Dictionary<int, List<string>> propetiesMap = new Dictionary<int, List<string>>
        {
            {
                ColorPaperDetectionFlashId,
                new List<string>
                {
                    "ColorPaperDetectionFlash",
                    "ColorPaperDetectionFlashDefault",
                }
            },
            {
                PaperFeedModeId,
                new List<string>
                {
                    "PaperFeedMode"
                }
            },
            {
                DeliveryPaperCurlId,
                new List<string>
                {
                    "DeliveryPaperCurl"
                }
            },
            {
                PaperAttitudeCorrectionId,
                new List<string>
                {
                    "PaperAttitudeCorrection",
                    "PaperAttitudeCorrectionDefault",
                }
            },
            {
                DoubleFeedDetectionId,
                new List<string>
                {
                    "DoubleFeedDetection",
                    "DoubleFeedDetectionDefault",
                }
            },
            {
                SubscanningRegistrationId,
                new List<string>
                {
                    "SubscanningRegistration",
                    "SubscanningRegistrationDefault",
                }
            },
            { 147, null },
            { 148, null },
            { 149, null },
            { 150, null },
            { 151, null },
            { 152, null },
            { 153, null },
            { 154, null },
            { 155, null },
            { 156, null },
            { 157, null },
            { 158, null },
            { 159, null },
            { 160, null },
            { 161, null },
            { 162, null },
            { 163, null },
            { 164, null },
            { 165, null },
            { 166, null },
            { 167, null },
            { 168, null },
            { 169, null },
            { 170, null },
            { 171, null },
            { 172, null },
            { 173, null },
            { 174, null },
            { 175, null },
            { 176, null }
        };

        /// <summary>
        /// Order matters: _view and _media must be assigned before CreateViewForCombobox, which
        /// adds items to the view's combo boxes and reads default values from the media.
        /// </summary>
        public A2JamReductionViewModel(A2JamReductionPageView view, CustomMedia customeMedia)
        {
            log.Info("A2JamReductionViewModel In.");

            this._view = view;
            this._media = customeMedia;

            this.CreateViewForCombobox();
            this.RegisterEngineChangedItem();
            log.Info("A2JamReductionViewModel Out.");
        }

        /// <summary>
        /// Adds one ComboBoxItem per table entry in table order, so the item at index i matches the
        /// entry with Option i, then bolds each box's default. Each call appends more items, and it
        /// is called only from the constructor.
        /// </summary>
        private void CreateViewForCombobox()
        {
            foreach (var paperFeedMode in PaperFeedModes.Values)
            {
                _view.cbPaperFeedMode.Items.Add(new ComboBoxItem() { Content = paperFeedMode.DisplayName });
            }
            SetupDefaultValueForPaperFeedMode();

            foreach (var deliveryPaperCurl in DeliveryPaperCurls.Values)
            {
                _view.cbDeliveryPaperCurl.Items.Add(new ComboBoxItem() { Content = deliveryPaperCurl.DisplayName });
            }
            SetupDefaultValueForDeliveryPaperCurl();
        }

        /// <summary>
        /// Resets every entry to normal weight, then bolds the entry whose Value equals the item's
        /// DefaultValue, using its Option as the index. Example: DefaultValue 4 matches the entry
        /// with Option 4, so Items[4] turns bold; if no entry matches, all entries stay normal.
        /// </summary>
        private void SetupDefaultValueForDeliveryPaperCurl()
        {
            foreach (ComboBoxItem item in _view.cbDeliveryPaperCurl.Items)
            {
                item.FontWeight = FontWeights.Normal;
            }
            var d = DeliveryPaperCurls.Values.Find(x => x.Value == _media.GetItem(DeliveryPaperCurlId).DefaultValue);
            if (d != null)
            {
                (_view.cbDeliveryPaperCurl.Items[d.Option] as ComboBoxItem).FontWeight = FontWeights.Bold;
            }
        }

        /// <summary>
        /// Same steps as SetupDefaultValueForDeliveryPaperCurl for the feed-mode box; resetting
        /// first keeps an old default from staying bold after DefaultValue changes.
        /// </summary>
        private void SetupDefaultValueForPaperFeedMode()
        {
            foreach (ComboBoxItem item in _view.cbPaperFeedMode.Items)
            {
                item.FontWeight = FontWeights.Normal;
            }
            var d = PaperFeedModes.Values.Find(x => x.Value == _media.GetItem(PaperFeedModeId).DefaultValue);
            if (d != null)
            {
                (_view.cbPaperFeedMode.Items[d.Option] as ComboBoxItem).FontWeight = FontWeights.Bold;
            }
        }

        /// <summary>
        /// Subscribes to every id in propetiesMap, including the ids whose name list is null.
        /// </summary>
        private void RegisterEngineChangedItem()
        {
            foreach (int id in A2JamReductionViewModel.propetiesMap.Keys)
            {
                // Each id must yield an item that is a ModelBase; otherwise the cast gives null
                // and the next line throws.
                var engineItem = this._media.GetItem(id) as ModelBase;
                // Removing first keeps this instance's handler attached at most once per item if
                // the method runs again for the same media.
                engineItem.PropertyChanged -= EngineItem_PropertyChanged;
                engineItem.PropertyChanged += EngineItem_PropertyChanged;
            }
        }

        /// <summary>
        /// Runs for any property change on a subscribed item; ParameterChangedEvent fires first and
        /// on every change, even when sender is not an EngineItem.
        /// </summary>
        private void EngineItem_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            NotifyParameterChanged();
            var engineItem = sender as EngineItem;
            if (engineItem != null)
            {
                // Only a DefaultValue change moves the bold entry inside a combo box; a Value
                // change reaches the box through the re-raised PaperFeedMode or DeliveryPaperCurl
                // binding instead.
                if (e.PropertyName == "DefaultValue")
                {
                    if(engineItem.Id == PaperFeedModeId)
                    {
                        SetupDefaultValueForPaperFeedMode();
                    }
                    else if (engineItem.Id == DeliveryPaperCurlId)
                    {
                        SetupDefaultValueForDeliveryPaperCurl();
                    }
                }
                // Re-raises each mapped name so bound controls re-read the item. Example: a change
                // on DoubleFeedDetectionId raises DoubleFeedDetection and
                // DoubleFeedDetectionDefault, while ids 147 to 176 map to null and raise nothing.
                if (propetiesMap.ContainsKey(engineItem.Id) && propetiesMap[engineItem.Id] != null)
                {
                    propetiesMap[engineItem.Id].ForEach(x => RaisePropertyChanged(x));
                }
            }
        }

        /// <summary>
        /// Raised on every change of a subscribed item, before any property names are re-raised.
        /// </summary>
        public event NotifyParameterChangeDelegate ParameterChangedEvent;
        /// <summary>
        /// Does nothing when no handler is attached.
        /// </summary>
        private void NotifyParameterChanged()
        {
            if (ParameterChangedEvent != null)
            {
                ParameterChangedEvent();
            }
        }

        /// <summary>
        /// Label text made of the localized resource with fixed bracketed text appended; it does
        /// not depend on the media.
        /// </summary>
        public string ColorPaperDetectionFlashName
        {
            get
            {
                return string.Format("{0} [1321-06]", Resources.obdavia_advanced_setting_third_0035);
            }
        }

        /// <summary>
        /// The setter compares through the getter and skips both the write and the notification
        /// when the value is unchanged.
        /// </summary>
        public double ColorPaperDetectionFlash
        {
            get
            {
                return _media.GetItem(ColorPaperDetectionFlashId).Value;
            }

            set
            {
                if (this.ColorPaperDetectionFlash != value)
                {
                    _media.GetItem(ColorPaperDetectionFlashId).Value = value;
                    RaisePropertyChanged();
                }
            }
        }

        /// <summary>
        /// string.Format uses the current culture here, so a default of 1.5 can appear as "1,5" in
        /// some locales.
        /// </summary>
        public string ColorPaperDetectionFlashDefault
        {
            get
            {
                return string.Format("{0}", this._media.GetItem(ColorPaperDetectionFlashId).DefaultValue);
            }
        }

        /// <summary>
        /// Min, Max, Round, Unit and Step are not listed in propetiesMap, so bindings to them are
        /// not refreshed when the item changes.
        /// </summary>
        public double ColorPaperDetectionFlashMin
        {
            get
            {
                return _media.GetItem(ColorPaperDetectionFlashId).Min;
            }
        }

        public double ColorPaperDetectionFlashMax
        {
            get
            {
                return _media.GetItem(ColorPaperDetectionFlashId).Max;
            }
        }

        public int ColorPaperDetectionFlashRound
        {
            get
            {
                return _media.GetItem(ColorPaperDetectionFlashId).Round;
            }
        }

        public string ColorPaperDetectionFlashUnit
        {
            get
            {
                return _media.GetItem(ColorPaperDetectionFlashId).Unit;
            }
        }

        public double ColorPaperDetectionFlashStep
        {
            get
            {
                return _media.GetItem(ColorPaperDetectionFlashId).Step;
            }
        }

        /// <summary>
        /// As with the other Name properties, the bracketed text is fixed and appended to the
        /// localized label.
        /// </summary>
        public string PaperFeedModeName
        {
            get
            {
                return string.Format("{0} [1301-01]", Resources.obdavia_advanced_setting_item_0096);
            }
        }

        /// <summary>
        /// Bound as a combo index: the getter maps the stored Value to its entry's Option, and the
        /// setter maps the chosen Option back to a Value.
        /// </summary>
        public int PaperFeedMode
        {
            get
            {
                var v = PaperFeedModes.Values.FirstOrDefault(x => x.Value == _media.GetItem(PaperFeedModeId).Value);
                // Reading has a side effect: the combo box itself, not an entry, turns bold when
                // the current value equals the default. Example: Value 3 and DefaultValue 3 make
                // the box bold and return index 3.
                if(v.Value ==  _media.GetItem(PaperFeedModeId).DefaultValue)
                {
                    _view.cbPaperFeedMode.FontWeight = FontWeights.Bold;
                }
                else
                {
                    _view.cbPaperFeedMode.FontWeight = FontWeights.Normal;
                }
                return v.Option;
            }

            set
            {
                // Writes only when the mapped value differs, so reselecting the current entry
                // raises no notification.
                var availablePaperFeedMode = PaperFeedModes.Values.FirstOrDefault(x => x.Option == value);
                if (availablePaperFeedMode.Value != this._media.GetItem(PaperFeedModeId).Value)
                {
                    this._media.GetItem(PaperFeedModeId).Value = availablePaperFeedMode.Value;
                    RaisePropertyChanged();
                }
            }
        }

        public string DeliveryPaperCurlName
        {
            get
            {
                return string.Format("{0} [1311-01]", Resources.obdavia_advanced_setting_item_0098);
            }
        }
        /// <summary>
        /// Same index-to-value mapping and box-bolding rule as PaperFeedMode, against the
        /// DeliveryPaperCurls table.
        /// </summary>
        public int DeliveryPaperCurl
        {
            get
            {
                var availableDeliveryPaperCurl = DeliveryPaperCurls.Values.Find
                (
                    x => x.Value == _media.GetItem(DeliveryPaperCurlId).Value
                );
                if (availableDeliveryPaperCurl.Value == _media.GetItem(DeliveryPaperCurlId).DefaultValue)
                {
                    _view.cbDeliveryPaperCurl.FontWeight = FontWeights.Bold;
                }
                else
                {
                    _view.cbDeliveryPaperCurl.FontWeight = FontWeights.Normal;
                }

                return availableDeliveryPaperCurl.Option;
            }

            set
            {
                var availableDeliveryPaperCurl = DeliveryPaperCurls.Values.Find
                (
                    x => x.Option == value
                );
                if (availableDeliveryPaperCurl.Value != this._media.GetItem(DeliveryPaperCurlId).Value)
                {
                    this._media.GetItem(DeliveryPaperCurlId).Value = availableDeliveryPaperCurl.Value;
                    RaisePropertyChanged();
                }
            }
        }

        public string PaperAttitudeCorrectionName
        {
            get
            {
                return string.Format("{0} [1321-02]", Resources.obdavia_advanced_setting_item_0101);
            }
        }

        /// <summary>
        /// The cast drops any fraction of the stored value, so 2.7 reads as 2; because the setter
        /// compares through this getter, setting 2 while 2.7 is stored writes nothing.
        /// </summary>
        public int PaperAttitudeCorrection
        {
            get
            {
                return (int)this._media.GetItem(PaperAttitudeCorrectionId).Value;
            }

            set
            {
                if (this.PaperAttitudeCorrection != value)
                {
                    this._media.GetItem(PaperAttitudeCorrectionId).Value = value;
                    RaisePropertyChanged();
                }
            }
        }

        /// <summary>
        /// Cast the same way as PaperAttitudeCorrection, so the value and its default compare as
        /// integers.
        /// </summary>
        public int PaperAttitudeCorrectionDefault
        {
            get
            {
                return (int)this._media.GetItem(PaperAttitudeCorrectionId).DefaultValue;
            }
        }

        public string DoubleFeedDetectionName
        {
            get
            {
                return string.Format("{0} [1321-01]", Resources.obdavia_advanced_setting_item_0099);
            }
        }

        /// <summary>
        /// Same truncating read and compare-before-write as PaperAttitudeCorrection.
        /// </summary>
        public int DoubleFeedDetection
        {
            get
            {
                return (int)this._media.GetItem(DoubleFeedDetectionId).Value;
            }

            set
            {
                if (this.DoubleFeedDetection != value)
                {
                    this._media.GetItem(DoubleFeedDetectionId).Value = value;
                    RaisePropertyChanged();
                }
            }

        }

        public int DoubleFeedDetectionDefault
        {
            get
            {
                return (int)this._media.GetItem(DoubleFeedDetectionId).DefaultValue;
            }
        }

        public string SubscanningRegistrationName
        {
            get
            {
                return string.Format("{0} [1321-03]", Resources.obdavia_advanced_setting_item_0102);
            }
        }

        /// <summary>
        /// Same truncating read and compare-before-write as PaperAttitudeCorrection.
        /// </summary>
        public int SubscanningRegistration
        {
            get
            {
                return (int)this._media.GetItem(SubscanningRegistrationId).Value;
            }

            set
            {
                if (this.SubscanningRegistration != value)
                {
                    this._media.GetItem(SubscanningRegistrationId).Value = value;
                    RaisePropertyChanged();
                }
            }
        }

        /// <summary>
        /// Re-raised together with SubscanningRegistration whenever that item changes, through
        /// propetiesMap.
        /// </summary>
        public int SubscanningRegistrationDefault
        {
            get
            {
                return (int)this._media.GetItem(SubscanningRegistrationId).DefaultValue;
            }
        }

        private DelegateCommand _displayDetailSettingCommand;
        /// <summary>
        /// Created on first access and then reused, so every binding gets the same command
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

        /// <summary>
        /// Opens the detail dialog only when the access code check on the page's owning window
        /// returns true; otherwise nothing changes.
        /// </summary>
        private void OnDisplayDetailSetting(object obj)
        {
            if(!AccessCodeInputView.ValidateAccessCode(Window.GetWindow(_view)))
            {
                return;
            }
            // The dialog receives the same media object, so edits made there can reach this page
            // through the subscribed PropertyChanged handlers.
            DetailSetting.A2DetailView.ShowDialog(Window.GetWindow(_view), _media);
        }

        /// <summary>
        /// Always returns true, so this page never reports invalid data.
        /// </summary>
        public bool VerifyData()
        {
            return true;
        }

        /// <summary>
        /// The tray number is ignored by this page.
        /// </summary>
        public void SettingTrayNumber(string traynumber)
        {
        }

        /// <summary>
        /// Ignores the new media and machine settings, so _media stays the object given to the
        /// constructor.
        /// </summary>
        public void SettingMachineAndMedia(CustomMedia customeMedia, MachineSetting machineSetting)
        {
        }

        /// <summary>
        /// Fixed help page name for this wizard step.
        /// </summary>
        public string GetHelpFileName()
        {
            return "wizard_jam_a.html";
        }
    }
}
