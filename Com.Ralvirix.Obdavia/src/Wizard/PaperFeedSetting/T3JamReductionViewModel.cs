/*
 * Backs a wizard page of paper-feed settings by exposing numbered items of a CustomMedia as
 * bindable properties. Construction stores the page, media and tray, decides whether the
 * detail-settings button shows, and fills the two combo boxes from fixed option lists with each
 * default entry in bold. It then subscribes to every item in the static id map. After that, any
 * item change fires ParameterChangedEvent, refreshes default styling or button visibility where
 * relevant, and raises PropertyChanged for the properties mapped to that id. Setting values live
 * only in the media items, which the properties read and write on each access.
 */
namespace Com.Ralvirix.Obdavia.Wizard.PaperFeedSetting
{
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;

    using Com.Ralvirix.Obdavia.Lang.Properties;
    using Com.Ralvirix.Obdavia.Model.Common;
    using Com.Ralvirix.Obdavia.Model.Engine;
    using Com.Ralvirix.Obdavia.Model.Enums;
    using Com.Ralvirix.Obdavia.Model.Media;
    using Com.Ralvirix.Obdavia.Model.Setting;
    using Com.Ralvirix.Obdavia.Utility;
    using Com.Ralvirix.Obdavia.View.CommonView;
    using Com.Ralvirix.Obdavia.ViewModel;
    using Com.Ralvirix.Obdavia.Wizard.PaperFeedSetting.DetailSetting;

    using log4net;

    public class T3JamReductionViewModel : ViewModelBase, IWizardViewModel
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(A2JamReductionViewModel));

        /// <summary>
        /// Every setting below reads or writes this media's items by numeric id through GetItem on
        /// each access, so no setting value is cached here.
        /// </summary>
        private CustomMedia _media;

        private T3JamReductionPageView _view;

        private InputTrayInfoType _trayType;

        /// <summary>
        /// Option is the index of the matching ComboBoxItem, because CreateViewForCombobox adds
        /// items in list order. Value is what item 379 stores. Here both run 0 to 4, so choosing
        /// option 3 writes value 3.
        /// </summary>
        private DropDownSetting PaperFeedModes = new DropDownSetting
        {
            Values = new List<ListValue>()
            {
                new ListValue { DisplayName = Resources.obdavia_advanced_setting_select_0017, Option = 0, Value = 0 },
                new ListValue { DisplayName = Resources.obdavia_advanced_setting_select_0018, Option = 1, Value = 1 },
                new ListValue { DisplayName = Resources.obdavia_advanced_setting_select_0019, Option = 2, Value = 2 },
                new ListValue { DisplayName = Resources.obdavia_advanced_setting_select_0020, Option = 3, Value = 3 },
                new ListValue { DisplayName = Resources.obdavia_advanced_setting_select_0021, Option = 4, Value = 4 }
            }
        };

        /// <summary>
        /// Same shape as PaperFeedModes, for item 418, with six entries whose Option and Value both
        /// run 0 to 5.
        /// </summary>
        private DropDownSetting DeliveryPaperCurls = new DropDownSetting
        {
            Values = new List<ListValue>()
            {
                new ListValue { DisplayName = Resources.obdavia_advanced_setting_select_0022, Option = 0, Value = 0 },
                new ListValue { DisplayName = Resources.obdavia_advanced_setting_select_0023, Option = 1, Value = 1 },
                new ListValue { DisplayName = Resources.obdavia_advanced_setting_select_0024, Option = 2, Value = 2 },
                new ListValue { DisplayName = Resources.obdavia_advanced_setting_select_0025, Option = 3, Value = 3 },
                new ListValue { DisplayName = Resources.obdavia_advanced_setting_select_0026, Option = 4, Value = 4 },
                new ListValue { DisplayName = Resources.obdavia_advanced_setting_select_0027, Option = 5, Value = 5 }
            }
        };

        /// <summary>
        /// Maps each watched item id to the property names raised when that item changes. Ids with
        /// a null list (380-409 and 415-417, the detail ids) are watched only so that their changes
        /// fire ParameterChangedEvent and refresh the detail button. The map is static and shared
        /// by all instances, but it is only read.
        /// </summary>
        private static Dictionary<int, List<string>> propetiesMap = new Dictionary<int, List<string>>()
            {
                { 427, new List<string>(){ "ColorPaperDetectionFlash", "ColorPaperDetectionFlashDefault" } },
                { 379, new List<string>(){ "PaperFeedMode" } },
                { 418, new List<string>(){ "DeliveryPaperCurl" } },
                { 423, new List<string>(){ "PaperAttitudeCorrection", "PaperAttitudeCorrectionDefault" } },
                { 424, new List<string>(){ "DoubleFeedDetection", "DoubleFeedDetectionDefault" } },
                { 422, new List<string>(){ "SubscanningRegistration", "SubscanningRegistrationDefault" } },
                { 380, null },
                { 381, null },
                { 382, null },
                { 383, null },
                { 384, null },
                { 385, null },
                { 386, null },
                { 387, null },
                { 388, null },
                { 389, null },
                { 390, null },
                { 391, null },
                { 392, null },
                { 393, null },
                { 394, null },
                { 395, null },
                { 396, null },
                { 397, null },
                { 398, null },
                { 399, null },
                { 400, null },
                { 401, null },
                { 402, null },
                { 403, null },
                { 404, null },
                { 405, null },
                { 406, null },
                { 407, null },
                { 408, null },
                { 409, null },
                { 415, null },
                { 416, null },
                { 417, null }
            };

        /// <summary>
        /// Raised with no arguments on every PropertyChanged of a watched item, whichever property
        /// changed.
        /// </summary>
        public event NotifyParameterChangeDelegate ParameterChangedEvent;

        public T3JamReductionViewModel(T3JamReductionPageView view, CustomMedia customeMedia, InputTrayInfoType trayType)
        {
            using (dev.LogMethod(log))
            {
                this._view = view;
                this._trayType = trayType;
                this._media = customeMedia;

                // Setup button status.
                this.SetupDetailButtonStatus();

                // The fields must already be set, since the combo box setup reads _view and
                // _media. Subscribing comes last, so the handler, which restyles these boxes, can
                // only run once their items exist.
                this.CreateViewForCombobox();

                // Register engine PropertyChanged event.
                this.RegisterEngineChangedItem();
            }
        }

        /// <summary>
        /// Chooses the detail ids for the tray and shows the button if any of them is visible. For
        /// example, on Tray2 with only 416 visible, Any finds it and the button shows. Trays other
        /// than Tray1 and Tray2 check only 417. The method reruns whenever a watched item's
        /// IsVisible changes.
        /// </summary>
        private void SetupDetailButtonStatus()
        {
            // Setup Detail button visibility.
            this.DisplayDetailSettingVisibility = Visibility.Hidden;
            List<int> detailIdList = null;
            if (this._trayType == InputTrayInfoType.Tray1)
            {
                detailIdList = new List<int> { 380, 381, 382, 383, 384, 385, 386, 387, 388, 389, 390, 391, 392, 393, 394, 395, 396, 397, 398, 399, 400, 401, 402, 403, 404, 405, 406, 407, 408, 409 };
            }
            else if (this._trayType == InputTrayInfoType.Tray2)
            {
                detailIdList = new List<int> { 415, 416, 417 };
            }
            else
            {
                detailIdList = new List<int> { 417 };
            }

            // Resetting to Hidden above lets a rerun hide the button again once no listed item is
            // visible.
            if (detailIdList.Any(x => _media.GetItem(x).IsVisible))
            {
                DisplayDetailSettingVisibility = Visibility.Visible;
            }
        }

        /// <summary>
        /// Adds one ComboBoxItem per entry, in list order, so each entry's Option equals its index
        /// in Items; the default-marking calls after each loop rely on that.
        /// </summary>
        private void CreateViewForCombobox()
        {
            // Paper Feed mode
            foreach (var item in PaperFeedModes.Values)
            {
                this._view.cbPaperFeedMode.Items.Add(new ComboBoxItem()
                {
                    Content = item.DisplayName,
                });
            }

            SetupDefaultValueForPaperFeedMode();

            // Delivery Paper curl
            foreach (var item in DeliveryPaperCurls.Values)
            {
                this._view.cbDeliveryPaperCurl.Items.Add(new ComboBoxItem()
                {
                    Content = item.DisplayName,
                });
            }

            SetupDefaultValueForDeliveryPaperCurl();
        }

        /// <summary>
        /// Resets every entry to normal, then bolds the one whose Value equals item 418's
        /// DefaultValue. For example, a default of 2 finds the entry with Option 2 and bolds
        /// Items[2]. If no entry matches, all entries stay normal.
        /// </summary>
        private void SetupDefaultValueForDeliveryPaperCurl()
        {
            // Reset font
            foreach (var item in this._view.cbDeliveryPaperCurl.Items)
            {
                ((ComboBoxItem)item).FontWeight = FontWeights.Normal;
            }

            var value = this.DeliveryPaperCurls.Values.Find(x => (x.Value == this._media.GetItem(418).DefaultValue));
            if (value != null)
            {
                ((ComboBoxItem)this._view.cbDeliveryPaperCurl.Items[value.Option]).FontWeight = FontWeights.Bold;
            }
        }

        /// <summary>
        /// Works like SetupDefaultValueForDeliveryPaperCurl, but for item 379 and the paper feed
        /// mode box.
        /// </summary>
        private void SetupDefaultValueForPaperFeedMode()
        {
            // Reset font
            foreach (var item in this._view.cbPaperFeedMode.Items)
            {
                ((ComboBoxItem)item).FontWeight = FontWeights.Normal;
            }

            var value = this.PaperFeedModes.Values.Find(x => (x.Value == this._media.GetItem(379).DefaultValue));
            if (value != null)
            {
                ((ComboBoxItem)this._view.cbPaperFeedMode.Items[value.Option]).FontWeight = FontWeights.Bold;
            }
        }

        /// <summary>
        /// Removing the handler before adding it keeps a repeated call from attaching it twice for
        /// this instance.
        /// </summary>
        private void RegisterEngineChangedItem()
        {
            foreach (var keyValue in propetiesMap)
            {
                var item = (ModelBase)this._media.GetItem(keyValue.Key);
                item.PropertyChanged -= this.EngineItem_PropertyChanged;
                item.PropertyChanged += this.EngineItem_PropertyChanged;
            }
        }

        /// <summary>
        /// Fires ParameterChangedEvent first, for any sender. Only for an EngineItem does it go on:
        /// it restyles the matching box when 379 or 418 gets a new DefaultValue, and it rechecks
        /// the detail button when IsVisible changes. It then raises the mapped names. For example,
        /// a change on 423 raises PaperAttitudeCorrection and PaperAttitudeCorrectionDefault, while
        /// a change on 390 raises none.
        /// </summary>
        private void EngineItem_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            NotifyParameterChanged();

            var engineItem = sender as EngineItem;
            if (engineItem != null)
            {
                // Change EngineItem's DefaultValue.
                if (e.PropertyName == "DefaultValue")
                {
                    if (engineItem.Id == 379)
                    {
                        // Change combobox's style by default value
                        SetupDefaultValueForPaperFeedMode();
                    }
                    else if (engineItem.Id == 418)
                    {
                        // Change combobox's style by default value
                        SetupDefaultValueForDeliveryPaperCurl();
                    }
                }
                else if (e.PropertyName == "IsVisible")
                {
                    this.SetupDetailButtonStatus();
                }

                if (propetiesMap.ContainsKey(engineItem.Id)
                    && propetiesMap[engineItem.Id] != null)
                {
                    propetiesMap[engineItem.Id].ForEach(x => this.RaisePropertyChanged(x));
                }
            }
        }

        private void NotifyParameterChanged()
        {
            // With no subscriber the event is null, and invoking it then would throw.
            if (ParameterChangedEvent != null)
            {
                ParameterChangedEvent();
            }
        }

        #region Property

        #region ColorPaperDetectionFlash

        /// <summary>
        /// Reads and writes item 427 directly. The setter compares through the getter, so an equal
        /// value neither writes nor notifies.
        /// </summary>
        public double ColorPaperDetectionFlash
        {
            get
            {
                return this._media.GetItem(427).Value;
            }

            set
            {
                if (this.ColorPaperDetectionFlash != value)
                {
                    this._media.GetItem(427).Value = value;
                    this.RaisePropertyChanged("ColorPaperDetectionFlash");
                }
            }
        }

        /// <summary>
        /// Formats the default as text with string interpolation, unlike the numeric defaults of
        /// the other settings.
        /// </summary>
        public string ColorPaperDetectionFlashDefault
        {
            get { return $"{this._media.GetItem(427).DefaultValue}"; }
        }

        /// <summary>
        /// This and the following members pass item 427's limits, rounding, unit and step through
        /// unchanged for the bound control.
        /// </summary>
        public double ColorPaperDetectionFlashMin { get { return this._media.GetItem(427).Min; } }

        public double ColorPaperDetectionFlashMax { get { return this._media.GetItem(427).Max; } }

        public int ColorPaperDetectionFlashRound { get { return this._media.GetItem(427).Round; } }

        public string ColorPaperDetectionFlashUnit { get { return this._media.GetItem(427).Unit; } }

        public double ColorPaperDetectionFlashStep { get { return this._media.GetItem(427).Step; } }

        #endregion

        #region PaperFeedMode

        /// <summary>
        /// Gets or sets the id of Paper Feed Mode droplist.
        /// </summary>
        public int PaperFeedMode
        {
            // Maps item 379's stored value back to its list entry and returns that entry's Option,
            // the combo box index. It also bolds the whole box when the current value equals the
            // default, so the closed box shows whether the default is selected.
            get
            {
                var value = this.PaperFeedModes.Values.FirstOrDefault(x => x.Value == this._media.GetItem(379).Value);
                if (value.Value == this._media.GetItem(379).DefaultValue)
                {
                    this._view.cbPaperFeedMode.FontWeight = FontWeights.Bold;
                }
                else
                {
                    this._view.cbPaperFeedMode.FontWeight = FontWeights.Normal;
                }

                return value.Option;
            }

            // Maps the chosen index back to its stored value. The item is written only when that
            // value differs from the current one, so reselecting the same entry raises nothing.
            set
            {
                var engineItem = this.PaperFeedModes.Values.FirstOrDefault(x => x.Option == value);
                if (engineItem.Value != this._media.GetItem(379).Value)
                {
                    this._media.GetItem(379).Value = engineItem.Value;
                    this.RaisePropertyChanged("PaperFeedMode");
                }
            }
        }

        /// <summary>
        /// Only Tray1 shows this setting; on other trays Collapsed also removes it from the layout
        /// instead of leaving a gap.
        /// </summary>
        public Visibility PaperFeedModeVisibility
        {
            get
            {
                if (this._trayType != InputTrayInfoType.Tray1)
                {
                    return Visibility.Collapsed;
                }
                else
                {
                    return Visibility.Visible;
                }
            }
        }
        #endregion

        #region Delivery Paper Curl

        public int DeliveryPaperCurl
        {
            // Works like the PaperFeedMode getter, but for item 418 and its own box.
            get
            {
                var value = this.DeliveryPaperCurls.Values.Find(x => (x.Value == this._media.GetItem(418).Value));
                if (value.Value == this._media.GetItem(418).DefaultValue)
                {
                    this._view.cbDeliveryPaperCurl.FontWeight = FontWeights.Bold;
                }
                else
                {
                    this._view.cbDeliveryPaperCurl.FontWeight = FontWeights.Normal;
                }

                return value.Option;
            }

            // Works like the PaperFeedMode setter, but writes item 418.
            set
            {
                var engineItem = this.DeliveryPaperCurls.Values.Find(x => x.Option == value);
                if (engineItem.Value != this._media.GetItem(418).Value)
                {
                    this._media.GetItem(418).Value = engineItem.Value;
                    this.RaisePropertyChanged("DeliveryPaperCurl");
                }
            }
        }

        #endregion

        #region PaperAttitudeCorrection

        /// <summary>
        /// The (int) cast drops any fractional part of the stored value. Because the setter
        /// compares through this getter, writing an equal integer does nothing.
        /// </summary>
        public int PaperAttitudeCorrection
        {
            get
            {
                return (int)this._media.GetItem(423).Value;
            }

            set
            {
                if (this.PaperAttitudeCorrection != value)
                {
                    this._media.GetItem(423).Value = value;
                    this.RaisePropertyChanged("PaperAttitudeCorrection");
                }
            }
        }

        /// <summary>
        /// The default is truncated to int in the same way as the value.
        /// </summary>
        public int PaperAttitudeCorrectionDefault { get { return (int)this._media.GetItem(423).DefaultValue; } }

        #endregion

        #region DoubleFeedDetection

        /// <summary>
        /// Same pattern as PaperAttitudeCorrection, for item 424.
        /// </summary>
        public int DoubleFeedDetection
        {
            get
            {
                return (int)this._media.GetItem(424).Value;
            }

            set
            {
                if (this.DoubleFeedDetection != value)
                {
                    this._media.GetItem(424).Value = value;
                    this.RaisePropertyChanged("DoubleFeedDetection");
                }
            }
        }

        public int DoubleFeedDetectionDefault { get { return (int)this._media.GetItem(424).DefaultValue; } }

        #endregion

        #region SubscanningRegistration

        /// <summary>
        /// Same pattern as PaperAttitudeCorrection, for item 422.
        /// </summary>
        public int SubscanningRegistration
        {
            get
            {
                return (int)this._media.GetItem(422).Value;
            }

            set
            {
                if (this.SubscanningRegistration != value)
                {
                    this._media.GetItem(422).Value = value;
                    this.RaisePropertyChanged("SubscanningRegistration");
                }
            }
        }

        public int SubscanningRegistrationDefault { get { return (int)this._media.GetItem(422).DefaultValue; } }

        #endregion

        #region DisplayDetailSetting

        /// <summary>
        /// Unlike the settings, this is page state rather than a media item. It starts Hidden and
        /// is recomputed by SetupDetailButtonStatus.
        /// </summary>
        private Visibility _DisplayDetailSettingVisibility = Visibility.Hidden;

        public Visibility DisplayDetailSettingVisibility
        {
            get
            {
                return this._DisplayDetailSettingVisibility;
            }

            set
            {
                this.SetPropertyAndNotify(ref this._DisplayDetailSettingVisibility, value, "DisplayDetailSettingVisibility");
            }
        }

        private DelegateCommand _displayDetailSettingCommand;

        /// <summary>
        /// Created on first read and reused afterwards, so every binding gets the same command
        /// instance.
        /// </summary>
        public DelegateCommand DisplayDetailSettingCommand
        {
            get
            {
                if (this._displayDetailSettingCommand == null)
                {
                    this._displayDetailSettingCommand = new DelegateCommand(this.OnDisplayDetailSetting);
                }

                return this._displayDetailSettingCommand;
            }
        }

        /// <summary>
        /// Tray1 opens the dialog as T1T2T3; every other tray opens it as T4.
        /// </summary>
        private void OnDisplayDetailSetting(object obj)
        {
            // If access code validation fails, the method returns without opening the dialog; the
            // page's own window is passed as the owner.
            if (!AccessCodeInputView.ValidateAccessCode(Window.GetWindow(_view)))
            {
                return;
            }

            // The dialog gets the same media and tray, so edits made there raise PropertyChanged
            // on the items this page watches. Tray1's detail items (380-409) are the Anatolia page's.
            T3DetailView.ShowDialog(Window.GetWindow(this._view), this._media, this._trayType == InputTrayInfoType.Tray1 ? InputTrayInfoType.T1T2T3 : InputTrayInfoType.T4);
        }
        #endregion

        #endregion

        /// <summary>
        /// Returns true in every case, so this page's check never fails.
        /// </summary>
        public bool VerifyData()
        {
            return true;
        }

        public void SettingTrayNumber(string traynumber)
        {
        }

        public void SettingMachineAndMedia(CustomMedia customeMedia, MachineSetting machineSetting)
        {
        }

        /// <summary>
        /// The help page name is the same for every tray type.
        /// </summary>
        public string GetHelpFileName()
        {
            return "wizard_jam_b.html";
        }
    }
}
