/*
 * Backs the media catalog detail page by wrapping one Media object and exposing its print-control
 * fields as bindable properties, writing each accepted edit straight into that object after range
 * or validity checks. The constructor resolves a machine setting, paper configuration, model info
 * and supported-tray data. CreateGui then builds the custom size, general paper info, paper size
 * list and combo box lists, and only after that is the enabled state of the tab controls computed;
 * each later step reads what an earlier one built. Lengths are stored in millimeter-based tool
 * units and converted to the media's current unit on every get and set. The getters also rewrite
 * the public min/max bounds that the setters clamp against. Changes inside the nested
 * PaperGeneralInfo come back through an event handler that refreshes the tab, duplex and
 * selected-paper properties.
 */
using Com.Ralvirix.Obdavia.Common;
using Com.Ralvirix.Obdavia.Common.DataContainer.Constants;
using Com.Ralvirix.Obdavia.Lang.Properties;
using Com.Ralvirix.Obdavia.Logic;
using Com.Ralvirix.Obdavia.Model.Enums;
using Com.Ralvirix.Obdavia.Model.Machine;
using Com.Ralvirix.Obdavia.Model.Media;
using Com.Ralvirix.Obdavia.Model.ModelInfo;
using Com.Ralvirix.Obdavia.Model.Paper;
using Com.Ralvirix.Obdavia.Model.Setting;
using Com.Ralvirix.Obdavia.Service;
using Com.Ralvirix.Obdavia.Service.Repositories.Machines;
using Com.Ralvirix.Obdavia.Utility;
using Com.Ralvirix.Obdavia.ViewModel;
using static Com.Ralvirix.Obdavia.ViewModel.ModelContainer;
using log4net;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace Com.Ralvirix.Obdavia.MediaDetail
{
    /// <summary>
    /// A view-model class for a media's information.
    /// </summary>
    public class MediaCatalogControlInfoViewModel : ViewModelBase, IDetailViewModel, Engine.IEngineParamsInitRelatedModel
    {

        private static readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        #region Members

        /// <summary>
        /// The media being edited; every property reads from and writes into it or its
        /// PrintControl, and the view model keeps no separate copy, so accepted edits land on this
        /// instance at once.
        /// </summary>
        private Model.Media.Media _media;

        /// <summary>
        /// Whether the custom width/height inputs are enabled; true only while the media's size
        /// code is the indeterminate (custom) size, kept in step by the constructor and by
        /// SelectedStandardPaperSize.
        /// </summary>
        private bool _customSizeEnable = false;

        /// <summary>
        /// Wizard mode passed in; it decides edit mode in the constructor and whether the
        /// registration name may be changed.
        /// </summary>
        private WizardType _wizardType;

        /// <summary>
        /// Owner page; ApplyChanged uses it to focus the registration name box after a failed
        /// check.
        /// </summary>
        private MediaCatalogControlInfoPage _window;

        #endregion

        #region Constants

        /// <summary>
        /// Custom-size limits in millimeters; the inch limits below are close to these divided by
        /// 25.4, e.g. 100 / 25.4 ≈ 3.94 and 330 / 25.4 ≈ 12.99.
        /// </summary>
        private const double mmMaxCustomSizeX = 330;
        private const double mmMinCustomSizeX = 100;
        private const double mmMaxCustomSizeY = 487;
        private const double mmMinCustomSizeY = 140;

        /// <summary>
        /// Spin step returned by StepChange: 1 for millimeters and 0.1 for any other unit.
        /// </summary>
        private const double mmStepChange = 1;
        private const double incStepChange = 0.1;

        private const double inchMaxCustomSizeX = 13.00;
        private const double inchMaxCustomSizeY = 19.20;
        private const double inchMinCustomSizeX = 3.94;
        private const double inchMinCustomSizeY = 5.50;

        /// <summary>
        /// These public bounds start in millimeters, but the IndexShift and TextOnTab getters
        /// overwrite them with millimeter or inch values matching the media's unit. The setters
        /// clamp against whatever a getter last stored, so a setter works in the right unit only
        /// after its getter has run once in that unit.
        /// </summary>
        public double IndexShiftMax = mmIndexShiftMax;
        public double TopMarginMax = mmTopMarginMax;
        public double TabWidhtHeightMin = mmTabWidhtHeightMin;
        public double TabWidhtHeightMax = mmTabWidhtHeightMax;
        /// <summary>
        /// Allowed number of tabs; IndexNum's getter resets stored values outside 1–99 to 1, and
        /// its setter clamps input into the range.
        /// </summary>
        public const int IndexNumMin = 1;
        public const int IndexNumMax = 99;
        /// <summary>
        /// Millimeter ranges: index shift 0–15, top margin 0–254, tab width and height 2.54–15. The
        /// getters lift stored values below a minimum up to it and write that back to the media.
        /// </summary>
        private const double mmIndexShiftMin = 0;
        private const double mmIndexShiftMax = 15;
        public double IndexShiftMin = mmIndexShiftMin;
        private const double mmTopMarginMin = 0;
        private const double mmTopMarginMax = 254;
        public double TopMarginMin = mmTopMarginMin;
        private const double mmTabWidhtHeightMin = 2.54;
        private const double mmTabWidhtHeightMax = 15;

        #endregion

        /// <summary>
        /// Label list for quick search, built on the first SeachDetailInfo call and reused
        /// afterwards.
        /// </summary>
        private List<string> _searchDictionary = null;

        /// <summary>
        /// Machine context for this media; when none is passed in, the constructor builds one from
        /// the media's own machine, model and destination.
        /// </summary>
        private MachineSetting _machineSetting;

        /// <summary>
        /// Backing field of GeneralInfo; its setter moves the PropertyChanged subscription from the
        /// old instance to the new one.
        /// </summary>
        private PaperGeneralInfo _generalInfo = null;

        /// <summary>
        /// Paper configuration for the resolved machine setting; it supplies the supported-tray
        /// data.
        /// </summary>
        private PaperConfiguration _paperConfig;

        /// <summary>
        /// Sizes offered by the size combo box; when custom size is supported, the indeterminate
        /// entry sits at index 0.
        /// </summary>
        private ObservableCollection<StandardPaperSize> _standardPaperSizeList;

        /// <summary>
        /// Current size selection; in edit mode a new selection writes its code into the media.
        /// </summary>
        private StandardPaperSize _selectedStandardPaperSize;

        /// <summary>
        /// Paper library reader; it answers whether duplex is supported for the current machine,
        /// destination and print control.
        /// </summary>
        private PaperLibraryReader _reader;

        /// <summary>
        /// Holds the custom-size dimensions and feed orientation; created in CreateGui and read by
        /// CustomSizeMain and CustomSizeSub.
        /// </summary>
        private Model.Paper.CustomSize _customSize;
        /// <summary>
        /// Model info for the machine and model; the source of InitializePaperSizeChanges.
        /// </summary>
        private IModelInfo _modelInfo;
        /// <summary>
        /// Tray capabilities for this media's assigned trays; they decide whether the custom size
        /// entry is offered and supply the paper size list.
        /// </summary>
        private ISupportedTrayData _supportedTrayData;

        /// <summary>
        /// Sync status of this media.
        /// </summary>
        private bool _isSyncronizable;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="window">Owner page.</param>
        /// <param name="media">Target media.</param>
        /// <param name="wizardType">Wizard type.</param>
        /// <param name="machineSetting">Machine setting.</param>
        public MediaCatalogControlInfoViewModel(MediaCatalogControlInfoPage window, Media media, WizardType wizardType, MachineSetting machineSetting)
        {
            // Order matters here. The media is stored before a fallback machine setting reads it,
            // and the paper configuration is needed for the tray data. PrintControl must be
            // non-null before CreateGui. CreateGui must run before ChangeTabSettingItemStatus,
            // because that method reads TabPrintingMethodCollection, which CreateGui builds.
            this._window = window;
            this._wizardType = wizardType;
            // At this point IsEditMode still holds its default of true; the value is replaced
            // further down by the custom size check.
            this.CustomSizeEnable = this.IsEditMode;
            this._media = media;
            this._machineSetting = machineSetting;
            this._reader = PaperLibraryReader.GetInstance();

            // Viewing a reference is read-only; every other wizard type edits. Edit mode is
            // settled before CreateGui, so the size selection made there follows the edit-mode
            // rule in SelectedStandardPaperSize.
            if (wizardType == WizardType.ViewReference || wizardType == WizardType.ViewReference)
            {
                this.IsEditMode = false;
            }
            else
            {
                this.IsEditMode = true;
            }

            // Without a given setting, a minimal one is built from the media with no external
            // control, so the rest of the constructor can read _machineSetting without null
            // checks.
            if (this._machineSetting == null)
            {
                this._machineSetting = new MachineSetting()
                {
                    Machine = this._media.Machine,
                    MachineModel = media.MachineModel,
                    Destination = media.Destination,
                    ExternalType = ExternalControlType.None
                };
            }

            // The media may become synchronized only while the count of synced media for this
            // machine is below its catalog limit, e.g. 9 synced with a limit of 10 gives true and
            // 10 gives false. The result is computed once here and is false when the setting has
            // no Guid.
            if (this._machineSetting?.Guid != null)
            {
                this._isSyncronizable = MediaContainer.GetSyncMediaCount(this._machineSetting.Guid) < this._machineSetting.CatalogMaxEntries;
            }
            else
            {
                this._isSyncronizable = false;
            }

            // Paper configuration and model info both come from the resolved machine setting, so
            // they also work when that setting was built above.
            this._paperConfig = new PaperConfigurationService(null).GetPaperConfiguration(this._machineSetting);
            this._modelInfo = new ModelInfoFactory().Create(this._machineSetting.Machine, this._machineSetting.MachineModel, string.Empty);

            // Guarantees a PrintControl, since nearly every property below reads through it.
            if (this._media.PrintControl == null)
            {
                this._media.PrintControl = new Model.Media.Control();
            }

            // Custom width/height become editable only when the media's stored size code is the
            // indeterminate size; this replaces the value set earlier.
            this.CustomSizeEnable = this._media.PrintControl.PaperSizeCode == (uint)Com.Ralvirix.Obdavia.Model.Enums.PaperSize.Indeterminate;

            // Only custom media know their assigned trays; other media pass null here.
            this._supportedTrayData = this._paperConfig.GetSupportedTrayData(this.getAssignedTrays(this._media));

            this.CreateGui();

            // The tab printing method row stays visible only for Kurofune media.
            if (!(this._media is KurofuneMedia))
            {
                this.TabPrintingMethodVisibility = Visibility.Collapsed;
            }

            // Decides which tab controls are enabled; in view mode it disables them all.
            ChangeTabSettingItemStatus(this.IsEditMode);
        }

        /// <summary>
        /// Machine repository.
        /// </summary>
        private IMachineRepository _machineRepository = null;
        /// <summary>
        /// Machine repository.
        /// </summary>
        public IMachineRepository MachineRepository
        {
            get
            {
                // Lazily takes the shared repository instance on the first read, unless one was
                // assigned through the setter first.
                if (this._machineRepository == null)
                {
                    this._machineRepository = Com.Ralvirix.Obdavia.Service.Repositories.Machines.MachineRepository.GetInstance();
                }

                return this._machineRepository;
            }
            set
            {
                this._machineRepository = value;
            }
        }

        /// <summary>
        /// Tab method choices built in CreateGui: non-custom media get only None (2), custom media
        /// get Shift (0), and Kurofune media also get TextOnTab (1) and None (2).
        /// </summary>
        private ObservableCollection<ComboBoxItemModel> _TabPrintingMethodCollection;
        /// <summary>
        /// Property for registering UI list content of Tab printing method.
        /// </summary>
        public ObservableCollection<ComboBoxItemModel> TabPrintingMethodCollection
        {
            get { return this._TabPrintingMethodCollection; }
            set { this.SetPropertyAndNotify(ref this._TabPrintingMethodCollection, value, nameof(this.TabPrintingMethodCollection)); }
        }

        /// <summary>
        /// Status choices: a single certified entry (0) for non-custom media, or initialized (1),
        /// testing (2) and released (3) for custom media.
        /// </summary>
        private ObservableCollection<ComboBoxItemModel> _mediaStatusList;
        /// <summary>
        /// Display media status list
        /// </summary>
        public ObservableCollection<ComboBoxItemModel> MediaStatusList
        {
            get { return this._mediaStatusList; }
            set { this.SetPropertyAndNotify(ref this._mediaStatusList, value, nameof(this.MediaStatusList)); }
        }

        /// <summary>
        /// Two sync entries, off (0) and on (1), matched against CustomMedia.SynchState.
        /// </summary>
        private ObservableCollection<ComboBoxItemModel> _MachineSyncStatusList;
        /// <summary>
        /// Display sync. status with machine list
        /// </summary>
        public ObservableCollection<ComboBoxItemModel> MachineSyncStatusList
        {
            get { return this._MachineSyncStatusList; }
            set { this.SetPropertyAndNotify(ref this._MachineSyncStatusList, value, nameof(this.MachineSyncStatusList)); }
        }

        /// <summary>
        /// Get IndexShift combobox options.
        /// </summary>
        public ObservableCollection<string> IndexShiftList
        {
            get
            {
                // Builds a new collection from the display names on every read.
                return new ObservableCollection<string>(IndexShiftQualityTypeName.GetDisplayNames());
            }
        }
        /// <summary>
        /// Get list for select duplex print.
        /// </summary>
        public ObservableCollection<string> DuplexPrintList
        {
            get
            {
                // Index 0 is the No item and index 1 the Yes item, matching the 0/1 values of
                // DuplexPrint.
                return new ObservableCollection<string>()
                {
                    Resources.MediaDetailMediaCatalogApplyDuplexNo,
                    Resources.MediaDetailMediaCatalogApplyDuplexYes
                };
            }
        }
        /// <summary>
        /// Get list for select status of paper select.
        /// </summary>
        public ObservableCollection<string> SelectPaperStateList
        {
            get
            {
                // Index 0 is Off and index 1 is On, matching the 0/1 values of SelectPaperState.
                return new ObservableCollection<string>()
                {
                    Resources.MediaDetailMediaCatalogApplyAutoPaperSelectOff,
                    Resources.MediaDetailMediaCatalogApplyAutoPaperSelectOn
                };
            }
        }

        /// <summary>
        /// Max size of letters for User Specific fields.
        /// </summary>
        public int UserSpecificMaxLength
        {
            get
            {
                // Maximum length enforced by the UserSpecific1 and UserSpecific2 setters.
                return 64;
            }
        }


        public double StepChange
        {
            get
            {
                // Millimeters step by 1; any other unit steps by 0.1.
                if (this._media.PaperSizeUnit != PaperSizeUnit.Millimeter)
                {
                    return incStepChange;
                }
                else
                {
                    return mmStepChange;
                }
            }
        }
        /// <summary>
        /// Exposes the edited media instance itself, not a copy.
        /// </summary>
        public Media Media
        {
            get
            {
                return _media;
            }
        }

        /// <summary>
        /// Paper general information
        /// </summary>
        public PaperGeneralInfo GeneralInfo
        {
            get
            {
                return this._generalInfo;
            }
            private set
            {
                // Unhooks the previous instance so it stops forwarding changes, then stores and
                // hooks the new one; CreateGui is the only place that assigns this.
                if (this._generalInfo != null)
                {
                    this._generalInfo.PropertyChanged -= generalInfo_PropertyChanged;
                }

                this.SetPropertyAndNotify(ref this._generalInfo, value, nameof(GeneralInfo));

                this._generalInfo.PropertyChanged += generalInfo_PropertyChanged;
            }
        }

        /// <summary>
        /// Thickness info built from the media in CreateGui.
        /// </summary>
        PaperThicknessInfo _thicknessInfo;
        /// <summary>
        /// Paper thickness information
        /// </summary>
        public PaperThicknessInfo ThicknessInfo
        {
            get { return this._thicknessInfo; }
            set { this._thicknessInfo = value; }
        }

        /// <summary>
        /// Maker name
        /// </summary>
        public string MakerName
        {
            get
            {
                return _media.PrintControl.MakerName;
            }
            set
            {
                // An invalid name is dropped without notice, and the media keeps its previous
                // value.
                if (PropertyValidator.IsValidMakerName(value))
                {
                    SetPropertyAndNotify(_media.PrintControl, "MakerName", value, "MakerName");
                }
            }
        }

        /// <summary>
        /// Visibility of maker name.
        /// </summary>
        public Visibility MakerNameVisibility
        {
            get
            {
                // The maker name row shows only for three listed machine values; any other machine
                // hides it.
                if (_media.Machine == Machines.IM_C600 || _media.Machine == Machines.IM_C800 || _media.Machine == Machines.IM_C830)
                {
                    return Visibility.Visible;
                }

                return Visibility.Collapsed;
            }
        }

        /// <summary>
        /// When PaperSizeUnit to I use the following units
        /// </summary>
        public string TextOnTabUnitLabel
        {
            get
            {
                // Any unit other than millimeters gets the inch label.
                if (this._media.PaperSizeUnit == PaperSizeUnit.Millimeter)
                {
                    return Resources.MediaDetailExControlPrintRegistrationPaperFeedMm;
                }

                return Resources.MediaDetailExControlPrintRegistrationPaperFeedInc;
            }
        }

        /// <summary>
        /// The tab-related enable flags all start true; ChangeTabSettingItemStatus sets them from
        /// edit mode, paper type and tab method.
        /// </summary>
        private bool _textOnTabSettingEnable = true;
        /// <summary>
        /// Edit to a-b-c selection
        /// </summary>

        public bool TextOnTabSettingEnable
        {
            get
            {
                return _textOnTabSettingEnable;
            }
            set
            {
                this.SetPropertyAndNotify(ref this._textOnTabSettingEnable, value, nameof(this.TextOnTabSettingEnable));
            }
        }

        private bool _tabNumberEnable = true;

        public bool TabNumberEnable
        {
            get
            {
                return _tabNumberEnable;
            }
            set
            {
                this.SetPropertyAndNotify(ref this._tabNumberEnable, value, nameof(this.TabNumberEnable));
            }
        }

        private bool _indexShiftEnable = true;
        /// <summary>
        /// Edit to the IndexShift selection
        /// </summary>
        public bool IndexShiftEnable
        {
            get
            {
                return _indexShiftEnable;
            }
            set
            {
                this.SetPropertyAndNotify(ref this._indexShiftEnable, value, nameof(this.IndexShiftEnable));
            }
        }

        /// <summary>
        /// Left at the default Visible for Kurofune media; the constructor collapses it for every
        /// other media.
        /// </summary>
        private Visibility _tabPrintingMethodVisibility;

        /// <summary>
        /// To IJP, hide the Tab Method.
        /// </summary>
        public Visibility TabPrintingMethodVisibility
        {
            get
            {
                return _tabPrintingMethodVisibility;
            }
            set
            {
                this.SetPropertyAndNotify(ref this._tabPrintingMethodVisibility, value, nameof(this.TabPrintingMethodVisibility));
            }
        }

        private bool _tabPrintingMethodEnable;

        /// <summary>
        /// Output method of tabs Settings
        /// If it is available in other than Kurofune, delete this field.
        /// </summary>
        public bool TabPrintingMethodEnable
        {
            get
            {
                return this._tabPrintingMethodEnable;
            }
            set
            {
                this.SetPropertyAndNotify(ref this._tabPrintingMethodEnable, value, nameof(this.TabPrintingMethodEnable));
            }
        }

        /// <summary>
        /// Output method of tabs Settings
        /// If it is available in other than Kurofune, Modify the definition.
        /// </summary>
        public ComboBoxItemModel TabPrintingMethod
        {
            get
            {
                // Kurofune media pick the entry whose value equals their stored TabMethod. Other
                // media get the Shift entry if it is listed, or else the first entry, e.g. the
                // single None entry of non-custom media.
                if (this._media is KurofuneMedia)
                {
                    return this.TabPrintingMethodCollection.FirstOrDefault(x => (int)x.NumericalValue == (int)(this._media as KurofuneMedia).TabMethod);
                }
                return this.TabPrintingMethodCollection.FirstOrDefault(x => (int)x.NumericalValue == (int)TabMethod.Shift) ?? this.TabPrintingMethodCollection.FirstOrDefault();
            }
            set
            {
                // Only Kurofune media store the chosen method. For any media, the enable state of
                // the tab controls is then recomputed from GeneralInfo's paper type.
                if (this._media is KurofuneMedia)
                {
                    var media = this._media as KurofuneMedia;
                    this.SetPropertyAndNotify(media, nameof(media.TabMethod), (TabMethod)(int)value.NumericalValue, nameof(this.TabPrintingMethod));
                }
                ChangeTabSettingItemStatus(this.GeneralInfo?.PaperType?.Code == PaperTypeCode.Tab);
            }
        }

        /// <summary>
        /// Starts visible; CreateGui collapses it for media that is not CustomMedia.
        /// </summary>
        private Visibility _machineSyncStatusVisible = Visibility.Visible;
        /// <summary>
        /// Indicates whether Sync. status item is visible.
        /// </summary>
        public Visibility MachineSyncStatusVisible
        {
            get
            {
                return this._machineSyncStatusVisible;
            }
            set
            {
                this.SetPropertyAndNotify(ref this._machineSyncStatusVisible, value, nameof(this.MachineSyncStatusVisible));
            }
        }

        /// <summary>
        /// Gets or sets custom paper size unit option.
        /// </summary>
        public PaperSizeUnit CustomPaperSizeUnitOption
        {
            get
            {
                return this._media.PaperSizeUnit;
            }
            set
            {
                // Only a real unit change writes the media. It then raises every property shown in
                // that unit, so the bound getters run again and reset the bounds fields to the new
                // unit before further input is clamped.
                if (this._media != null && this._media.PaperSizeUnit != value)
                {
                    // Property should be notified to UI to refresh the value display.
                    this.SetPropertyAndNotify(this._media, "PaperSizeUnit", value, "CustomPaperSizeUnitOption");
                    // Refresh value of other related properties.
                    this.RaisePropertyChanged("CustomSizeMain");
                    this.RaisePropertyChanged("CustomSizeSub");
                    this.RaisePropertyChanged("TextOnTabUnitLabel");
                    this.RaisePropertyChanged("IndexShift");
                    this.RaisePropertyChanged("TextOnTabTopMargin");
                    this.RaisePropertyChanged("TextOnTabTabWidth");
                    this.RaisePropertyChanged("TextOnTabTabHeight");
                    this.RaisePropertyChanged("StepChange");
                }
            }
        }

        /// <summary>
        /// Media status
        /// </summary>
        public ComboBoxItemModel MediaStatus
        {
            get
            {
                // Finds the entry that matches the media's State. When none matches, e.g. a custom
                // media with State 0 against entries 1–3, the first entry is shown and its value
                // is written back, so reading this property can change the media.
                var status = this.MediaStatusList.FirstOrDefault(x => x.NumericalValue == this._media.State);
                if (status == null)
                {
                    // If not found status matching, use status of first item instead.
                    status = this.MediaStatusList[0];
                    this._media.State = (int)status.NumericalValue;
                }

                return status;
            }
            set
            {
                // Stores the chosen entry's numeric value as the media state.
                this.SetPropertyAndNotify(this._media, "State", (int)value.NumericalValue, "MediaStatus");
            }
        }

        /// <summary>
        /// Media status
        /// </summary>
        public ComboBoxItemModel MachineSyncStatus
        {
            get
            {
                // Custom media map SynchState true to entry 1 and false to entry 0; any other
                // media always shows the off entry 0.
                if (this._media is CustomMedia)
                {
                    return this.MachineSyncStatusList.FirstOrDefault(x => x.NumericalValue == (((this._media as CustomMedia).SynchState) ? 1 : 0));
                }

                return this.MachineSyncStatusList.FirstOrDefault(x => x.NumericalValue == 0);
            }
            set
            {
                // Only custom media hold a sync state; for any other media the selection is
                // ignored.
                if (this._media is CustomMedia)
                {
                    var media = (CustomMedia)this._media;
                    this.SetPropertyAndNotify(media, "SynchState", (value.NumericalValue == 1), "MachineSyncStatus");
                }
            }
        }

        /// <summary>
        /// Indicates whether this panel's sync. indicator status is editable.
        /// </summary>
        public bool EditableSyncStatus
        {
            get
            {
                // Outside edit mode, and for media that is not CustomMedia, the sync status is
                // locked.
                if (!IsEditMode)
                {
                    return false;
                }

                var media = _media as CustomMedia;
                if (media == null)
                {
                    return false;
                }

                if (media.SynchState)
                {
                    // If current mode is edit mode and currently panel's indicator is ON, this panel can switch back to OFF.
                    return true;
                }

                // When panel is indicated as OFF, only when it satisfies synchronization conditions, then sync. status is editable.
                return this._isSyncronizable;
            }
        }

        /// <summary>
        ///  Evaluation results management tool version
        /// </summary>
        public byte EvaluationResultsVersion
        {
            get
            {
                return this._media.PrintControl.MqpEvaluationResultsManagementVersion;
            }
            set
            {
                // Accepts 0 to 99; larger byte values are ignored, and the previous version stays.
                if (value >= 0 && value <= 99)
                {
                    SetPropertyAndNotify(_media.PrintControl, "MqpEvaluationResultsManagementVersion", value, "EvaluationResultsVersion");
                }
            }
        }

        /// <summary>
        ///  Media catalog name
        /// </summary>
        public string MediaCatalogName
        {
            get
            {
                return _media.PrintControl.MediaName;
            }
            set
            {
                // An invalid catalog name is dropped, and the media keeps its previous name.
                if (PropertyValidator.IsValidMediaCatalogName(value))
                {
                    SetPropertyAndNotify(_media.PrintControl, "MediaName", value, "MediaCatalogName");
                }
            }
        }

        /// <summary>
        /// Indicates whether user can change user registration name.
        /// </summary>
        public bool CanChangeUserReistrationName
        {
            get
            {
                // Creating new or customizing always allows renaming; in other modes the media
                // itself decides.
                return this._wizardType == WizardType.CreateNew || this._wizardType == WizardType.Customize || this._media.CanChangeRegistrationName();
            }
        }

        /// <summary>
        /// Defaults to true; the constructor sets it from the wizard type, and EditData turns it
        /// back on.
        /// </summary>
        private bool _isEditMode = true;

        public bool IsEditMode
        {
            get
            {
                return _isEditMode;
            }
            set
            {
                this.SetPropertyAndNotify(ref this._isEditMode, value, nameof(this.IsEditMode));
                // EditableSyncStatus depends on edit mode, so it is raised together with it.
                this.RaisePropertyChanged("EditableSyncStatus");
            }
        }

        public bool CustomSizeEnable
        {
            get
            {
                return _customSizeEnable;
            }
            set
            {
                this.SetPropertyAndNotify(ref this._customSizeEnable, value, nameof(this.CustomSizeEnable));
            }
        }

        public bool IsUserOriginalMedia
        {
            get
            {
                // True when the media's MqpStatus marks it as user-created.
                return this._media.MqpStatus == MqpStatus.UserCreate;
            }
        }

        private bool _isDuplexSupported;
        public bool IsDuplexSupported
        {
            get
            {
                return this._isDuplexSupported;
            }
            set
            {
                this.SetPropertyAndNotify(ref this._isDuplexSupported, value, nameof(this.IsDuplexSupported));
                // When duplex becomes unsupported, the media's two-sided flag is cleared through
                // DuplexPrint, so that flag is not kept on for an unsupported combination.
                if (!value)
                {
                    this.DuplexPrint = 0;
                }
            }
        }

        /// <summary>
        /// Select paper on a printing device based on user settings and History of output jobs.
        /// </summary>
        public byte SelectPaperState
        {
            get
            {
                // Maps the PaperAutoSelect flag to 0 (off) or 1 (on), the indexes of
                // SelectPaperStateList.
                if (!this._media.PrintControl.PaperAutoSelect)
                {
                    return 0;
                }
                return 1;
            }
            set
            {
                // Only 1 turns auto-select on; any other byte turns it off.
                this.SetPropertyAndNotify(this._media.PrintControl, "PaperAutoSelect", (value == 1), "SelectPaperState");
            }
        }

        /// <summary>
        /// Duplex print (double-sided printing) of the PaperType.
        /// </summary>
        public byte DuplexPrint
        {
            get
            {
                if (!this._media.PrintControl.TwoSidedPrinting)
                {
                    return 0;
                }
                return 1;
            }
            set
            {
                // Skips the write and the notification when the flag already matches; any value
                // other than 1 means off.
                if (this._media.PrintControl.TwoSidedPrinting == (value == 1))
                {
                    return;
                }
                this.SetPropertyAndNotify(this._media.PrintControl, "TwoSidedPrinting", (value == 1), "DuplexPrint");
            }
        }

        /// <summary>
        /// TextOnTab top margin
        /// </summary>
        public double TextOnTabTopMargin
        {
            get
            {
                double mm = 0;
                // Non-Kurofune media have no top margin and read as 0. For Kurofune media the
                // stored tool-size value is converted to millimeters, raised to the minimum if
                // below it (and written back), then converted to inches if needed, with the bounds
                // fields set in the same unit. Unlike width and height, the result is not clamped
                // to the maximum here.
                if (this._media is KurofuneMedia)
                {
                    mm = (this._media as KurofuneMedia).TopMargin.ToMillFromToolSize();

                    // At the initial time, it is to display a valid value.
                    if (mm < mmTopMarginMin)
                    {
                        (this._media as KurofuneMedia).TopMargin = mmTopMarginMin.ToToolSizeFromMilli();
                        mm = mmTopMarginMin;
                    }

                    if (this._media.PaperSizeUnit == PaperSizeUnit.Inch)
                    {
                        mm = mm.ToInchFromMm();
                        TopMarginMin = mmTopMarginMin.ToInchFromMm();
                        TopMarginMax = mmTopMarginMax.ToInchFromMm();
                    }
                    else
                    {
                        TopMarginMin = mmTopMarginMin;
                        TopMarginMax = mmTopMarginMax;
                    }
                }

                return mm;
            }

            set
            {
                // Clamps in the display unit first, then converts inches to millimeters and stores
                // tool units. Raising the property again makes the box show the clamped value.
                // Non-Kurofune media store nothing.
                var tmpmm = CommonUtils.AdjustValue(value, TopMarginMin, TopMarginMax);
                if (this._media is KurofuneMedia)
                {
                    if (this._media.PaperSizeUnit == PaperSizeUnit.Inch)
                    {
                        tmpmm = tmpmm.ToMmFromInch();
                    }

                    (this._media as KurofuneMedia).TopMargin = tmpmm.ToToolSizeFromMilli();
                    this.RaisePropertyChanged("TextOnTabTopMargin");
                }
            }
        }

        /// <summary>
        /// TextOnTab tab width
        /// </summary>
        public double TextOnTabTabWidth
        {
            get
            {
                double mm = 0;
                // Same steps as the top margin, but the result is also clamped to the width/height
                // range. Width and height share one pair of bounds fields, so either getter sets
                // the bounds for both.
                if (this._media is KurofuneMedia)
                {
                    mm = (this._media as KurofuneMedia).TabWidth.ToMillFromToolSize();

                    // At the initial time, it is to display a valid value.
                    if (mm < mmTabWidhtHeightMin)
                    {
                        (this._media as KurofuneMedia).TabWidth = mmTabWidhtHeightMin.ToToolSizeFromMilli();
                        mm = mmTabWidhtHeightMin;
                    }

                    if (this._media.PaperSizeUnit == PaperSizeUnit.Inch)
                    {
                        mm = mm.ToInchFromMm();
                        TabWidhtHeightMin = mmTabWidhtHeightMin.ToInchFromMm();
                        TabWidhtHeightMax = mmTabWidhtHeightMax.ToInchFromMm();
                    }
                    else
                    {
                        TabWidhtHeightMin = mmTabWidhtHeightMin;
                        TabWidhtHeightMax = mmTabWidhtHeightMax;
                    }
                }

                return CommonUtils.AdjustValue(mm, TabWidhtHeightMin, TabWidhtHeightMax);
            }

            set
            {
                // Clamps with the shared width/height bounds, converts inches to millimeters,
                // stores tool units, and raises the property so the box shows the stored value.
                var tmpmm = CommonUtils.AdjustValue(value, TabWidhtHeightMin, TabWidhtHeightMax);

                if (this._media is KurofuneMedia)
                {
                    if (this._media.PaperSizeUnit == PaperSizeUnit.Inch)
                    {
                        tmpmm = tmpmm.ToMmFromInch();
                    }

                    (this._media as KurofuneMedia).TabWidth = tmpmm.ToToolSizeFromMilli();
                    this.RaisePropertyChanged("TextOnTabTabWidth");
                }
            }
        }

        /// <summary>
        /// TextOnTab tab height
        /// </summary>
        public double TextOnTabTabHeight
        {
            get
            {
                double mm = 0;
                // Mirrors the width getter for TabHeight and writes the same shared bounds.
                if (this._media is KurofuneMedia)
                {
                    mm = (this._media as KurofuneMedia).TabHeight.ToMillFromToolSize();

                    // At the initial time, it is to display a valid value.
                    if (mm < mmTabWidhtHeightMin)
                    {
                        (this._media as KurofuneMedia).TabHeight = mmTabWidhtHeightMin.ToToolSizeFromMilli();
                        mm = mmTabWidhtHeightMin;
                    }

                    if (this._media.PaperSizeUnit == PaperSizeUnit.Inch)
                    {
                        mm = mm.ToInchFromMm();
                        TabWidhtHeightMin = mmTabWidhtHeightMin.ToInchFromMm();
                        TabWidhtHeightMax = mmTabWidhtHeightMax.ToInchFromMm();
                    }
                    else
                    {
                        TabWidhtHeightMin = mmTabWidhtHeightMin;
                        TabWidhtHeightMax = mmTabWidhtHeightMax;
                    }
                }

                return CommonUtils.AdjustValue(mm, TabWidhtHeightMin, TabWidhtHeightMax);
            }

            set
            {
                // Same clamp, conversion and storage as the width setter, applied to TabHeight.
                var tmpmm = CommonUtils.AdjustValue(value, TabWidhtHeightMin, TabWidhtHeightMax);
                if (this._media is KurofuneMedia)
                {
                    if (this._media.PaperSizeUnit == PaperSizeUnit.Inch)
                    {
                        tmpmm = tmpmm.ToMmFromInch();
                    }
                    (this._media as KurofuneMedia).TabHeight = tmpmm.ToToolSizeFromMilli();
                    this.RaisePropertyChanged("TextOnTabTabHeight");
                }
            }
        }

        /// <summary>
        /// Index shift
        /// </summary>
        public double IndexShift
        {
            get
            {
                // Unlike the TextOnTab values, this applies to every media type. A stored value
                // below 0 mm is reset to the minimum, then converted to inches when needed, with
                // IndexShiftMin/Max set to match, and finally clamped.
                var mm = this._media.PrintControl.PaperTypeIndexShiftQuality.ToMillFromToolSize();
                // At the initial time, it is to display a valid value.
                if (mm < mmIndexShiftMin)
                {
                    this._media.PrintControl.PaperTypeIndexShiftQuality = mmIndexShiftMin;
                    mm = mmIndexShiftMin;
                }

                if (this._media.PaperSizeUnit == PaperSizeUnit.Inch)
                {
                    mm = mm.ToInchFromMm();
                    IndexShiftMin = mmIndexShiftMin.ToInchFromMm();
                    IndexShiftMax = mmIndexShiftMax.ToInchFromMm();
                }
                else
                {
                    IndexShiftMin = mmIndexShiftMin;
                    IndexShiftMax = mmIndexShiftMax;
                }
                return CommonUtils.AdjustValue(mm, IndexShiftMin, IndexShiftMax);
            }

            set
            {
                // Clamps against the bounds the getter last set, converts inches to millimeters,
                // and stores tool units in the print control.
                var tmpmm = CommonUtils.AdjustValue(value, IndexShiftMin, IndexShiftMax);
                if (this._media.PaperSizeUnit == PaperSizeUnit.Inch)
                {
                    tmpmm = tmpmm.ToMmFromInch();
                }
                this._media.PrintControl.PaperTypeIndexShiftQuality = tmpmm.ToToolSizeFromMilli();
                this.RaisePropertyChanged("IndexShift");
            }
        }

        /// <summary>
        /// Standard paper size
        /// </summary>
        public ObservableCollection<StandardPaperSize> StandardPaperSizeList
        {
            get
            {
                return this._standardPaperSizeList;
            }
            set
            {
                // When the trays support custom size and the given collection lacks the
                // indeterminate entry, it is inserted at the front of that same collection, so the
                // caller's list is changed as well.
                if (this._supportedTrayData.IsCustomSizeSupported)
                {
                    StandardPaperSize StandardPaperSizeCustomSize = StandardPaperSize.Create(Com.Ralvirix.Obdavia.Model.Enums.PaperSize.Indeterminate);

                    if (value.Contains(StandardPaperSizeCustomSize) == false)
                    {
                        value.Insert(0, StandardPaperSizeCustomSize);
                    }
                }
                // Check whether the two collection contains same data.
                if (CommonUtils.AreEqualCollectionItems(this._standardPaperSizeList, value))
                {
                    // A list with equal items leaves the current selection alone, so setting the
                    // same sizes again does not reset the chosen size.
                    return;
                }

                this.SetPropertyAndNotify(ref this._standardPaperSizeList, value, nameof(this.StandardPaperSizeList));
                // Selects the entry that matches the media's size code, or else the first. During
                // construction this matches the media's own code, so SelectedStandardPaperSize
                // returns without changing the media.
                this.SelectedStandardPaperSize = StandardPaperSizeList.FirstOrDefault(x => (uint)x.Code == this._media.PrintControl.PaperSizeCode) ?? StandardPaperSizeList.FirstOrDefault();
            }
        }

        /// <summary>
        /// Selected standard paper size
        /// </summary>
        public StandardPaperSize SelectedStandardPaperSize
        {
            get
            {
                return this._selectedStandardPaperSize;
            }
            set
            {
                // In edit mode the chosen size becomes the media's size; the custom size is
                // editable only for the indeterminate (custom) size.
                if (!this.SetPropertyAndNotify(ref this._selectedStandardPaperSize, value, nameof(this.SelectedStandardPaperSize))
                    || value == null || !this.IsEditMode || (uint)value.Code == this._media.PrintControl.PaperSizeCode)
                {
                    // Stops when the selection did not change, is null, view mode is active, or
                    // the code equals the media's current one; only a real edit-mode change
                    // reaches the writes below.
                    return;
                }
                // Writes the new code and lets MediaFactory adjust the media's size fields. It
                // then enables the custom inputs only for the indeterminate size, reloads the
                // general info for the new size, and re-checks duplex, which may clear two-sided
                // printing.
                this._media.PrintControl.PaperSizeCode = (uint)value.Code;
                MediaFactory.adjustPaperSizes(this._media);
                this.CustomSizeEnable = value.Code == Com.Ralvirix.Obdavia.Model.Enums.PaperSize.Indeterminate;
                this.GeneralInfo?.Reload();
                this.IsDuplexSupported = this.checkDuplexSupported();
            }
        }

        /// <summary>
        /// Setting status (1:Current, 2:Unset) setting of,
        /// Granted to a media management ID.
        /// </summary>
        public byte SettingState
        {
            get
            {
                return this._media.PrintControl.SettingStateInfo;
            }
            set
            {
                this.SetPropertyAndNotify(this._media.PrintControl, "SettingStateInfo", value, "SettingState");
            }
        }

        /// <summary>
        /// ID given for custom paper media
        /// </summary>
        public string CustomPaperId
        {
            get
            {
                // Non-custom media show an empty ID.
                return (this._media as CustomMedia)?.CustomPaperId ?? string.Empty;
            }
        }

        /// <summary>
        /// Gets or sets user registration name.
        /// </summary>
        public string UserRegisName
        {
            get
            {
                return this._media.PrintControl.UserRegisName;
            }
            set
            {
                // An invalid registration name is dropped, and the previous one stays.
                if (PropertyValidator.IsValidUserRegisName(value))
                {
                    this.SetPropertyAndNotify(this._media.PrintControl, "UserRegisName", value, "UserRegisName");
                }
            }
        }

        /// <summary>
        /// Gets or sets user specific 1.
        /// </summary>
        public string UserSpecific1
        {
            get
            {
                return this._media.UserSpecific1;
            }
            set
            {
                // Null counts as length 0 and is accepted; more than UserSpecificMaxLength (64)
                // characters is rejected, e.g. a 65-character string leaves the old value.
                if ((value?.Length ?? 0) > this.UserSpecificMaxLength)
                {
                    return;
                }

                this.SetPropertyAndNotify(this._media, nameof(this.UserSpecific1), value, nameof(this.UserSpecific1));
            }
        }

        /// <summary>
        /// Gets or sets user specific 2.
        /// </summary>
        public string UserSpecific2
        {
            get
            {
                return this._media.UserSpecific2;
            }
            set
            {
                // Same length rule as UserSpecific1.
                if ((value?.Length ?? 0) > this.UserSpecificMaxLength)
                {
                    return;
                }

                this.SetPropertyAndNotify(this._media, nameof(this.UserSpecific2), value, nameof(this.UserSpecific2));
            }
        }

        /// <summary>
        /// Media company serial number
        /// </summary>
        public string PapersBrandSerialNumber
        {
            get
            {
                return _media.PrintControl.PaperSeriaNumber;
            }
            set
            {
                // An invalid serial number is dropped, and the previous one stays.
                if (PropertyValidator.IsValidPapersBrandSerialNumber(value))
                {
                    SetPropertyAndNotify(_media.PrintControl, "PaperSeriaNumber", value, "PapersBrandSerialNumber");
                }
            }
        }

        /// <summary>
        /// Set the custom paper size.
        /// And generalInfo setUp has been set before.
        /// </summary>
        private void SetPaperSize(double horizon, double vertical)
        {
            // The feed orientation is captured before SetSize, because setting the size can change
            // it; SetSize takes the values in the media's unit. Each axis is copied to the print
            // control only when its tool-size value differs, and a changed orientation reloads
            // GeneralInfo. Duplex support is re-checked on every call, while size notifications
            // are raised only when a stored value changed.
            PaperFeedOrientation orientation = this._customSize.FeedOrientation;
            this._customSize.SetSize(horizon, vertical, this._media.PaperSizeUnit);

            bool isChangeSize = false;
            if (this._customSize.GetToolSizeX() != this._media.PrintControl.PaperSizeUnknownMain)
            {
                this._media.PrintControl.PaperSizeUnknownMain = this._customSize.GetToolSizeX();
                isChangeSize = true;
            }
            if (this._customSize.GetToolSizeY() != this._media.PrintControl.PaperSizeUnknownVertical)
            {
                this._media.PrintControl.PaperSizeUnknownVertical = this._customSize.GetToolSizeY();
                isChangeSize = true;
            }

            // Having to check FeedOrientation. becase it change when send machine.
            if (orientation != this._customSize.FeedOrientation)
            {
                this.GeneralInfo?.Reload();
            }

            this.IsDuplexSupported = this.checkDuplexSupported();

            if (!isChangeSize)
            {
                return;
            }
            RaisePropertyChanged("CustomSizeMain", vertical);
            RaisePropertyChanged("CustomSizeSub", horizon);
        }

        private bool checkDuplexSupported()
        {
            // Uses the resolved machine and destination together with the current print control,
            // so the answer follows the latest size and paper type.
            return this._reader.IsDuplexSuported(this._machineSetting.Machine, this._machineSetting.Destination, this._media.PrintControl);
        }

        /// <summary>
        /// Custom paper size long pay
        /// Such as A4's (297mm*210mm)
        /// </summary>
        /// <example>Main size is 297mm if Basic.size is A4.</example>
        public double CustomSizeMain
        {
            get
            {
                // Returns the custom size's X value in the media's current unit.
                return this._customSize.GetX(this._media.PaperSizeUnit);
            }
            set
            {
                // Keeps the current sub size and replaces only the main size.
                this.SetPaperSize(value, this.CustomSizeSub);
            }
        }

        /// <summary>
        /// Custom paper size short pay
        /// Such as A4's (297mm*210mm)
        /// </summary>
        /// <example>Sub size is 210mm if Basic.size is A4.</example>
        public double CustomSizeSub
        {
            get
            {
                return this._customSize.GetY(this._media.PaperSizeUnit);

            }
            set
            {
                // Keeps the current main size and replaces only the sub size.
                this.SetPaperSize(this.CustomSizeMain, value);
            }
        }

        /// <summary>
        /// Operating number that is automatically subtracted when print out
        /// </summary>
        public double IndexNum
        {
            get
            {
                // A stored count outside 1–99, such as 0, is reset to 1 in the media, and 1 is
                // returned.
                var tmp = this._media.PrintControl.PaperTypeIndexNumber;
                // At the initial time, it is to display a valid value.
                if (tmp < IndexNumMin || tmp > IndexNumMax)
                {
                    this._media.PrintControl.PaperTypeIndexNumber = IndexNumMin;
                    return IndexNumMin;
                }
                return tmp;
            }
            set
            {
                // Value was fixed to the maximum value and the minimum value
                double tmpMinNum = value;
                // Clamped before the byte cast, so the cast cannot overflow, e.g. 150 → 99, -3 →
                // 1, and 12.7 → 12 because the cast truncates.
                if (value < IndexNumMin)
                {
                    tmpMinNum = IndexNumMin;
                }
                else if (value > IndexNumMax)
                {
                    tmpMinNum = IndexNumMax;
                }
                this._media.PrintControl.PaperTypeIndexNumber = (byte)tmpMinNum;
                this.RaisePropertyChanged("IndexNum", value);
            }
        }

        /// <summary>
        /// if the value is true then the initialize paper feed direction is initialized when changing size.
        /// </summary>
        public bool InitializePaperSizeChanges { get { return this._modelInfo.InitializePaperSizeChanges; } }


        /// <summary>
        /// Control the visibility of items in view
        /// </summary>
        /// <param name="status"></param>
        // Tab print status
        // New media : Blank (Granted and Done yet)
        // analogy media: Exists(Information inherits source media)
        // Edit Mode: Exists(Information to have not changed)
        // First cast to using long edge feeding: if Tab Print status ia Blank then set to No.
        private void ChangeTabSettingItemStatus(bool status)
        {
            // Not TabPaper
            if (!status || (this._media.PrintControl.PaperType != (byte)PaperTypeCode.Tab))
            {
                // Both the caller's flag and the print control's paper type must say Tab;
                // otherwise every tab control is disabled. With Tab paper, the method box is
                // enabled and the current method decides the rest.
                this.IndexShiftEnable = false;
                this.TextOnTabSettingEnable = false;
                this.TabPrintingMethodEnable = false;
                this.TabNumberEnable = false;
                return;
            }

            this.TabPrintingMethodEnable = true;

            // Reads TabPrintingMethod, so TabPrintingMethodCollection must already exist. Shift
            // enables tab count and index shift, TextOnTab enables tab count and the text-on-tab
            // sizes, None disables all three, and any other value leaves the flags unchanged.
            switch ((TabMethod)(int)this.TabPrintingMethod.NumericalValue)
            {
                // Shift
                case TabMethod.Shift:
                    this.TabNumberEnable = true;
                    this.IndexShiftEnable = true;
                    this.TextOnTabSettingEnable = false;
                    break;

                // TextOnTab
                case TabMethod.TextOnTab:
                    this.TabNumberEnable = true;
                    this.IndexShiftEnable = false;
                    this.TextOnTabSettingEnable = true;
                    break;

                // None
                case TabMethod.None:
                    this.IndexShiftEnable = false;
                    this.TextOnTabSettingEnable = false;
                    this.TabNumberEnable = false;
                    break;
            }
        }

        /// <summary>
        /// Create GUI after new custom size
        /// </summary>
        private void CreateGui()
        {
            // The custom size is seeded from the stored main and vertical values divided by 10 and
            // read as millimeters, e.g. stored 2970 and 2100 become 297.0 × 210.0 mm.
            this._customSize = new Model.Paper.CustomSize(this._supportedTrayData, this.getAssignedTrays(this._media), this._machineSetting.ExternalType);
            this._customSize.SetSize(this._media.PrintControl.PaperSizeUnknownMain / 10.0d,
                    this._media.PrintControl.PaperSizeUnknownVertical / 10.0d, PaperSizeUnit.Millimeter);

            // Assigning GeneralInfo here also subscribes to its changes.
            this.GeneralInfo = new PaperGeneralInfo(this._media, this.getAssignedTrays(this._media), this._machineSetting);

            // The list setter may insert the custom entry, and it selects the entry for the
            // media's current code.
            this.StandardPaperSizeList = this._supportedTrayData.GetPaperSizeListForView(
            (Com.Ralvirix.Obdavia.Model.Enums.PaperSize)this._media.PrintControl.PaperSizeCode);

            this.ThicknessInfo = new PaperThicknessInfo(this._media);

            this.MachineSyncStatusVisible = Visibility.Visible;
            // Sync choices are built for every media; the row is hidden for non-custom media just
            // below.
            this.MachineSyncStatusList = new ObservableCollection<ComboBoxItemModel>(){
                new ComboBoxItemModel(){ DisplayName = Resources.MainScreenToolBarSynchDisableBtnTooltip, NumericalValue = 0 },
                new ComboBoxItemModel(){ DisplayName = Resources.MainScreenToolBarSynchEnableBtnTooltip, NumericalValue = 1 }
            };

            // Non-custom media get fixed single-entry lists and stop here.
            if (!(this._media is CustomMedia))
            {
                this.MachineSyncStatusVisible = Visibility.Collapsed;
                this.MediaStatusList = new ObservableCollection<ComboBoxItemModel>(){
                    new ComboBoxItemModel(){ DisplayName = Resources.MediaStateCertified, NumericalValue = 0 }
                };
                this.TabPrintingMethodCollection = new ObservableCollection<ComboBoxItemModel>(){
                    new ComboBoxItemModel(){ DisplayName = Resources.MediaDetailMediaCatalogTabPrintingMethodNone, NumericalValue = 2 }
                };
                return;
            }

            this.MediaStatusList = new ObservableCollection<ComboBoxItemModel>(){
                new ComboBoxItemModel(){ DisplayName = Resources.MediaStateInitialized, NumericalValue = 1 },
                new ComboBoxItemModel(){ DisplayName = Resources.MediaStateTesting, NumericalValue = 2 },
                new ComboBoxItemModel(){ DisplayName = Resources.MediaStateReleased, NumericalValue = 3 }
            };
            this.TabPrintingMethodCollection = new ObservableCollection<ComboBoxItemModel>(){
                new ComboBoxItemModel(){ DisplayName = Resources.MediaDetailMediaCatalogTabPrintingMethodShift, NumericalValue = 0 }
            };
            // Kurofune media also offer TextOnTab and None after Shift.
            if (this._media is KurofuneMedia)
            {
                this.TabPrintingMethodCollection.Add(new ComboBoxItemModel() { DisplayName = Resources.MediaDetailMediaCatalogTabPrintingMethodTextOnTab, NumericalValue = 1 });
                this.TabPrintingMethodCollection.Add(new ComboBoxItemModel() { DisplayName = Resources.MediaDetailMediaCatalogTabPrintingMethodNone, NumericalValue = 2 });
            }
        }
        /// <summary>
        /// Media Assigned Tray
        /// </summary>
        /// <param name="media"></param>
        /// <returns></returns>
        private IEnumerable<string> getAssignedTrays(Media media)
        {
            // Only custom media report tray assignments; null is returned for any other media.
            if (media is CustomMedia)
            {
                return (media as CustomMedia).GetTrayList();
            }
            return null;
        }

        /// <summary>
        /// Static, so every instance shares one dialog service; assigning DialogService replaces it
        /// for all of them.
        /// </summary>
        private static IDialogService _dialogService;
        /// <summary>
        /// Dialog service.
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

        #region Paper property of applicable models

        public PaperType SelectedPaperType
        {
            // These read through GeneralInfo and return null when it is absent;
            // generalInfo_PropertyChanged raises their change notifications.
            get { return this.GeneralInfo?.PaperType; }
        }
        public PaperWeight SelectedPaperWeight
        {
            get { return this.GeneralInfo?.Weight; }
        }
        public PaperColor SelectedPaperColor
        {
            get { return this.GeneralInfo?.Color; }
        }
        public PaperCoated SelectedPaperCoated
        {
            get { return this.GeneralInfo?.Coated; }
        }
        public string Prepunched
        {
            get { return this.GeneralInfo?.IsPunchedString; }
        }
        public string Texture
        {
            get { return this.GeneralInfo?.IsTexturedString; }
        }
        #endregion

        #region Commands

        /// <summary>
        /// Apply changes.
        /// </summary>
        /// <returns></returns>
        public bool ApplyChanged()
        {
            // The only check before applying: an empty or null registration name shows a warning,
            // moves focus to the name box and returns false; otherwise the result is true.
            if (string.IsNullOrEmpty(this.UserRegisName))
            {
                this.DialogService.ShowWarningDialog(SiteCode.EditMediaCatalog, "MSG_0052_WizardIMediaCatalogNameError");
                this._window.txtUserRegisName.Focus();
                return false;
            }
            return true;
        }
        #endregion

        #region Quick search


        private static List<string> createSearchDictionary()
        {
            // Localized labels of the fields on this page, which quick search matches against.
            return new List<string>()
            {
                Resources.MediaDetailMediaCatalogTitle,
                Resources.MediaDetailMediaCatalogUserMediaName,
                Resources.MediaDetailMediaCatalogMasterMediaName,
                Resources.MediaDetailMediaCatalogPapersBrandSerialNumber,
                Resources.MediaDetailMediaCatalogPaperWeight,
                Resources.MediaDetailMediaCatalogPaperSize,
                Resources.MediaDetailMediaCatalogCustomSizeAcrossFeedDirection,
                Resources.MediaDetailMediaCatalogCustomSizeFeedDirection,
                Resources.MediaDetailMediaCatalogTabPrintingMethod,
                Resources.MediaDetailMediaCatalogPaperTypeNumberOfTabs,
                Resources.MediaDetailMediaCatalogPaperTypeTabPosisionShift,
                Resources.MediaDetailMediaCatalogTabPrintingMethodTextOnTabTopMargin,
                Resources.MediaDetailMediaCatalogTabPrintingMethodTextOnTabTabWidth,
                Resources.MediaDetailMediaCatalogTabPrintingMethodTextOnTabTabHeight,
                Resources.MediaDetailMediaCatalogPaperType,
                Resources.MediaDetailMediaCatalogApplyDuplex,
                Resources.MediaDetailMediaCatalogApplyAutoPaperSelect,
                Resources.MediaDetailMediaCatalogColorLabel,
                Resources.MediaDetailMediaCatalogCoatedPaperType,
                Resources.MediaDetailMediaCatalogTexturedOrNot,
                Resources.MediaDetailMediaCatalogPrepunched,
                Resources.State,
                Resources.SynchStatus,
                Resources.MediaDetailMediaCatalogUserSpecific1,
                Resources.MediaDetailMediaCatalogUserSpecific2
            };
        }

        public bool SeachDetailInfo(string category)
        {
            // Null or empty queries never match.
            if (string.IsNullOrEmpty(category))
            {
                return false;
            }

            if (_searchDictionary == null)
            {
                _searchDictionary = createSearchDictionary();
            }

            foreach (string item in _searchDictionary)
            {
                // Case-insensitive substring match: the first label that contains the query
                // returns true, e.g. "WIDTH" matches a label containing "Width".
                if (item.IndexOf(category, StringComparison.InvariantCultureIgnoreCase) > -1)
                {
                    return true;
                }
            }

            return false;
        }


        #endregion

        #region Event Handler
        private void generalInfo_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // A paper type change recomputes the tab controls and duplex support before raising
            // SelectedPaperType. Other properties only raise the matching wrapper property, and
            // unlisted names are ignored.
            if (e.PropertyName == nameof(PaperGeneralInfo.PaperType))
            {
                ChangeTabSettingItemStatus(this.GeneralInfo?.PaperType?.Code == PaperTypeCode.Tab);
                this.IsDuplexSupported = this.checkDuplexSupported();
                this.RaisePropertyChanged("SelectedPaperType");
                return;
            }

            if (e.PropertyName == nameof(PaperGeneralInfo.Coated))
            {
                this.RaisePropertyChanged("SelectedPaperCoated");
                return;
            }

            if (e.PropertyName == nameof(PaperGeneralInfo.Color))
            {
                this.RaisePropertyChanged("SelectedPaperColor");
                return;
            }

            if (e.PropertyName == "IsPunched")
            {
                this.RaisePropertyChanged("Prepunched");
                return;
            }

            if (e.PropertyName == "IsTextured")
            {
                this.RaisePropertyChanged("Texture");
                return;
            }

            if (e.PropertyName == nameof(PaperGeneralInfo.Weight))
            {
                this.RaisePropertyChanged("SelectedPaperWeight");
                return;
            }
        }

        /// <summary>
        /// Evaluation results management tool version: Raised when the text of control changes.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void EvaluationResultsVersionTextChanged(object sender, TextChangedEventArgs e)
        {
            // Empty text becomes "0". Text that is not an int is replaced by the current version,
            // with the caret moved to the end. Any int parses here, so the 0–99 limit comes only
            // from EvaluationResultsVersion's setter.
            if (!string.IsNullOrEmpty(((TextBox)sender).Text))
            {
                int parsed;
                if (!int.TryParse(((TextBox)sender).Text, out parsed))
                {
                    ((TextBox)sender).Text = "" + EvaluationResultsVersion;
                    ((TextBox)sender).SelectionStart = ((TextBox)sender).Text.Length;
                }
            }
            else
            {
                ((TextBox)sender).Text = "0";
            }
        }

        /// <summary>
        /// Custom Size Main : Raised when the text of control changes.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void CustomSizeMainTextChanged(object sender, TextChangedEventArgs e)
        {
            // Same pattern with double parsing; rejected text is replaced by the current
            // CustomSizeMain in the media's unit.
            if (!string.IsNullOrEmpty(((TextBox)sender).Text))
            {
                double parsed;
                if (!double.TryParse(((TextBox)sender).Text, out parsed))
                {
                    ((TextBox)sender).Text = "" + CustomSizeMain;
                    ((TextBox)sender).SelectionStart = ((TextBox)sender).Text.Length;
                }
            }
            else
            {
                ((TextBox)sender).Text = "0";
            }


        }

        /// <summary>
        /// Custom Size Sub : Raised when the text of control changes.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void CustomSizeSubTextChanged(object sender, TextChangedEventArgs e)
        {
            // Same as the main-size handler, restoring CustomSizeSub instead.
            if (!string.IsNullOrEmpty(((TextBox)sender).Text))
            {
                double parsed;
                if (!double.TryParse(((TextBox)sender).Text, out parsed))
                {
                    ((TextBox)sender).Text = "" + CustomSizeSub;
                    ((TextBox)sender).SelectionStart = ((TextBox)sender).Text.Length;
                }
            }
            else
            {
                ((TextBox)sender).Text = "0";
            }
        }

        /// <summary>
        /// Uses int parsing, so text such as "2.5" is rejected and replaced by the current
        /// IndexNum.
        /// </summary>
        public void IndexNumTextChanged(object sender, TextChangedEventArgs e)
        {
            if (!string.IsNullOrEmpty(((TextBox)sender).Text))
            {
                int parsed;
                if (!int.TryParse(((TextBox)sender).Text, out parsed))
                {
                    ((TextBox)sender).Text = "" + IndexNum;
                    ((TextBox)sender).SelectionStart = ((TextBox)sender).Text.Length;
                }
            }
            else
            {
                ((TextBox)sender).Text = "0";
            }

        }
        #endregion
        /// <summary>
        /// Switch edit mode.
        /// </summary>
        public void EditData()
        {
            // Switch edit mode.
            this.IsEditMode = true;

            // Passes true, so only the paper type and tab method decide which tab controls are
            // enabled.
            ChangeTabSettingItemStatus(true);
        }

        /// <summary>
        /// Get title
        /// </summary>
        /// <returns></returns>
        public string GetTitle()
        {
            // It is title about a media catalog.
            return Resources.MediaDetailMediaCatalogTitle;
        }

        /// <summary>
        /// Raising the unit option again makes the page re-read it.
        /// </summary>
        public void RefreshControls()
        {
            RaisePropertyChanged("CustomPaperSizeUnitOption");
        }

        /// <summary>
        /// Help page name for this detail view.
        /// </summary>
        public string GetHelpFileName()
        {
            // Media catalog detail information help file.
            return "dtl_info.html";
        }

        public void Dispose() { }
    }
}
