using Com.Ralvirix.Obdavia.Columns;
using Com.Ralvirix.Obdavia.Common;
using Com.Ralvirix.Obdavia.MediaDetail;
using Com.Ralvirix.Obdavia.Model.Common;
using Com.Ralvirix.Obdavia.Model.Enums;
using Com.Ralvirix.Obdavia.Model.Machine;
using Com.Ralvirix.Obdavia.Model.ModelInfo;
using Com.Ralvirix.Obdavia.Model.Setting;
using Com.Ralvirix.Obdavia.Model.Setting.Columns;
using Com.Ralvirix.Obdavia.Model.Media;
using Com.Ralvirix.Obdavia.Service;
using Com.Ralvirix.Obdavia.Utility;
using Com.Ralvirix.Obdavia.View.CommonView;
using Com.Ralvirix.Obdavia.View.MainView;
using Com.Ralvirix.Obdavia.ViewModel.CommonViewModel;
using Com.Ralvirix.Obdavia.ViewModel.MainViewModel;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using log4net;
using Com.Ralvirix.Obdavia.Lang.Properties;

namespace Com.Ralvirix.Obdavia.ViewModel.MainViewModel
{
    /// <summary>
    /// A base class of ViewModel of MediaListDataGridView of Main.
    /// </summary>
    public abstract class MediaDataGridViewModel : ViewModelBase
    {
        #region Constant-Variable declare

        // A serviceDialog
        private static IDialogService _dialogService;

        // A group type of the media list currently displayed
        public DisplayType _displayType;

        // Node name of the tree currently displayed
        public string _nowTreeViewNodeName;

        // A sorting direction of medialist application number
        public ListSortDirection? _mediaIdSortDirection;

        // A permission for exporting media list
        public bool _enableExport;

        // MainView window
        protected Window _window;

        // Media detail window
        protected MediaDetailInfoView _displayDetailFrm;

        // A log object
        private static readonly ILog log = log4net.LogManager.GetLogger(typeof(MediaDataGridViewModel));

        #endregion

        /// <summary>
        /// Provide the property columns of the media list.
        /// </summary>
        protected abstract MediaPropertyColumns PropertyColumns { get; }

        #region Public Properties

        /// <summary>
        /// Provide the DialogService.
        /// </summary>
        public IDialogService DialogService
        {
            get
            {
                // The dialog service is static and created lazily, so all instances share it and a
                // set replaces it for every instance.
                if (_dialogService == null)
                {
                    _dialogService = new DialogService();
                }
                return _dialogService;
            }
            set { _dialogService = value; }
        }

        /// <summary>
        /// A list containing details of the media list
        /// </summary>
        public Dictionary<string, List<Media>> _mediaCollectionList = new Dictionary<string, List<Media>>();

        // Others>>>
        protected bool _IsdisplayEditByWizardMenu = true;
        // << Others

        #endregion

        #region MediaDataGridViewModel
        /// <summary>
        /// A constructor.
        /// </summary>
        /// <param name="ownerWindow">MainView window</param>
        public MediaDataGridViewModel(System.Windows.Window ownerWindow)
        {
            using (dev.LogMethod(log, ".ctor"))
            {
                // Parameters are set before the window is stored; SettingParameter does not use
                // _window.
                SettingParameter();
                this._window = ownerWindow;
            }

        }
        #endregion

        #region Public Properties

        public string Master { get; set; }

        public string Custom { get; set; }

        public bool IsdisplayEditByWizardMenu
        {
            get
            {
                return this._IsdisplayEditByWizardMenu;
            }

            set
            {
                SetPropertyAndNotify(ref this._IsdisplayEditByWizardMenu, value);
            }
        }

        #endregion

        #region MachineRepository
        private IMachineRepository _machineRepository;

        /// <summary>
        /// Provide the MachineRepository.
        /// </summary>
        public IMachineRepository MachineRepository
        {
            get
            {
                // The repository singleton is fetched on first use unless one was assigned
                // earlier.
                if (_machineRepository == null)
                {
                    _machineRepository = Service.Repositories.Machines.MachineRepository.GetInstance();
                }
                return _machineRepository;
            }
            set { _machineRepository = value; }
        }
        #endregion

        /// <summary>
        /// A value whether the Search is done with Moses card or not
        /// </summary>
        protected bool _isMasterMediaSelected;

        /// <summary>
        /// Provide a value whether the Search is done with Moses card or not.
        /// </summary>
        public bool IsMasterMediaSelected
        {
            get
            {
                return this._isMasterMediaSelected;
            }
            set
            {
                SetPropertyAndNotify(ref this._isMasterMediaSelected, value);
            }
        }

        /// <summary>
        /// A permission for Moses card Search button
        /// </summary>
        protected bool _enableMosesSearch;

        /// <summary>
        /// Provide a permission for Moses card Search button.
        /// </summary>
        public bool EnableMosesSearch
        {
            get
            {
                return this._enableMosesSearch;
            }
            set
            {
                SetPropertyAndNotify(ref this._enableMosesSearch, value);
            }
        }
        #region All
        /// <summary>
        /// A value indicating what is selected in media group name
        /// </summary>
        private string _allStr;

        /// <summary>
        /// Provide a value indicating what is selected in media group name.
        /// </summary>
        public string All
        {
            get { return _allStr; }
            set { _allStr = value; }
        }

        #endregion
        #region MediaIdSortDirection

        /// <summary>
        /// Provide a sorting direction of medialist application number
        /// </summary>
        public ListSortDirection? MediaIdSortDirection
        {
            get
            {
                return this._mediaIdSortDirection;
            }
            set
            {
                SetPropertyAndNotify(ref this._mediaIdSortDirection, value);
            }
        }

        #endregion

        #region IsCheckBoxCount

        /// <summary>
        /// A number of selected media
        /// </summary>
        private long _isCheckBoxCount;

        /// <summary>
        /// Provide a number of selected media
        /// </summary>
        public long IsCheckBoxCount
        {
            get { return _isCheckBoxCount; }
            set
            {
                _isCheckBoxCount = value;
                // The delete permission follows the count; any positive count turns it on.
                EnableDelete = (_isCheckBoxCount > 0 ? true : false);
            }
        }

        #endregion

        #region EnableAddNewMedia

        /// <summary>
        /// Spare
        /// </summary>
        private bool _enableAddNewMedia;

        /// <summary>
        /// Provide a permission for spare.
        /// </summary>
        public bool EnableAddNewMedia
        {
            get
            {
                return this._enableAddNewMedia;
            }
            set
            {
                SetPropertyAndNotify(ref this._enableAddNewMedia, value);
            }
        }

        #endregion

        #region EnableDelete
        /// <summary>
        /// A permission for deleting media
        /// </summary>
        private bool _enableDelete;

        /// <summary>
        /// Provide a permission for deleting media.
        /// </summary>
        public bool EnableDelete
        {
            get
            {
                return this._enableDelete;
            }
            set
            {
                SetPropertyAndNotify(ref this._enableDelete, value);
                // Clearing delete always clears export; setting it enables export only when
                // _enableExport allows it.
                if (value == false)
                {
                    EnableExportBtn = false;
                    return;
                }
                // With _enableExport false, export stays as it was when delete is turned on.
                if (_enableExport)
                {
                    EnableExportBtn = value;
                }
            }
        }
        #endregion

        #region EnableExportBtn

        /// <summary>
        /// A permission for exporting media list
        /// </summary>
        private bool _enableExportBtn;

        /// <summary>
        /// Provide a permission for exporting media list.
        /// </summary>
        public bool EnableExportBtn
        {
            get
            {
                return this._enableExportBtn;
            }
            set
            {
                SetPropertyAndNotify(ref this._enableExportBtn, value);
            }
        }

        #endregion

        #region DetailMediaCommand

        /// <summary>
        /// For caching the view
        /// </summary>
        private DelegateCommand _detailMediaCommand;

        /// <summary>
        /// Provide a DelegateCommand property
        /// </summary>
        public DelegateCommand DetailMediaCommand
        {
            get
            {
                if (_detailMediaCommand == null)
                {
                    _detailMediaCommand = new DelegateCommand(
                        DisplayDetailMedia,
                        x => SelectedItems != null && SelectedItems.Count == 1);
                }
                return _detailMediaCommand;
            }
        }

        #endregion

        #region OtherParameterSettingCommand

        /// <summary>
        /// For caching the view
        /// </summary>
        private DelegateCommand _otherParameterSettingCommand;

        /// <summary>
        /// Provide a DelegateCommand property
        /// </summary>
        public DelegateCommand OtherParameterSettingCommand
        {
            get
            {
                if (_otherParameterSettingCommand == null)
                {
                    _otherParameterSettingCommand = new DelegateCommand(OtherParameterSetting);
                }
                return _otherParameterSettingCommand;
            }
        }

        #endregion

        #region AllRows
        /// <summary>
        /// A value indicating all medias are selected or not
        /// </summary>
        private bool _allRowsCheckHeader;

        /// <summary>
        /// Provide a value indicating all medias are selected or not.
        /// </summary>
        public bool AllRowsCheckHeader
        {
            get { return _allRowsCheckHeader; }
            set { SetPropertyAndNotify(ref _allRowsCheckHeader, value); }
        }
        #endregion

        #region SearchTextBox
        /// <summary>
        /// Provide the Max input character count of the search TextBox
        /// </summary>
        public int SearchTextBoxMaxLength
        {
            get { return 256; }
        }

        private string _searchTextBoxText;
        #endregion

        #region FilterIcon

        /// <summary>
        /// Provide a Filter image of the collection list of FilterIcon.
        /// </summary>
        public string UserRegistMediaFilterIconImage
        {
            get => _userRegistMediaFilterIconImage;
            set => SetPropertyAndNotify(ref _userRegistMediaFilterIconImage, value);
        }

        private string _userRegistMediaFilterIconImage;

        /// <summary>
        /// Provide a Filter image of the collection list of FilterIcon.
        /// </summary>
        public string CustomPaperIdFilterIconImage
        {
            get => _customPaperIdFilterIconImage;
            set => SetPropertyAndNotify(ref _customPaperIdFilterIconImage, value);
        }

        private string _customPaperIdFilterIconImage;

        /// <summary>
        /// Provide a Filter image of the collection list of FilterIcon.
        /// </summary>
        public string MakerNameFilterIconImage
        {
            get => _MakerNameFilterIconImage;
            set => SetPropertyAndNotify(ref _MakerNameFilterIconImage , value);
        }

        private string _MakerNameFilterIconImage;

        /// <summary>
        /// Provide a Filter image of the collection list of FilterIcon.
        /// </summary>
        public string AuthorFilterIconImage
        {
            get => _authorFilterIconImage;
            set => SetPropertyAndNotify(ref _authorFilterIconImage, value);
        }

        private string _authorFilterIconImage;

        /// <summary>
        /// Provide a Filter image of the collection list of FilterIcon.
        /// </summary>
        public string SizeFilterIconImage
        {
            get => _sizeFilterIconImage;
            set => SetPropertyAndNotify(ref _sizeFilterIconImage, value);
        }

        private string _sizeFilterIconImage;

        /// <summary>
        /// Provide a Filter image of the collection list of FilterIcon.
        /// </summary>
        public string ThicknessRangeFilterIconImage
        {
            get => _thicknessRangeFilterIconImage;
            set => SetPropertyAndNotify(ref _thicknessRangeFilterIconImage, value);
        }

        private string _thicknessRangeFilterIconImage;

        /// <summary>
        /// Provide a Filter image of the collection list of FilterIcon.
        /// </summary>
        public string WeightRangeFilterIconImage
        {
            get => _weightRangeFilterIconImage;
            set => SetPropertyAndNotify(ref _weightRangeFilterIconImage, value);
        }

        private string _weightRangeFilterIconImage;

        /// <summary>
        /// Provide a Filter image of the collection list of FilterIcon.
        /// </summary>
        public string ModelNameFilterIconImage
        {
            get => _modelNameFilterIconImage;
            set => SetPropertyAndNotify(ref _modelNameFilterIconImage, value);
        }

        private string _modelNameFilterIconImage;

        /// <summary>
        /// Provide a Filter image of the collection list of FilterIcon.
        /// </summary>
        public string StateFilterIconImage
        {
            get => _stateFilterIconImage;
            set => SetPropertyAndNotify(ref _stateFilterIconImage, value);
        }

        private string _stateFilterIconImage;

        /// <summary>
        /// Provide a Filter image of the collection list of FilterIcon.
        /// </summary>
        public string MachineNameFilterIconImage
        {
            get => _machineNameFilterIconImage;
            set => SetPropertyAndNotify(ref _machineNameFilterIconImage, value);
        }

        private string _machineNameFilterIconImage;

        /// <summary>
        /// Provide a Filter image of the collection list of FilterIcon.
        /// </summary>
        public string TrayNumberFilterIconImage
        {
            get => _trayNumberFilterIconImage;
            set => SetPropertyAndNotify(ref _trayNumberFilterIconImage, value);
        }

        private string _trayNumberFilterIconImage;

        /// <summary>
        /// Provide a Filter image of the collection list of FilterIcon.
        /// </summary>
        public string PaperTypeFilterIconImage
        {
            get => _paperTypeFilterIconImage;
            set => SetPropertyAndNotify(ref _paperTypeFilterIconImage, value);
        }

        private string _paperTypeFilterIconImage;

        /// <summary>
        /// Provide a Filter image of the collection list of FilterIcon.
        /// </summary>
        public string ColorFilterIconImage
        {
            get => _colorFilterIconImage;
            set => SetPropertyAndNotify(ref _colorFilterIconImage, value);
        }

        private string _colorFilterIconImage;

        /// <summary>
        /// Provide a Filter image of the collection list of FilterIcon.
        /// </summary>
        public string CoatedpaperFilterIconImage
        {
            get => _coatedpaperFilterIconImage;
            set => SetPropertyAndNotify(ref _coatedpaperFilterIconImage, value);
        }

        private string _coatedpaperFilterIconImage;

        /// <summary>
        /// Provide a Filter image of the collection list of FilterIcon.
        /// </summary>
        public string TexturedFilterIconImage
        {
            get => _texturedFilterIconImage;
            set => SetPropertyAndNotify(ref _texturedFilterIconImage, value);
        }

        private string _texturedFilterIconImage;

        /// <summary>
        /// Provide a Filter image of the collection list of FilterIcon.
        /// </summary>
        public string PunchedFilterIconImage
        {
            get => _punchedFilterIconImage;
            set => SetPropertyAndNotify(ref _punchedFilterIconImage, value);
        }

        private string _punchedFilterIconImage;

        /// <summary>
        /// Provide a Filter image of the collection list of FilterIcon.
        /// </summary>
        public string PaperSeriaNumberFilterIconImage
        {
            get => _paperSeriaNumberFilterIconImage;
            set => SetPropertyAndNotify(ref _paperSeriaNumberFilterIconImage, value);
        }

        private string _paperSeriaNumberFilterIconImage;

        /// <summary>
        /// Provide a Filter image of the collection list of FilterIcon.
        /// </summary>
        public string MasterMediaNameFilterIconImage
        {
            get => _masterMediaNameFilterIconImage;
            set => SetPropertyAndNotify(ref _masterMediaNameFilterIconImage, value);
        }

        private string _masterMediaNameFilterIconImage;

        /// <summary>
        /// Provide a Filter image of the collection list of FilterIcon.
        /// </summary>
        public string UserSpecific1FilterIconImage
        {
            get => _userSpecific1FilterIconImage;
            set => SetPropertyAndNotify(ref _userSpecific1FilterIconImage, value);
        }

        private string _userSpecific1FilterIconImage;

        /// <summary>
        /// Provide a Filter image of the collection list of FilterIcon.
        /// </summary>
        public string UserSpecific2FilterIconImage
        {
            get => _userSpecific2FilterIconImage;
            set => SetPropertyAndNotify(ref _userSpecific2FilterIconImage, value);
        }

        private string _userSpecific2FilterIconImage;

        /// <summary>
        /// Provide the Filter image of the collection list of FilterIcon.
        /// </summary>
        public string SearchTextBoxText
        {
            get { return _searchTextBoxText; }
            set
            {
                // Input longer than 256 characters is dropped silently and the old text stays; a
                // null value throws at ToString.
                if (value.ToString().Length <= 256)
                {
                    SetPropertyAndNotify(ref _searchTextBoxText, value);
                    // The empty branch restores the list through TextBoxSearchEmty and hides the
                    // clear button; any other text only shows the button and runs no search.
                    if (string.IsNullOrEmpty(_searchTextBoxText))
                    {
                        TextBoxSearchEmty();
                        ClearSearchTtBxBtnVisibility = Visibility.Collapsed;
                    }
                    else
                    {
                        ClearSearchTtBxBtnVisibility = Visibility.Visible;
                    }
                }
            }
        }
        #endregion SearchTextBox

        #region Button behavior

        #region SearchOptionSetting
        private DelegateCommand _searchOptionSettingBtnCommand;

        public DelegateCommand SearchOptionSettingBtnCommand
        {
            get
            {
                if (_searchOptionSettingBtnCommand == null)
                {
                    _searchOptionSettingBtnCommand = new DelegateCommand(SearchOptionSetting);
                }
                return _searchOptionSettingBtnCommand;
            }
        }
        #endregion

        #region SearchBtn
        private DelegateCommand _searchBtnCommand;

        public DelegateCommand SearchBtnCommand
        {
            get
            {
                if (_searchBtnCommand == null)
                {
                    _searchBtnCommand = new DelegateCommand(SearchMedias);
                }
                return _searchBtnCommand;
            }
        }
        #endregion

        #region SearchMosesBtn
        private DelegateCommand _searchMosesBtnCommand;

        public DelegateCommand SearchMosesBtnCommand
        {
            get
            {
                if (_searchMosesBtnCommand == null)
                {
                    _searchMosesBtnCommand = new DelegateCommand(SearchMosesMode);
                }
                return _searchMosesBtnCommand;
            }
        }
        #endregion

        #region AllRowsCheckCommand
        /// <summary>
        /// DelegateCommand of AllRowsCheck
        /// </summary>
        private DelegateCommand _allRowsCheckCommand;

        /// <summary>
        /// <para>Provide DelegateCommand's instance</para>
        /// <para>Caching instance for improve performance</para>
        /// </summary>
        public DelegateCommand AllRowsCheckCommand
        {
            get
            {
                if (_allRowsCheckCommand == null)
                {
                    _allRowsCheckCommand = new DelegateCommand(CheckAllRow);
                }
                return _allRowsCheckCommand;
            }
        }

        #endregion

        #region CellCheckCommand
        private DelegateCommand _cellCheckCommand;

        public DelegateCommand CellCheckCommand
        {
            get
            {
                if (_cellCheckCommand == null)
                {
                    _cellCheckCommand = new DelegateCommand(CellChecked);
                }
                return _cellCheckCommand;
            }
        }

        #endregion

        #region ClearSearchTextBoxCommand

        private DelegateCommand _clearSearchTextBoxCommand;

        public DelegateCommand ClearSearchTextBoxCommand
        {
            get
            {
                if (_clearSearchTextBoxCommand == null)
                {
                    _clearSearchTextBoxCommand = new DelegateCommand(ClearTextBoxSearch);
                }
                return _clearSearchTextBoxCommand;
            }
        }

        #endregion

        #endregion  Button behavior

        #region FilterCommand

        private void filterColumnData(object o)
        {
            if (o is ColumnKey columnIndex)
            {
                var filterValues = PropertyColumns[columnIndex].GetFilterValues();
                // The popup is anchored to the column header, so the header must be a UIElement;
                // otherwise target is null when the popup is shown.
                var target = PropertyColumns[columnIndex].Column.Header as UIElement;
                var viewModel = new FilterPopupViewModel(
                    filterValues.Select(x => new FilterModel { Value = x.Value, IsChecked = x.IsSelected }),
                    (int)columnIndex);
                // Removing the handler before adding it keeps a single subscription, so one popup
                // result never runs notifySearchResult twice.
                viewModel.NotifySearchResult -= notifySearchResult;
                viewModel.NotifySearchResult += notifySearchResult;
                var popup = new FilterPopup(viewModel);
                popup.Display(target);
            }
        }

        public DelegateCommand FilterCommand
        {
            get
            {
                if (_filterCommand == null)
                {
                    _filterCommand = new DelegateCommand(filterColumnData);
                }
                return _filterCommand;
            }
        }
        #endregion

        #region NotifySearchResult

        
        private void notifySearchResult(
            List<string> result,
            List<FilterModel> targetFilter,//「＜空白＞」があるため必要
            bool isAllFilter,
            int columnIndex)
        {
            // Every filter value of the column is cleared first and then only the values in result
            // are set again, so a value missing from result ends up unselected even if it was
            // selected before.
            var targetColumn = PropertyColumns[(ColumnKey)columnIndex];
            foreach (FilterValue filter in targetColumn.GetFilterValues())
            {
                targetColumn.SetFilterValueSelected(filter.Value, false);
            }
            foreach (string res in result)
            {
                targetColumn.SetFilterValueSelected(res, true);
            }
            // isAllFilter decides the icon: true shows the non-filter image, false shows the
            // filter image for that column.
            SetFilterIconImage((ColumnKey)columnIndex, isAllFilter);
            // The media list is cached per tree node name, so _nowTreeViewNodeName must already be
            // a key here; a node that was never loaded makes the indexer throw
            // KeyNotFoundException.
            var items = _mediaCollectionList[_nowTreeViewNodeName].Select(x => 
                new MediaGridviewItemSourceViewModel(x, MachineRepository));
            // All searchable columns' current selections are applied together, so changing one
            // column's filter keeps the other columns' filters in force on the cached node list.
            var searchResult = PropertyColumns.SelectFilterMatchMedia(items).Select(x => x.LocalMedia).ToList();
            SettingDataGrid(searchResult);
        }
        #endregion

        #region CollectFilterKey

        protected void CollectFilterKey(IEnumerable<MediaGridviewItemSourceViewModel> mediaList)
        {
            using (dev.LogMethod(log, "CollectFilterKey"))
            {
                PropertyColumns.CollectFilterValues(mediaList);
                foreach (var col in PropertyColumns.GetSearchableColumns())
                {
                    SetFilterIconImage(col.Config.Key, true);
                }
            }
        }
        #endregion

        private void SetFilterIconImage(ColumnKey columnIndex, bool isAllfilter)
        {
            // A column showing all its values gets the non-filter image; a narrowed column gets
            // the filter image.
            string nextImage = isAllfilter ? ParameterDefine.NonFilterImage : ParameterDefine.FilterImage;
            // Columns not listed here have no icon property and are ignored.
            switch (columnIndex)
            {
                case ColumnKey.Color: ColorFilterIconImage = nextImage; break;
                case ColumnKey.MachineName: MachineNameFilterIconImage = nextImage; break;
                case ColumnKey.MakerName: MakerNameFilterIconImage = nextImage; break;
                case ColumnKey.MediaName: MasterMediaNameFilterIconImage = nextImage; break;
                case ColumnKey.Coated: CoatedpaperFilterIconImage = nextImage; break;
                case ColumnKey.UserRegistrationName: UserRegistMediaFilterIconImage = nextImage; break;
                case ColumnKey.Notes1: UserSpecific1FilterIconImage = nextImage; break;
                case ColumnKey.Notes2: UserSpecific2FilterIconImage = nextImage; break;
                case ColumnKey.ModelName: ModelNameFilterIconImage = nextImage; break;
                case ColumnKey.PaperSize: SizeFilterIconImage = nextImage; break;
                case ColumnKey.PaperType: PaperTypeFilterIconImage = nextImage; break;
                case ColumnKey.PrePunched: PunchedFilterIconImage = nextImage; break;
                case ColumnKey.SerialNumber: PaperSeriaNumberFilterIconImage = nextImage; break;
                case ColumnKey.Status: StateFilterIconImage = nextImage; break;
                case ColumnKey.Textured: TexturedFilterIconImage = nextImage; break;
                case ColumnKey.Thickness: ThicknessRangeFilterIconImage = nextImage; break;
                case ColumnKey.TrayNumber: TrayNumberFilterIconImage = nextImage; break;
                case ColumnKey.Vendor: AuthorFilterIconImage = nextImage; break;
                case ColumnKey.CustomPaperId: CustomPaperIdFilterIconImage = nextImage; break;
                case ColumnKey.Weight: WeightRangeFilterIconImage = nextImage; break;
            }
        }

        #region ClearSearchTtBxBtnVisibility

        private Visibility clearSearchTtBxBtnVisibility;

        public Visibility ClearSearchTtBxBtnVisibility
        {
            get
            {
                return clearSearchTtBxBtnVisibility;
            }

            set
            {
                SetPropertyAndNotify(ref clearSearchTtBxBtnVisibility, value);
            }
        }
        #endregion

        #region Button behavior

        #region TrayAssignCommand

        /// <summary>
        /// DelegateCommand of TrayAssignSetting
        /// </summary>
        private DelegateCommand _trayAssignCommand;

        /// <summary>
        /// Provide DelegateCommand's instance
        /// </summary>
        public DelegateCommand TrayAssignCommand
        {
            get
            {
                if (this._trayAssignCommand == null)
                {
                    // Tray assignment and wizard editing share the same enable rule.
                    this._trayAssignCommand = new DelegateCommand(TrayAssignSetting, o => CheckEnableTrayAssignMedia());
                }

                return this._trayAssignCommand;
            }
        }

        #endregion

        #region CustomizebyWizardCommand

        /// <summary>
        /// DelegateCommand of CustomizeByWizard 
        /// </summary>
        private DelegateCommand _customizebyWizardCommand;

        /// <summary>
        /// Provide DelegateCommand's instance
        /// </summary>
        public DelegateCommand CustomizebyWizardCommand
        {
            get
            {
                if (this._customizebyWizardCommand == null)
                {
                    this._customizebyWizardCommand = new DelegateCommand(CustomizeByWizard, x => CheckEnableTrayAssignMedia());
                }

                return this._customizebyWizardCommand;
            }
        }

        #endregion

        #region FilterCommand

        /// <summary>
        /// DelegateCommand of Filter
        /// </summary>
        private DelegateCommand _filterCommand;

        #endregion

        #endregion  Button behavior

        #region Method

        #region SetParameter

        /// <summary>
        /// Initialize of panel parameter
        /// </summary>
        private void SettingParameter()
        {
            using (dev.LogMethod(log, "SettingParameter"))
            {

                Master = Lang.Properties.Resources.TreeViewMasterNodeContent;
                Custom = Lang.Properties.Resources.TreeViewCustomNodeContent;

                this.ClearSearchTtBxBtnVisibility = Visibility.Collapsed;

                _enableExport = false;
                EnableExportBtn = false;

                All = Lang.Properties.Resources.TreeViewAllNodeContent;

                // The view starts on the All node, which is also the root name used by
                // GetMediaTreeNodeList.
                _nowTreeViewNodeName = All;

                // The cache is replaced here, so any entries set by the field initializer are
                // dropped.
                _mediaCollectionList = new Dictionary<string, List<Media>>();

                // The default sort is by application number, descending.
                MediaIdSortDirection = ListSortDirection.Descending;
                // Setting the count to zero also turns off delete and, through it, export.
                IsCheckBoxCount = 0;

                UserRegistMediaFilterIconImage = ParameterDefine.NonFilterImage;
                CustomPaperIdFilterIconImage = ParameterDefine.NonFilterImage;
                MakerNameFilterIconImage = ParameterDefine.NonFilterImage;
                AuthorFilterIconImage = ParameterDefine.NonFilterImage;
                SizeFilterIconImage = ParameterDefine.NonFilterImage;
                ThicknessRangeFilterIconImage = ParameterDefine.NonFilterImage;
                WeightRangeFilterIconImage = ParameterDefine.NonFilterImage;
                ModelNameFilterIconImage = ParameterDefine.NonFilterImage;
                StateFilterIconImage = ParameterDefine.NonFilterImage;
                MachineNameFilterIconImage = ParameterDefine.NonFilterImage;
                TrayNumberFilterIconImage = ParameterDefine.NonFilterImage;
                PaperTypeFilterIconImage = ParameterDefine.NonFilterImage;
                ColorFilterIconImage = ParameterDefine.NonFilterImage;
                CoatedpaperFilterIconImage = ParameterDefine.NonFilterImage;
                TexturedFilterIconImage = ParameterDefine.NonFilterImage;
                PunchedFilterIconImage = ParameterDefine.NonFilterImage;
                PaperSeriaNumberFilterIconImage = ParameterDefine.NonFilterImage;
                MasterMediaNameFilterIconImage = ParameterDefine.NonFilterImage;
                UserSpecific1FilterIconImage = ParameterDefine.NonFilterImage;
                UserSpecific2FilterIconImage = ParameterDefine.NonFilterImage;
            }
        }

        /// <summary>
        /// Create and Convert the media list for TreeView from DB information
        /// </summary>
        /// <param name="listMedia">Media</param>
        /// <returns>Changed Media list</returns>
        public TreeNode GetMediaTreeNodeList(List<Media> listMedia)
        {
            using (dev.LogMethod(log, "GetMediaTreeNodeList"))
            {
                var node = new TreeNode() { Name = All };
                var mediaMap = GetMediaNameMap(listMedia);
                node.Children = new List<TreeNode>();

                // Each user-registered name becomes a child node, and its paper sizes become
                // grandchildren.
                foreach (var mediaName in mediaMap.Keys)//「ユーザー登録用紙名」
                {
                    // Cached lists for this name and for each "name(size)" key are dropped so they
                    // are built again from the new media list.
                    if (_mediaCollectionList != null
                        && _mediaCollectionList.Keys.Contains(mediaName))
                    {
                        _mediaCollectionList.Remove(mediaName);
                    }
                    var childNode = new TreeNode() { Name = mediaName };
                    childNode.Children = new List<TreeNode>();

                    foreach (var paperSize in mediaMap[mediaName])//「用紙サイズコード」
                    {
                        // The key has the form name(size); for example "Plain" with size "A4"
                        // gives "Plain(A4)".
                        string collectionKey = $"{mediaName}({paperSize})";
                        if (_mediaCollectionList != null
                            && _mediaCollectionList.Keys.Contains(collectionKey))
                        {
                            _mediaCollectionList.Remove(collectionKey);
                        }
                        var grandChildNode = new TreeNode() { Name = paperSize };
                        childNode.Children.Add(grandChildNode);
                    }
                    node.Children.Add(childNode);
                }

                return node;
            }
        }

        /// <summary>
        /// Get the Media's mapping by MediaName and PaperSize
        /// </summary>
        /// <param name="listMedia"></param>
        /// <returns></returns>
        public Dictionary<string, HashSet<string>> GetMediaNameMap(List<Media> listMedia)
        {
            var mediaMap = new Dictionary<string, HashSet<string>>();
            using (dev.LogMethod(log, "GetMediaNameMap"))
            {
                // A null list gives an empty map, which leads to a tree with only the All node.
                if (listMedia == null)
                {
                    return mediaMap;
                }

                foreach (var media in listMedia)
                {
                    // Media are grouped by UserRegisName; a null name throws when used as a
                    // dictionary key.
                    var mediaName = media.PrintControl.UserRegisName;
                    if (!mediaMap.ContainsKey(mediaName))
                    {
                        mediaMap[mediaName] = new HashSet<string>();
                    }

                    // The HashSet drops duplicate sizes, so two A4 media with the same name give
                    // one size entry.
                    mediaMap[mediaName].Add(PaperSizeConversion.GetPaperSizeCodeDisplayName((PaperSize)media.PrintControl.PaperSizeCode));
                }
            }
            return mediaMap;
        }

        /// <summary>
        /// Create the DataGrid's ColumnHeader.
        /// </summary>
        /// <returns>Created DataGrid's ColumnHeader list</returns>
        public ObservableCollection<DisplayColumn> DisplayColumnEntries
        {
            get
            {
                var entries = new ObservableCollection<DisplayColumn>();
                // A new collection is built on each get, so raising DisplayColumnEntries changed
                // makes the grid rebuild its columns from current visibility.
                foreach (var column in PropertyColumns.GetDefaultVisibleColumns())
                {
                    entries.Add(new DisplayColumn(column));
                }

                // A final "other setting" entry is added after the visible columns to open the
                // column chooser.
                entries.Add(new DisplayColumn(Lang.Properties.Resources.MainScreenMediaListHeaderMenuOtherSetting, OtherParameterSettingCommand));

                return entries;
            }
        }

        /// <summary>
        /// Other setting of media list
        /// </summary>
        /// <param name="sender">OtherParameterSetting Button</param>
        public virtual void OtherParameterSetting(object sender)
        {
            using (dev.LogMethod(log, "OtherParameterSetting"))
            {
                var selectionItems = PropertyColumns.GetColumns()
                    .Select(x => new ColumnSelectionItem(x, x.Visible))
                    .ToList();

                var detailDisplaySettingViewModel = new DetailDisplaySettingViewModel(selectionItems, SearchOptionDisplayType.DisplaySelection);

                var detailDisplaySettingView = new DetailDisplaySettingView(detailDisplaySettingViewModel)
                {
                    Owner = this._window,
                };

                // Visibility changes are applied only when the dialog returns true; ShowDialog
                // returns a nullable bool, and Value throws if it is null.
                if (!detailDisplaySettingView.ShowDialog().Value)
                {
                    return;
                }

                foreach (var selectionItem in selectionItems)
                {
                    // The dialog edits the selection items, and only after confirmation are they
                    // copied onto the columns.
                    selectionItem.Column.Visible = selectionItem.IsSelected;
                }
                RaisePropertyChanged("DisplayColumnEntries");
                return;
            }
        }

        /// <summary>
        /// Display details
        /// </summary>
        /// <param name="sender">Button</param>
        public virtual void DisplayDetailMedia(object sender)
        {
            // Only the first selected item is shown, matching DetailMediaCommand, which is enabled
            // only for exactly one selection.
            var item = SelectedItems?.FirstOrDefault();
            if (item != null)
            {
                this._displayDetailFrm = new MediaDetailInfoView(
                        item.LocalMedia,     //Media
                        null,                 //Not definition
                        WizardType.Edit       //WizardType
                        );

                this._displayDetailFrm.Owner = this._window;
                // The details window is modal and owned by the main window.
                this._displayDetailFrm.ShowDialog();

            }
        }

        /// <summary>
        /// Search option setting
        /// </summary>
        /// <param name="sender">Button</param>
        public void SearchOptionSetting(object sender)
        {
            var selectionItems = PropertyColumns.GetSearchableColumns()
                 .Select(x => new ColumnSelectionItem(x, x.IsSearchTarget))
                 .ToList();

            var detailDisplaySettingViewModel = new DetailDisplaySettingViewModel(selectionItems, SearchOptionDisplayType.SearchOption);

            var detailDisplaySettingView = new DetailDisplaySettingView(detailDisplaySettingViewModel)
            {
                Owner = this._window,
            };

            // Search-target changes are applied only when the dialog is confirmed.
            if (detailDisplaySettingView.ShowDialog().Value)
            {
                foreach (var selectionItem in selectionItems)
                {
                    selectionItem.ApplyToColumn((column, isSelected) => column.IsSearchTarget = isSelected);
                }
            }
        }
        #endregion

        #region Search
        /// <summary>
        /// Search with cards (Active only in the Control Panel mode)
        /// </summary>
        /// <param name="sender">Button</param>
        public abstract void SearchMosesMode(object sender);

        /// <summary>
        /// Medium search
        /// </summary>
        /// <param name="sender">Button</param>
        public void SearchMedias(object sender)
        {
            using (dev.LogMethod(log, "SearchMedias"))
            {
                // An empty box does nothing here; TextBoxSearchEmty, called from the
                // SearchTextBoxText setter, handles the reset.
                if (string.IsNullOrEmpty(SearchTextBoxText)) { return; }

                // An empty char array splits on whitespace; with RemoveEmptyEntries, "a  b" gives
                // ["a","b"] and a text of only spaces gives no keywords, which returns early.
                var keywords = SearchTextBoxText.Split(new char[0], StringSplitOptions.RemoveEmptyEntries);
                if (keywords.Count() == 0) { return; }

                var searchTargetItems = GetSearchTargetMediaList().Select(x =>
                    new MediaGridviewItemSourceViewModel(x, MachineRepository))
                    .ToList();



                // Each keyword narrows the previous result, so a media is kept only if it matches
                // every keyword (AND search).
                foreach (var keyword in keywords)
                {
                    searchTargetItems = searchItems(searchTargetItems, keyword);
                }

                // The search result is ordered by Id ascending, whatever order
                // GetSearchTargetMediaList returned.
                var searchResult = searchTargetItems.Select(x => x.LocalMedia)
                    .OrderBy(x => x.Id).ToList();
                this.SettingDataGrid(searchResult);
            }
        }

        /// <summary>
        /// The method to return search items corresponding to keyword
        /// </summary>
        /// <param name="target">searching items</param>
        /// <param name="keyword">keyword</param>
        /// <returns>result items</returns>
        private List<MediaGridviewItemSourceViewModel> searchItems(List<MediaGridviewItemSourceViewModel> target, string keyword)
        {
            var result = new List<MediaGridviewItemSourceViewModel>();

            foreach (var v in target)
            {
                if (PropertyColumns.Contains(v, keyword))
                {
                    result.Add(v);
                }
            }

            return result;
        }

        /// <summary>
        /// Get the search target medialist
        /// </summary>
        /// <returns>medialist</returns>
        protected abstract IEnumerable<Media> GetSearchTargetMediaList();
        #endregion

        #region Event

        /// <summary>
        /// MouseDoubleClick Event
        /// </summary>
        /// <param name="sender">MediaListDataGridView</param>
        /// <param name="e">Event arguments</param>
        public void OnDataGrid_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            DependencyObject cell = e.OriginalSource as DependencyObject;
            // The visual tree is walked upward to find the clicked cell; reaching a Grid first
            // means the click was outside a cell, such as a header, so no details are opened.
            while (cell != null && !(cell is DataGridCell))
            {
                cell = VisualTreeHelper.GetParent(cell);

                // When grouping of datagrid is canceled, clicking on the grid header raises an exception.
                // so canceling grouping of datagrid doesn't occur Clicking on the grid header raises an exception.
                if (cell is Grid)
                {
                    return;
                }
            }
            // The loop can also end at the root with null, in which case no details are opened.
            if (cell is DataGridCell)
            {
                this.DisplayDetailMedia(sender);
            }
        }

        #endregion

        #region Media_绑定

        #region ItemSources

        /// <summary>
        /// For caching the medialist's collection
        /// </summary>
        private ObservableCollection<MediaGridviewItemSourceViewModel> _itemSources;

        /// <summary>
        /// Provide the item of DataGrid.
        /// </summary>
        public ObservableCollection<MediaGridviewItemSourceViewModel> ItemSources
        {
            get
            {
                return _itemSources;
            }
            set
            {
                // Handlers are detached from the old rows before the collection is replaced, so
                // discarded rows no longer update SelectedItems.
                if (_itemSources != null)//削除操作时
                {
                    foreach (MediaGridviewItemSourceViewModel v in _itemSources)
                    {
                        v.PropertyChanged -= Item_PropertyChanged;
                    }
                }
                SetPropertyAndNotify(ref _itemSources, value);
            }
        }

        /// <summary>
        /// selected items
        /// </summary>
        private ObservableCollection<MediaGridviewItemSourceViewModel> _selectedItems;

        /// <summary>
        /// Provide the item of selected.
        /// </summary>
        public ObservableCollection<MediaGridviewItemSourceViewModel> SelectedItems
        {
            get
            {
                // The selection collection is created lazily, so the getter never returns null
                // unless null is assigned.
                if (this._selectedItems == null)
                {
                    this._selectedItems = new ObservableCollection<MediaGridviewItemSourceViewModel>();
                }
                return this._selectedItems;
            }
            set
            {
                SetPropertyAndNotify(ref _selectedItems, value);
            }
        }

        /// <summary>
        /// selected status changing
        /// </summary>
        private bool _isSelectionChanging = false;

        /// <summary>
        /// A method to process when the selection status of every line changes
        /// </summary>
        private void Item_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            var item = (sender as MediaGridviewItemSourceViewModel);
            if (item == null || e.PropertyName != nameof(MediaGridviewItemSourceViewModel.RowCheckValue))
            {
                return;
            }

            // While OnDataGrid_SelectionChanged rewrites RowCheckValue on many rows, this flag
            // stops each row change from editing SelectedItems, which that method is itself
            // walking.
            if (_isSelectionChanging)
            {
                //DataGrid テーブルの選択行が変わると このイベントは行数分発生する。
                return;
            }

            using (dev.LogMethod(log, "Item_PropertyChanged"))
            {
                if (item.RowCheckValue)
                {
                    if (!SelectedItems.Contains(item))
                    {
                        SelectedItems.Add(item);
                    }
                }
                else
                {
                    SelectedItems.Remove(item);
                }
            }
        }

        /// <summary>
        /// When the data gird's selction changed
        /// </summary>
        /// <param name="sender">A</param>
        /// <param name="e"></param>
        public void OnDataGrid_SelectionChanged(object sender, EventArgs e)
        {
            using (dev.LogMethod(log, "OnDataGrid_SelectionChanged"))
            {
                // The flag is reset in finally so that an exception during the update cannot leave
                // later checkbox clicks ignored.
                _isSelectionChanging = true;
                try
                {
                    // A HashSet gives constant-time lookups while every row is scanned, instead of
                    // searching the collection once per row.
                    var selectedItemSet = new HashSet<MediaGridviewItemSourceViewModel>(SelectedItems);
                    foreach (var item in ItemSources)//clear all selected items in table UI
                    {
                        if (!selectedItemSet.Contains(item))
                        {
                            item.RowCheckValue = false;
                        }
                    }
                    // The context menu is built after the unselected rows are cleared and before
                    // the selected rows are marked.
                    SetContextMenu();

                    foreach (var item in SelectedItems)
                    {
                        if (!item.RowCheckValue)
                        {
                            item.RowCheckValue = true;
                        }
                    }
                    // The header checkbox is ticked only when every row is selected; with an empty
                    // grid, zero equals zero and it turns on.
                    this.IsCheckBoxCount = this.SelectedItems.Count;
                    this.AllRowsCheckHeader = this.IsCheckBoxCount == this.ItemSources.Count;
                }
                finally
                {
                    _isSelectionChanging = false;
                }
            }
        }
        #endregion

        #region SettingDataGrid

        /// <summary>
        /// Setting DataGrid.
        /// </summary>
        /// <param name="mediaList">Setting media list</param>
        protected void SettingDataGrid(List<Media> mediaList,bool isFilterCollectionReset=false)
        {
            using (dev.LogMethod(log, "SettingDataGrid"))
            {
                var collection = new ObservableCollection<MediaGridviewItemSourceViewModel>();

                if (mediaList != null)
                {
                    //set binding collection
                    foreach (var media in mediaList)
                    {
                        // The isSelect flag on each media is reset, so a fresh grid starts with
                        // nothing selected.
                        media.isSelect = false;
                        var viewModel = new MediaGridviewItemSourceViewModel(media, MachineRepository);
                        viewModel.PropertyChanged += Item_PropertyChanged;
                        collection.Add(viewModel);
                    }
                }
                //clear All Selected flag
                this.IsCheckBoxCount = 0;
                this.AllRowsCheckHeader = false;//Header

                // The sort column is captured before ItemSources is replaced and restored
                // afterwards, so the user's sort survives the reload.
                var currentSortedColumn = GetCurrentSortedColumn();

                ItemSources = collection;
                // Filter values are gathered again only on request, so filtering a list keeps the
                // value choices taken from the full list.
                if (isFilterCollectionReset)
                {
                    // CollectFilterKey also resets every searchable column's icon to the
                    // non-filter image.
                    CollectFilterKey(ItemSources);
                }
                SetSortedColumn(currentSortedColumn);

                RaisePropertyChanged("DisplayColumnEntries");
            }
        }

        protected abstract SortColumn GetCurrentSortedColumn();

        protected abstract void SetSortedColumn(SortColumn sortedColumn);

        /// <summary>
        /// Set the context menu of the DataGrid
        /// </summary>
        protected abstract void SetContextMenu();

        #endregion

        #region CheckAllRow

        /// <summary>
        /// A method to check all the line
        /// </summary>
        /// <param name="sender">DataGrid</param>
        public void CheckAllRow(object sender)
        {
            using (dev.LogMethod(log, "CheckAllRow"))
            {
                var targetDataGrid = sender as DataGrid;

                if (targetDataGrid == null)
                {
                    return;
                }

                // AllRowsCheckHeader holds the header state already bound from the checkbox, so it
                // decides whether to select or clear all rows.
                if (AllRowsCheckHeader)
                {
                    // The grid's own selection change later brings SelectedItems and the row
                    // checks into line through OnDataGrid_SelectionChanged.
                    targetDataGrid.SelectAll();
                    this.IsCheckBoxCount = ItemSources.Count;
                }
                else
                {
                    targetDataGrid.UnselectAll();
                    this.IsCheckBoxCount = 0;
                }
            }
        }
        #endregion

        #region CustomizeByWizard

        /// <summary>
        /// Method of Customize by wizard
        /// </summary>
        /// <param name="sender">CustomizeByWizard Button</param>
        public abstract void CustomizeByWizard(object sender);

        #endregion

        #region CellChecked

        /// <summary>
        /// Checkbox of cell
        /// </summary>
        /// <param name="sender">List of DataGrid</param>
        public abstract void CellChecked(object sender);

        #endregion

        #region ClearSearchTextBox

        /// <summary>
        /// Search Content Clean Action Method
        /// </summary>
        /// <param name="obj">Content of TextBox</param>
        public abstract void ClearTextBoxSearch(object obj);
        #endregion

        #region SearchTextBlockKeyDown

        public virtual void SearchTextBlockKeyDown(object sender, KeyEventArgs e)
        {
            // The Return key runs the same search as the search button.
            if (e.Key == Key.Return)
            {
                SearchMedias(sender);
            }
        }
        #endregion

        #region TextBoxSearchEmty

        /// <summary>
        /// Empty Input Character of Search TextBox
        /// </summary>
        public abstract void TextBoxSearchEmty();
        #endregion

        #region TrayAssignSetting

        /// <summary>
        /// TrayAssign
        /// </summary>
        /// <param name="sender">TrayAssign Button</param>
        public abstract void TrayAssignSetting(object sender);
        #endregion


        /// <summary>
        /// Check whether to set tray's no your media.
        /// </summary>
        /// <returns>True or False</returns>
        public bool CheckEnableTrayAssignMedia()
        {
            // Nothing is selected with no data.
            if (SelectedItems == null || SelectedItems.Count != 1)
            {
                // Tray assignment and wizard editing need exactly one selected media.
                return false;
            }

            var item = SelectedItems.First();
            // Supported machines are found through the model info for the media's machine and
            // model, with an empty third argument.
            var supportedMachines = new ModelInfoFactory()
                .Create(item.LocalMedia.Machine, item.LocalMedia.MachineModel, "")
                .GetSupportedMachines(MachineRepository);

            // only 1 media is selected youo can setting a Tray Layout when the Media is Branded one and Connecting Authority.
            var customMedia = item.LocalMedia as CustomMedia;
            // Media that are not CustomMedia only need at least one supported machine.
            if (customMedia == null)
            {
                return supportedMachines.Count() > 0;
            }
            else
            {
                // CustomMedia also needs SynchState and a supported machine whose Guid matches its
                // MachineGuid.
                return customMedia.SynchState && supportedMachines.Any(x => x.Guid == customMedia.MachineGuid);
            }
        }

        #endregion


        #endregion

    }
}
