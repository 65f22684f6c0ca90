/*
 * Backs the local media catalog page. The list of every local medium sits under the All key of the
 * inherited _mediaCollectionList dictionary. Filtered sublists are cached under keys built from
 * the selected tree node, and the key in use is kept in _nowTreeViewNodeName so search, edits and
 * tray updates work on the same list. The category combo picks one of three trees (machine, media,
 * user folders), and selecting a node computes or reuses that node's list and passes it to
 * SettingDataGrid. Create, copy, import, edit, tray assignment, sync and delete write through
 * LocalFileService and then usually call ResetSystem, which drops the cached sublists, rebuilds
 * the trees and selects media queued by selectAfterViewRefresh. A scanner search runs on two
 * worker threads that signal each other and the UI thread through static AutoResetEvent handles
 * while a modal dialog waits.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using Com.Ralvirix.Obdavia.Columns;
using Com.Ralvirix.Obdavia.Common;
using Com.Ralvirix.Obdavia.Gw;
using Com.Ralvirix.Obdavia.Logic;
using Com.Ralvirix.Obdavia.Lang.Properties;
using Com.Ralvirix.Obdavia.MediaDetail;
using Com.Ralvirix.Obdavia.Model.Common;
using Com.Ralvirix.Obdavia.Model.Enums;
using Com.Ralvirix.Obdavia.Model.Media;
using Com.Ralvirix.Obdavia.Model.ModelInfo;
using Com.Ralvirix.Obdavia.Model.Search;
using Com.Ralvirix.Obdavia.Model.Setting;
using Com.Ralvirix.Obdavia.Service;
using Com.Ralvirix.Obdavia.Service.Import;
using Com.Ralvirix.Obdavia.Service.Local;
using Com.Ralvirix.Obdavia.Service.Repositories.AppSettings;
using Com.Ralvirix.Obdavia.Service.Repositories.Machines;
using Com.Ralvirix.Obdavia.Utility;
using Com.Ralvirix.Obdavia.View.CommonView;
using Com.Ralvirix.Obdavia.View.MainView;
using Com.Ralvirix.Obdavia.Wizard;
using log4net;
using Microsoft.Win32;
using Media = Com.Ralvirix.Obdavia.Model.Media;
using MediaState = Com.Ralvirix.Obdavia.Model.Enums.MediaState;
using SystemData = Com.Ralvirix.Obdavia.Model.Media.SystemData;
namespace Com.Ralvirix.Obdavia.ViewModel.MainViewModel
{
	/// <summary>
	/// Registers itself in ModelContainer.MediaContainer from the constructor. The public counters
	/// and lists near the end of the class read the All and Custom entries of the shared
	/// dictionary, or return empty results before they exist.
	/// </summary>
	internal class LocalMediaMainViewModel : MediaDataGridViewModel, IMediaContainer
	{
		private static readonly ILog log = LogManager.GetLogger(typeof(LocalMediaMainViewModel));
		private readonly LocalFileService _localService = LocalFileService.GetInstance();
		/// <summary>
		/// System data from Initialize or from the local service. SettingParameter takes its
		/// MediaInfo list as the All list, and DeleteMachineUpdateMedias reloads it from the store.
		/// </summary>
		private SystemData _mediaLocal;
		/// <summary>
		/// When set, selecting a root node leaves the grid contents as they are instead of
		/// reloading the All list.
		/// </summary>
		public bool IsRestoreSystem;
		private LocalMediaMainPageView _localMediaPage;
		private static AutoResetEvent _checkMachineConnectionThreadFinishedHandle = new AutoResetEvent(false);
		/// <summary>
		/// Tray rows per machine, keyed by machine Guid and rebuilt from scratch by InitTrayList.
		/// ShowTrayAssign hides the tray panel for a machine that has no entry here.
		/// </summary>
		private Dictionary<string, ObservableCollection<TrayAssignViewModel>> _trayCollectionList;
		/// <summary>
		/// Height of the tray row on the page. The setter writes it straight into the page grid.
		/// </summary>
		private long _trayFormSize;
		public bool _trayInforIsEnabled;
		private long _trayFormMinSize;
		/// <summary>
		/// Set by SearchFolderTreeNode when the selected node has just received a drop. The next
		/// left click on a media leaf then shows that medium. The flag is cleared by that click or
		/// by any tree selection change.
		/// </summary>
		private bool _isAfterDropMedia;
		/// <summary>
		/// Guid of the machine last passed to ShowTrayAssign, kept even when its panel was hidden.
		/// SynchronizeMediaCatologs synchronizes this machine.
		/// </summary>
		private string _machineGuid;
		/// <summary>
		/// Target machine for the copy, import and sync paths. SaveMediaToLocalAndUpdateView reads
		/// it, so it has to be set before CopyAndSyncMedias or ImportAndSyncMedias runs.
		/// </summary>
		private MachineSetting _machineSetting;
		private WizardMainView _wizardFrm;
		private MediaPropertyColumns _mediaPropertyColumns;
		private bool _allRowsCheckValueDisplay;
		private bool _isCustomMediaSelected;
		private DelegateCommand _createNewMediaCommand;
		private DelegateCommand _deleteMediaCommand;
		private DelegateCommand _exportMediasCommand;
		private DelegateCommand _importMediasCommand;
		private DelegateCommand _copyMediaCommand;
		private DelegateCommand _editMediabyWizardCommand;
		private List<CustomMedia> _synchronismCustomMediaList;
		private static AutoResetEvent _synchronismMediaDeleteThreadFinishedHandle = new AutoResetEvent(false);
		private string _trayToolBarMachineNameDisplay;
		/// <summary>
		/// Roots of the three category trees. CategoryRoot points at one of them, chosen by
		/// ResetCategoryRoot from SelectedCategoryIndex: 0 machine, 1 media, 2 folder.
		/// </summary>
		private List<TreeNodeViewModel> categoryRootFolder;
		private List<TreeNodeViewModel> categoryRootMachine;
		private List<TreeNodeViewModel> categoryRootMedia;
		private ObservableCollection<TrayAssignViewModel> trayCollection;
		private List<TreeNodeViewModel> categoryRoot;
		/// <summary>
		/// Machine image views cached per machine Guid. An entry is removed when its machine is
		/// deleted or edited, or when sync reports a changed tray setting, so the next
		/// ShowTrayAssign builds a fresh view.
		/// </summary>
		private Dictionary<string, MachineImagePageView> _machineImageCollection = new Dictionary<string, MachineImagePageView>();
		private int _selectedCategoryIndex;
		/// <summary>
		/// Node under the last right click, or the last left click after a drop. The context menu
		/// handlers act on it.
		/// </summary>
		private TreeNodeViewModel selectedTreeNode;
		/// <summary>
		/// Last node selected in the tree. UpdateTreeView searches it again in folder view to
		/// refresh the grid after a rebuild.
		/// </summary>
		private TreeNodeViewModel selectedTreeNodeNow;
		private object _machineImageView;
		private DelegateCommand _synchronizeBtnCommand;
		private DelegateCommand _synchEnableBtnCommand;
		private DelegateCommand _synchDisableBtnCommand;
		private MosesWrapper moses = new MosesWrapper();
		/// <summary>
		/// Last state reported through StateChangeNotify. It starts at STATE_USB_DISCONNECT, and
		/// while it holds that value a cancel skips MosesParamSearchCancel and the wait that
		/// follows it.
		/// </summary>
		private MoseCallbackType _mosesReaderCurrentState = MoseCallbackType.STATE_USB_DISCONNECT;
		private MosesSearchFormView mosesSearchFormView;
		private Thread mosesParamSearchThread;
		private Thread mosesParamLocalSearchThread;
		/// <summary>
		/// Local search results. The worker thread writes this list, and the UI thread reads it
		/// only after mosesParamSearchThreadFinishedHandle is signalled. It is reset to null at the
		/// start of each search.
		/// </summary>
		private List<Media.Media> mosesSearchLocalMedias;
		/// <summary>
		/// Auto-reset signals between the search threads. The local search thread sets the first
		/// when its list is ready. The scan thread sets the second when it ends. The state callback
		/// sets the third when a cancel completes or the reader disconnects or reports a mismatch.
		/// </summary>
		private static AutoResetEvent mosesParamLocalSearchThreadFinishedHandle = new AutoResetEvent(false);
		private static AutoResetEvent mosesParamSearchThreadFinishedHandle = new AutoResetEvent(false);
		private static AutoResetEvent mosesParamSearchThreadCancelFinishedHandle = new AutoResetEvent(false);
		/// <summary>
		/// Tray row highlighted by the last TrayAssigngScrollView call. Its normal colours are
		/// restored before another row is highlighted.
		/// </summary>
		private TrayAssignViewModel priveusSelectedTray;
		private SelectMachineModelWindow selectMachineModel;
		private bool _gridViewContextMenuIsEnable;
		private WindowSizeRepository _windowSizeRepository = new WindowSizeRepository();
		/// <summary>
		/// Guids queued by selectAfterViewRefresh. selectReservedMedia selects them at the end of
		/// UpdateTreeView, once the grid has been rebuilt, and then clears the list.
		/// </summary>
		private readonly List<string> _reservedMediaGuids = new List<string>();
		private static AutoResetEvent _getMediaFinishedHandle = new AutoResetEvent(false);
		private static AutoResetEvent _addMediaFinishedHandle = new AutoResetEvent(false);
		private static AutoResetEvent _editMediaFinishedHandle = new AutoResetEvent(false);
		private static AutoResetEvent _editTrayAssignMediaFinishedHandle = new AutoResetEvent(false);
		/// <summary>
		/// Raised by UpdateMediaSelectionItem with the changed medium. SearchMosesMode subscribes
		/// the download window's RefreshMedia while that window is open, so edits made from it show
		/// there too.
		/// </summary>
		private event Action<Media.Media> CompleteEditMedia;
		public bool TrayInforIsEnabled
		{
			get
			{
				return _trayInforIsEnabled;
			}
			set
			{
				SetPropertyAndNotify(ref _trayInforIsEnabled, value, "TrayInforIsEnabled");
			}
		}
		public long TrayFormSize
		{
			get
			{
				return _trayFormSize;
			}
			set
			{
				// Any positive height enables the tray info. The page row is resized directly, so
				// _localMediaPage must already be assigned when this setter runs; the constructor
				// assigns it first.
				SetPropertyAndNotify(ref _trayFormSize, value, "TrayFormSize");
				TrayInforIsEnabled = _trayFormSize > 0;
				_localMediaPage.TrayAssignRow.Height = new GridLength(_trayFormSize);
			}
		}
		public long TrayFormMinSize
		{
			get
			{
				return _trayFormMinSize;
			}
			set
			{
				SetPropertyAndNotify(ref _trayFormMinSize, value, "TrayFormMinSize");
			}
		}
		public long TrayFormMaxSize
		{
			get
			{
				return ParameterDefine.TrayMaxSize;
			}
		}
		public object MachineImageView
		{
			get
			{
				return _machineImageView;
			}
			set
			{
				SetPropertyAndNotify(ref _machineImageView, value, "MachineImageView");
			}
		}
		public List<TreeNodeViewModel> CategoryRoot
		{
			get
			{
				return categoryRoot;
			}
			set
			{
				SetPropertyAndNotify(ref categoryRoot, value, "CategoryRoot");
			}
		}
		/// <summary>
		/// A new collection is built on every read. Its order fixes the meaning of
		/// SelectedCategoryIndex used throughout the class: 0 machine, 1 media, 2 user folders.
		/// </summary>
		public ObservableCollection<string> CategoryListCombbItemsource
		{
			get
			{
				return new ObservableCollection<string>
				{
					LocalCategoryTypeName.GetCategoryTypeName(LocalCategoryType.Machine),
					LocalCategoryTypeName.GetCategoryTypeName(LocalCategoryType.Media),
					LocalCategoryTypeName.GetCategoryTypeName(LocalCategoryType.UserOriginal)
				};
			}
		}
		public int SelectedCategoryIndex
		{
			get
			{
				return _selectedCategoryIndex;
			}
			set
			{
				SetPropertyAndNotify(ref _selectedCategoryIndex, value, "SelectedCategoryIndex");
				// Changing the index only points CategoryRoot at the matching, already built tree;
				// nothing is rebuilt here.
				ResetCategoryRoot();
			}
		}
		public ObservableCollection<TrayAssignViewModel> TrayCollection
		{
			get
			{
				return trayCollection;
			}
			set
			{
				SetPropertyAndNotify(ref trayCollection, value, "TrayCollection");
			}
		}
		public bool AllRowsCheckValueDisplay
		{
			get
			{
				return _allRowsCheckValueDisplay;
			}
			set
			{
				SetPropertyAndNotify(ref _allRowsCheckValueDisplay, value, "AllRowsCheckValueDisplay");
			}
		}
		public bool IsCustomMediaSelected
		{
			get
			{
				return _isCustomMediaSelected;
			}
			set
			{
				SetPropertyAndNotify(ref _isCustomMediaSelected, value, "IsCustomMediaSelected");
			}
		}
		/// <summary>
		/// Commands are created on first read and then reused. Those given a predicate are enabled
		/// according to the current grid selection.
		/// </summary>
		public DelegateCommand CreateNewMediaCommand
		{
			get
			{
				if (_createNewMediaCommand == null)
				{
					_createNewMediaCommand = new DelegateCommand(CreateNewMedia);
				}
				return _createNewMediaCommand;
			}
		}
		public DelegateCommand DeleteMediaCommand
		{
			get
			{
				if (_deleteMediaCommand == null)
				{
					_deleteMediaCommand = new DelegateCommand(OnDeleteSelectedMedias, o => IsEnableDeleteMedia());
				}
				return _deleteMediaCommand;
			}
		}
		/// <summary>
		/// Delete is allowed only for a non-empty selection in which no row is assigned to a tray.
		/// OnDeleteSelectedMedias checks the same rule again before deleting anything.
		/// </summary>
		private bool IsEnableDeleteMedia()
		{
			if (SelectedItems == null || SelectedItems.Count == 0)
			{
				return false;
			}
			return SelectedItems.All(x => !x.IsAssignedToTray);
		}
		public DelegateCommand ExportMediasCommand
		{
			get
			{
				if (_exportMediasCommand == null)
				{
					_exportMediasCommand = new DelegateCommand(ExportMedias);
				}
				return _exportMediasCommand;
			}
		}
		public DelegateCommand ImportMediasCommand
		{
			get
			{
				if (_importMediasCommand == null)
				{
					_importMediasCommand = new DelegateCommand(ImportMedias);
				}
				return _importMediasCommand;
			}
		}
		public DelegateCommand SynchronizeBtnCommand
		{
			get
			{
				if (_synchronizeBtnCommand == null)
				{
					_synchronizeBtnCommand = new DelegateCommand(SynchronizeMediaCatologs);
				}
				return _synchronizeBtnCommand;
			}
		}
		public DelegateCommand CopyMediaCommand
		{
			get
			{
				if (_copyMediaCommand == null)
				{
					_copyMediaCommand = new DelegateCommand(CopySelectedMedia, o => CheckEnableCopyMedia());
				}
				return _copyMediaCommand;
			}
		}
		/// <summary>
		/// Copy is enabled only when every selected item is a CustomMedia of the same runtime type,
		/// machine and model as the first. For example, two custom media of one model pass, while
		/// any master medium in the selection makes the check fail.
		/// </summary>
		private bool CheckEnableCopyMedia()
		{
			if (SelectedItems == null || SelectedItems.Count == 0)
			{
				return false;
			}
			MachineType machine = SelectedItems[0].LocalMedia.Machine;
			MachineModel machineModel = SelectedItems[0].LocalMedia.MachineModel;
			Type type =  SelectedItems[0].LocalMedia.GetType();
            foreach (MediaGridviewItemSourceViewModel medi in SelectedItems)
			{
                CustomMedia localMedia = medi.LocalMedia as CustomMedia;
				if (localMedia == null)
				{
					return false;
				}
				if (!type.Equals(localMedia.GetType()))
				{
					return false;
				}
				if (localMedia.Machine != machine || localMedia.MachineModel != machineModel)
				{
					return false;
				}
			}
			return true;
		}
		public DelegateCommand EditMediabyWizardCommand
		{
			get
			{
				if (_editMediabyWizardCommand == null)
				{
					_editMediabyWizardCommand = new DelegateCommand(EditMediabyWizard, o => SelectedItems != null && SelectedItems.Count == 1);
				}
				return _editMediabyWizardCommand;
			}
		}
		public DelegateCommand SynchEnableBtnCommand
		{
			get
			{
				if (_synchEnableBtnCommand == null)
				{
					_synchEnableBtnCommand = new DelegateCommand(SynchronizeMedia2Machine, o => CheckAvaliableSynchEnable());
				}
				return _synchEnableBtnCommand;
			}
		}
		/// <summary>
		/// True as soon as one selected custom medium is not synchronized. Master media are skipped
		/// and never enable the command.
		/// </summary>
		private bool CheckAvaliableSynchEnable()
		{
			if (SelectedItems == null || SelectedItems.Count == 0)
			{
				return false;
			}
            foreach (MediaGridviewItemSourceViewModel medi in SelectedItems)
			{
                CustomMedia localMedia = medi.LocalMedia as CustomMedia;
				if (localMedia != null && !localMedia.SynchState)
				{
					return true;
				}
			}
			return false;
		}
		public DelegateCommand SynchDisableBtnCommand
		{
			get
			{
				if (_synchDisableBtnCommand == null)
				{
					_synchDisableBtnCommand = new DelegateCommand(SynchronizeDisable, o => CheckAvaliableSynchDisable());
				}
				return _synchDisableBtnCommand;
			}
		}
		/// <summary>
		/// True as soon as one selected custom medium is synchronized and not assigned to a tray. A
		/// tray-assigned medium cannot be switched out of sync.
		/// </summary>
		private bool CheckAvaliableSynchDisable()
		{
			if (SelectedItems == null || SelectedItems.Count == 0)
			{
				return false;
			}
            foreach (MediaGridviewItemSourceViewModel medi in SelectedItems)
			{
                CustomMedia localMedia = medi.LocalMedia as CustomMedia;
				if (localMedia != null && localMedia.SynchState && !localMedia.IsAssignedToTray)
				{
					return true;
				}
			}
			return false;
		}
		public string TrayToolBarMachineNameDisplay
		{
			get
			{
				return _trayToolBarMachineNameDisplay;
			}
			set
			{
				SetPropertyAndNotify(ref _trayToolBarMachineNameDisplay, value, "TrayToolBarMachineNameDisplay");
			}
		}
		/// <summary>
		/// Starts the scan thread and then shows the search dialog modally. The dialog is closed
		/// either by the scan thread after a result, with IsCancel false, or by the user, whose
		/// cancel runs OnRequestCancelMosesSearch. Only after a non-cancel close does this wait for
		/// the scan thread and show the matches in the download window. That window's create, edit,
		/// tray and copy requests are routed back to this class.
		/// </summary>
		public override void SearchMosesMode(object sender)
        {
            mosesSearchLocalMedias = null;
            mosesSearchFormView = new MosesSearchFormView();
            mosesSearchFormView.RequestCancel = OnRequestCancelMosesSearch;
            mosesSearchFormView.Owner = Window.GetWindow(_window);
            mosesParamSearchThread = new Thread(OnMosesParamSearchThread);
            mosesParamSearchThread.Start();
            mosesSearchFormView.ShowDialog();
            
            if (mosesSearchFormView.IsCancel == false)
            {
                // Waits for the scan thread to finish, so mosesSearchLocalMedias is complete
                // before it is read here.
                mosesParamSearchThreadFinishedHandle.WaitOne();
                
                // Media単位の処理(結果処理)
                if ((mosesSearchLocalMedias != null) && (mosesSearchLocalMedias.Count > 0))
                {
                    ServerMediaDownloadView mediaView = new ServerMediaDownloadView(mosesSearchLocalMedias, DownloadImportMosesType.MosesSearchToLocal, null, this);
                    ServerMediaDownloadViewModel vm = (ServerMediaDownloadViewModel)mediaView.DataContext;

                    vm.OnRequestCreateNewMedia += CustomMedia;
                    vm.OnRequestEditMediaByWizard += EditMediaByWizard;
                    vm.OnRequestEditMedia += editMediaByDeitalWindow;
                    vm.OnRequestTrayAssignMedia += MediaTrayAssignSetting;
                    vm.OnRequestCopyMedia += CopyMediasImplement;
                    // The subscription lasts only while the download window is open and is removed
                    // once ShowDialog returns.
                    this.CompleteEditMedia += vm.RefreshMedia;
                    mediaView.Owner = _window;
                    mediaView.ShowDialog();
                    this.CompleteEditMedia -= vm.RefreshMedia;

                    return;
                }
                else
                {
                    DialogService.ShowInformationDialog("MSG_0081_MosesSearchMediaNotFound");
                }
            }
        }

        //Menu カスタマイズより呼び出し
        private void CustomMedia(Com.Ralvirix.Obdavia.Model.Media.Media media)
        {
            // The media limit is checked before the null check, so the limit message appears even
            // when no medium was passed. The wizard runs in customize mode on the given medium.
            // When accepted, its result goes through addCustomMediaView like a newly created
            // medium.
            if (_mediaCollectionList[All].Count >= ParameterDefine.MaxNumberOfMedia)
            {
                DialogService.ShowErrorDialog(SiteCode.CreateMediaCatalog, "MSG_0051_LocalMediaMainLimitMediasMsg");
                return;
            }

            if (media == null)
            {
                return;
            }
            _wizardFrm = new WizardMainView(media, WizardType.Customize);
            WizardStartViewModel vm = (WizardStartViewModel)_wizardFrm.DataContext;
            _wizardFrm.Owner = _window;
            bool isSetting = _wizardFrm.ShowDialog().Value;

            if (!isSetting)
            {
                return;
            }
            addCustomMediaView(vm.RegistrationResult);
        }

        private void OnRequestCancelMosesSearch()
		{
			// If the local search is still running, that thread and the scan thread are stopped
			// without asking the scanner to cancel. Otherwise the
			// scanner is asked to cancel, which waits for its cancel notice unless the USB is
			// unplugged, and then the scan thread is stopped.
			bool isDoAbort = true;
			// While local matching is still running, both worker threads are aborted and joined
			// here, and the scanner is not asked to cancel.
			if (mosesParamLocalSearchThread != null && mosesParamLocalSearchThread.IsAlive)
			{
				isDoAbort = false;
				mosesParamLocalSearchThread.Abort();
				mosesParamLocalSearchThread.Join();
				mosesParamLocalSearchThread = null;
				if (mosesParamSearchThread != null && mosesParamSearchThread.IsAlive)
				{
					mosesParamSearchThread.Abort();
					mosesParamSearchThread.Join();
					mosesParamSearchThread = null;
				}
			}
			if (isDoAbort)
			{
				if (_mosesReaderCurrentState != MoseCallbackType.STATE_USB_DISCONNECT)
				{
					// Asks the reader to stop, then blocks until the state callback sets the
					// cancel handle on NotifyMosesParamSearchCanceled or on a disconnect or
					// mismatch state.
					moses.MosesParamSearchCancel();
					mosesParamSearchThreadCancelFinishedHandle.WaitOne();
				}
				if (mosesParamSearchThread != null && mosesParamSearchThread.IsAlive)
				{
					mosesParamSearchThread.Abort();
					mosesParamSearchThread.Join();
					mosesParamSearchThread = null;
				}
			}
		}
        /// <summary>
        /// Runs on the scan thread. The handler is removed and re-added so repeated searches keep a
        /// single subscription. With scan data, matching runs on a second thread and this thread
        /// waits for it. It then closes the dialog on the dialog's dispatcher with IsCancel false,
        /// so SearchMosesMode shows the results. With null data the dialog stays open for the user
        /// to dismiss. The finished handle is set in both cases.
        /// </summary>
        private void OnMosesParamSearchThread()
        {
            moses.StateChangeNotify -= Moses_StateChangeNotify;
            moses.StateChangeNotify += Moses_StateChangeNotify;
            ScanData scanData = moses.GetPaperData();
            
            // Result of scaning
            if (scanData != null)
            {
                mosesParamLocalSearchThread = new Thread(OnMosesParamLocalSearchThread);
                mosesParamLocalSearchThread.Start(scanData);
                mosesParamLocalSearchThreadFinishedHandle.WaitOne();
                
                if (mosesSearchFormView != null)
                {
                    mosesSearchFormView.Dispatcher.Invoke(DispatcherPriority.Normal, (Action)delegate
                    {
                        mosesSearchFormView.IsCancel = false;
                        mosesSearchFormView.Close();
                    });
                }
            }
            mosesParamSearchThreadFinishedHandle.Set();
        }
        
		/// <summary>
		/// Matches the scanned data against the whole All list through MosesParamSearch and maps
		/// each result back to a local medium by Guid. Results whose Guid is not in the list are
		/// dropped. An empty All list gives an empty result list. The log divides Conformability by
		/// 100 before printing it.
		/// </summary>
		private void OnMosesParamLocalSearchThread(object obj)
		{
			using (dev.LogMethod(log, "OnMosesParamLocalSearchThread"))
			{
				mosesSearchLocalMedias = new List<Media.Media>();

                // Get list of medias
                if (_mediaCollectionList[All] != null && _mediaCollectionList[All].Count > 0)
                {
                    //moses Parameter Search.
                    ScanData scanData = obj as ScanData;
                    List<MosesSearchResult> searchResult = moses.MosesParamSearch(_mediaCollectionList[All], scanData.scanData, scanData.scoreParam);

                    // Get result: list of medias
                    if (searchResult != null && searchResult.Count > 0)
                    {
                        for (int i = 0; i < searchResult.Count; i++)
                        {
                            var media = _mediaCollectionList[All].Find(x => x.Guid == searchResult[i].MediaGuid);
                            if (media != null)
                            {
                                log.Debug(string.Format("Search Result: UserRegisName = {0}, Comfortability = {1} %", media.PrintControl.UserRegisName, (searchResult[i].Conformability / 100)));
                                mosesSearchLocalMedias.Add(media);
                            }
                        }
                    }
                }
                mosesParamLocalSearchThreadFinishedHandle.Set();
			}
		}
        
		/// <summary>
		/// Stores and logs every state. Dialog changes go through the dialog's Dispatcher.Invoke so
		/// they run on its thread. A disconnect or mismatch turns the dialog into an error message
		/// with an OK button and also sets the cancel handle, releasing a cancel that waits in
		/// OnRequestCancelMosesSearch. Other states change only the dialog text, or nothing beyond
		/// the stored state.
		/// </summary>
		private void Moses_StateChangeNotify(MoseCallbackType newState)
		{
			using (dev.LogMethod(log, "Moses_StateChangeNotify"))
			{
				_mosesReaderCurrentState = newState;
				log.Debug("currentState = " + _mosesReaderCurrentState);
				switch (newState)
				{
				case MoseCallbackType.NotifyMosesParamSearchCanceled:
					mosesParamSearchThreadCancelFinishedHandle.Set();
					break;
				case MoseCallbackType.STATE_USB_DISCONNECT:
				case MoseCallbackType.STATE_MISMATCH_ORIGINAL_ERROR:
					if (mosesSearchFormView != null)
					{
						mosesSearchFormView.Dispatcher.Invoke(DispatcherPriority.Normal, (Action)delegate
						{
                            MosesSearchFormViewModel model = mosesSearchFormView.DataContext as MosesSearchFormViewModel;
							model.ImageVisibility = Visibility.Collapsed;
							model.CancelBtnContent = Resources.OKBtnContent;
							model.MessageContent = Resources.MSG_0082_GetPageMosesParamInfoFailed;
						});
					}
					mosesParamSearchThreadCancelFinishedHandle.Set();
					break;
				case MoseCallbackType.NotifyMosesParamSearchOnlyOnePaperInSensor:
					if (mosesSearchFormView != null)
					{
						mosesSearchFormView.Dispatcher.Invoke(DispatcherPriority.Normal, (Action)delegate
						{
						    MosesSearchFormViewModel model = mosesSearchFormView.DataContext as MosesSearchFormViewModel;
							model.ImageVisibility = Visibility.Visible;
							model.MessageContent = Resources.MSG_0080_MosesSeachSettingPaperIntoSensor;
						});
					}
					break;
				case MoseCallbackType.STATE_MEDIA_DETECTED:
				case MoseCallbackType.STATE_SENSOR_OFF:
					if (mosesSearchFormView != null)
					{
						mosesSearchFormView.Dispatcher.Invoke(DispatcherPriority.Normal, (Action)delegate
						{
						    MosesSearchFormViewModel model = mosesSearchFormView.DataContext as MosesSearchFormViewModel;
							model.ImageVisibility = Visibility.Collapsed;
							model.MessageContent = Resources.MosesSearching;
						});
					}
					break;
				}
			}
		}
		/// <summary>
		/// Reads the USB connection again and enables scanner search only while it reports
		/// connected.
		/// </summary>
		internal void NotifyDeviceStateChanged()
		{
            if (moses.MosesUSBConnected())
			{
				EnableMosesSearch = true;
			}
			else
			{
				EnableMosesSearch = false;
			}
		}
		/// <summary>
		/// Uses the given system data, or loads it from the local service when null. Adding media
		/// stays disabled while no machine info is registered. SettingParameter then rebuilds all
		/// view state from that data.
		/// </summary>
		internal void Initialize(SystemData systemData)
		{
			using (dev.LogMethod(log, "Initialize"))
			{
				if (systemData != null)
				{
					_mediaLocal = systemData;
				}
				else
				{
					_mediaLocal = _localService.GetSystemData();
				}
				if (_mediaLocal.MachineInfo == null || _mediaLocal.MachineInfo.Count == 0)
				{
					EnableAddNewMedia = false;
				}
				else
				{
					EnableAddNewMedia = true;
				}
				SettingParameter();
			}
		}
		/// <summary>
		/// Rebuilds all view state from _mediaLocal. It clears the machine repository cache and the
		/// media dictionary, takes MediaInfo as the All list, fills the grid and resets the
		/// category to machine. It then builds the trees and reloads the tray rows and column
		/// layout. Setting SelectedCategoryIndex calls ResetCategoryRoot before UpdateTreeView
		/// creates the trees, so CategoryRoot is assigned again further down.
		/// </summary>
		private void SettingParameter()
		{
			using (dev.LogMethod(log, "SettingParameter"))
			{
				Service.Repositories.Machines.MachineRepository.GetInstance().ClearCache();
				_displayType = DisplayType.LocalMedia;
				categoryRootFolder = new List<TreeNodeViewModel>();
				_mediaCollectionList.Clear();
				List<Media.Media> list = _mediaLocal.MediaInfo;
				// Sorts the MediaInfo list itself by Id, so _mediaLocal and All share one ordered
				// list.
				list.Sort((x, y) => x.Id.CompareTo(y.Id));
				_mediaCollectionList[All] = list;
				SettingDataGrid(_mediaCollectionList[All], true);
				SelectedCategoryIndex = 0;
				// A missing machine tree is replaced by a bare All node.
				if (_mediaLocal.MachineTree == null)
				{
					_mediaLocal.MachineTree = new TreeNode
					{
						Name = All,
						IsFolder = false
					};
				}
				UpdateTreeView();
				// With no saved folder tree, a single All folder root is created. Saved roots are
				// renamed to the localized All caption.
				if (_mediaLocal.FolderAssingInfoInfo == null || _mediaLocal.FolderAssingInfoInfo.Count == 0)
				{
					TreeNodeViewModel item = new TreeNodeViewModel(new TreeNode
					{
						Name = All,
						IsFolder = true
					});
					categoryRootFolder.Add(item);
				}
				else
				{
					foreach (TreeNode rootFolder in _mediaLocal.FolderAssingInfoInfo)
					{
						rootFolder.Name = Resources.TreeViewAllNodeContent;
						TreeNodeViewModel rootFolderViewModel = new TreeNodeViewModel(rootFolder);
						categoryRootFolder.Add(rootFolderViewModel);
					}
				}
				CategoryRoot = categoryRootMachine;
				foreach (TreeNodeViewModel rootNode in CategoryRoot)
				{
					// Removing the handler before adding it leaves one subscription per root,
					// however often this runs. Node changes are saved through OnUpdateNode.
					rootNode.OnNotifyChanged -= OnUpdateNode;
					rootNode.OnNotifyChanged += OnUpdateNode;
				}
				_localMediaPage.categoryTreeView.Items.Refresh();
				AllRowsCheckValueDisplay = false;
				InitTrayList();
				loadColumnInfo();
				IsMasterMediaSelected = false;
				IsCustomMediaSelected = false;
			}
		}
		/// <summary>
		/// Stamps each medium received from a machine with a new Guid, DRAFT state, sync on and the
		/// machine's identity, and then saves them as one batch. If the save throws, an error
		/// dialog is shown and nothing is added to the in-memory list. On success they are appended
		/// to All, the view is rebuilt and tray rows are reloaded.
		/// </summary>
		public void UpdateMediasFromMachine(List<CustomMedia> listCustomMedia, MachineSetting machinesetting)
		{
			using (dev.LogMethod(log, "UpdateMediasFromMachine"))
			{
				foreach (CustomMedia current in listCustomMedia)
				{
					SettingMedia(current, machinesetting);
					current.Vendor = Resources.MainScreenCustomerVendorName;
				}
				try
				{
					LocalFileService.GetInstance().AddCustomMedia(listCustomMedia, machinesetting);
				}
				catch (Exception e)
				{
					log.Error("Failed to add media", e);
					DialogService.ShowErrorDialog(SiteCode.MachineConnectionSetting, "MSG_0015_MachineConnectionMediaSaveErrorMsg");
					return;
				}
				_mediaCollectionList[All].AddRange(listCustomMedia);
				ResetSystem(_mediaCollectionList[All]);
				InitTrayList();
			}
		}
		/// <summary>
		/// An empty registration name falls back to the media name. Each call gives the medium a
		/// fresh Guid and binds it to the machine's type, model and Guid.
		/// </summary>
		private void SettingMedia(CustomMedia media, MachineSetting machineSetting)
		{
			if (string.IsNullOrEmpty(media.PrintControl.UserRegisName))
			{
				media.PrintControl.UserRegisName = media.PrintControl.MediaName;
			}
			media.Guid = Guid.NewGuid().ToString();
			media.State = MediaState.DRAFT;
			media.SynchState = true;
			media.Machine = machineSetting.Machine;
			media.MachineModel = machineSetting.MachineModel;
			media.MachineGuid = machineSetting.Guid;
		}
		/// <summary>
		/// Removes the machine's custom media from the folder tree and drops its cached image view.
		/// It then reloads the whole system data from the local service rather than patching the
		/// in-memory list, so All reflects the store after the machine was deleted.
		/// </summary>
		public void DeleteMachineUpdateMedias(MachineSetting machine)
		{
			using (dev.LogMethod(log, "DeleteMachineUpdateMedias"))
			{
				if (_mediaCollectionList.ContainsKey(All))
				{
					IEnumerable<Media.Media> source = _mediaCollectionList[All].Where(x => x is CustomMedia && (x as CustomMedia).MachineGuid == machine.Guid);
					DeleteMediaInFolers(source.ToList());
				}
				if (_machineImageCollection.Keys.Contains(machine.Guid))
				{
					_machineImageCollection.Remove(machine.Guid);
				}
				_mediaCollectionList.Clear();
				_mediaLocal = _localService.GetSystemData();
				_mediaCollectionList[All] = _mediaLocal.MediaInfo;
				ResetSystem(_mediaCollectionList[All]);
			}
		}
		/// <summary>
		/// Moves every custom medium bound to the old machine Guid onto the edited machine's type,
		/// model and Guid, saves them and refreshes every grid row. Candidates come from the cached
		/// Custom list when present, otherwise from All. The view is then rebuilt from
		/// LocalFileService.GetMedias rather than from the in-memory list.
		/// </summary>
		public void UpdateChangeMachineSetting(MachineSetting oldMachine, MachineSetting editedMachine)
		{
			if (_machineImageCollection.Keys.Contains(oldMachine.Guid))
			{
				_machineImageCollection.Remove(oldMachine.Guid);
			}
			IEnumerable<Media.Media> source = from x in (_mediaCollectionList.ContainsKey(Custom) ? _mediaCollectionList[Custom] : _mediaCollectionList[All])
			where x is CustomMedia && (x as CustomMedia).MachineGuid == oldMachine.Guid
			select x;
			List<CustomMedia> list = new List<CustomMedia>();
			foreach (CustomMedia current in source)
			{
				current.Machine = editedMachine.Machine;
				current.MachineModel = editedMachine.MachineModel;
				current.MachineGuid = editedMachine.Guid;
				list.Add(current);
			}
			LocalFileService.GetInstance().UpdateCustomMedia(list, editedMachine);
			foreach (MediaGridviewItemSourceViewModel itemSource in ItemSources)
			{
				itemSource.RaisePropertyChange();
			}
			ResetSystem(LocalFileService.GetMedias());
		}
		/// <summary>
		/// Replaces any sort on the default collection view of ItemSources with this single column.
		/// It also sets the sort glyph on the grid column whose SortMemberPath matches. A null
		/// column, or a name no column matches, leaves the glyphs untouched.
		/// </summary>
		protected override void SetSortedColumn(SortColumn sortedColumn)
		{
			if (sortedColumn == null)
			{
				return;
			}
			ICollectionView defaultView = CollectionViewSource.GetDefaultView(ItemSources);
			defaultView.SortDescriptions.Clear();
			defaultView.SortDescriptions.Add(new SortDescription(sortedColumn.PropertyName, sortedColumn.SortDirection));
            DataGridColumn column = _localMediaPage.MediaCatalogDataGrid.Columns.FirstOrDefault(c => c.SortMemberPath == sortedColumn.PropertyName);
			if (column == null)
			{
				return;
			}
			column.SortDirection = new ListSortDirection?(sortedColumn.SortDirection);
		}
		/// <summary>
		/// Restores the saved column layout and raises DisplayColumnEntries so bindings read the
		/// restored columns.
		/// </summary>
		private void loadColumnInfo()
		{
			PropertyColumns.Restore();
			RaisePropertyChanged("DisplayColumnEntries", null);
		}
		private void LocalMediaMainViewModel_RequestScrollView(string trayNumber)
		{
			using (dev.LogMethod(log, "LocalMediaMainViewModel_RequestScrollView"))
			{
				TrayAssigngScrollView(trayNumber);
			}
		}
		/// <summary>
		/// Scrolls the tray list to the row named trayNumber and highlights it. TrayIndex is
		/// 1-based and the offset uses 30 per row, so tray index 3 scrolls to offset 60 and
		/// highlights TrayCollection[2]. An unknown tray name changes nothing.
		/// </summary>
		public void TrayAssigngScrollView(string trayNumber)
		{
			using (dev.LogMethod(log, "TrayAssigngScrollView"))
			{
                TrayAssignViewModel viewModel = TrayCollection.FirstOrDefault(x => x.TrayName == trayNumber);
				if (viewModel == null)
				{
					return;
				}
				int trayIndex = viewModel.TrayIndex;
				_localMediaPage.trayAssignScrollView.ScrollToVerticalOffset(((double)(trayIndex - 1)) * 30.0);
				if (priveusSelectedTray != null)
				{
					priveusSelectedTray.TrayNumberBackground = new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 235, 238, 239));
					priveusSelectedTray.Background = new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 243, 243, 243));
				}
				(priveusSelectedTray = TrayCollection[trayIndex - 1]).Background = System.Windows.Media.Brushes.LightCyan;
				(priveusSelectedTray = TrayCollection[trayIndex - 1]).TrayNumberBackground = System.Windows.Media.Brushes.LightCyan;
			}
		}
		/// <summary>
		/// Walks up from the clicked element to its TreeViewItem and builds a context menu only in
		/// folder view; other views get no menu. Folders get Add, folders other than All also get
		/// Rename, and every node other than All gets Delete. The menu is rebuilt on every right
		/// click, and the node is kept in selectedTreeNode for the click handlers.
		/// </summary>
		public void OnPreviewMouseRightButtonDown(object sender, MouseButtonEventArgs e)
		{
			using (dev.LogMethod(log, "OnPreviewMouseRightButtonDown"))
			{
				TreeViewItem treeViewItem = GetDependencyObjectFromVisualTree(e.OriginalSource as DependencyObject, typeof(TreeViewItem)) as TreeViewItem;
				if (treeViewItem != null)
				{
					selectedTreeNode = (treeViewItem.Header as TreeNodeViewModel);
					if (SelectedCategoryIndex != 2)
					{
						treeViewItem.ContextMenu = null;
						return;
					}
					ContextMenu contextMenu = new ContextMenu();
					if (selectedTreeNode.IsFolder)
					{
						MenuItem menuItem = new MenuItem();
						menuItem.Header = Resources.MainScreenTreeViewRightMenuAddNewFolder;
						menuItem.Click += MenuItemAdd_Click;
						contextMenu.Items.Add(menuItem);
						if (!selectedTreeNode.TreeNodeName.Equals(All))
						{
							MenuItem renameMenuItem = new MenuItem();
							renameMenuItem.Header = Resources.MainScreenTreeViewRightMenuRenameFolder;
							renameMenuItem.Click += MenuItemRename_Click;
							contextMenu.Items.Add(renameMenuItem);
						}
					}
					if (!selectedTreeNode.TreeNodeName.Equals(All))
					{
						MenuItem deleteMenuItem = new MenuItem();
						deleteMenuItem.Header = Resources.MainScreenTreeViewRightMenuDeleteFolder;
						deleteMenuItem.Click += MenuItemDelete_Click;
						contextMenu.Items.Add(deleteMenuItem);
					}
					treeViewItem.ContextMenu = contextMenu;
				}
			}
		}
        public void OnPreviewMouseMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Acts only on the first left click after a drop. In folder view, a click on a media
            // leaf shows that medium alone. It is looked up by Id in All for a top-level leaf,
            // otherwise in the list cached under the grandparent's name, falling back to All. The
            // drop flag is cleared afterwards whether or not a node was hit.
            if (!_isAfterDropMedia)
            {
                return;
            }

            System.Windows.Controls.TreeViewItem treeViewItem = GetDependencyObjectFromVisualTree(e.OriginalSource as System.Windows.DependencyObject, typeof(System.Windows.Controls.TreeViewItem)) as System.Windows.Controls.TreeViewItem;
            if (treeViewItem != null)
            {
                selectedTreeNode = treeViewItem.Header as TreeNodeViewModel;
                // Listにある全てのMediaから、取得下方が一致するMediaをListにセットする
                if (SelectedCategoryIndex == 2 && !selectedTreeNode.IsFolder)
                {
                    List<Media.Media> newListMedia = new List<Media.Media>();
                    List<Media.Media> listMedia = new List<Media.Media>();
                    Media.Media medias;
                    
                    if (NodeGenerationCount(selectedTreeNode) == 1)
                    {
                        listMedia = _mediaCollectionList[All];
                    }
                    else
                    {
                        string key = selectedTreeNode.Parent.Parent.TreeNodeName;
                        if (_mediaCollectionList.Keys.Contains(key))
                        {
                            listMedia = _mediaCollectionList[key];
                        }
                        else
                        {
                            listMedia = _mediaCollectionList[All];
                        }
                    }

                    if ((medias = listMedia.Find(x => x.Id == selectedTreeNode.Id)) != null)
                    {
                        newListMedia.Add(medias);
                    }

                    SettingDataGrid(newListMedia, false);
                }
            }
            _isAfterDropMedia = false;
        }

		/// <summary>
		/// With no selection both flags are cleared. Otherwise IsMasterMediaSelected is true when
		/// any selected medium is MASTER, and IsCustomMediaSelected ends up true when any is not
		/// MASTER, so a mixed selection sets both.
		/// </summary>
		protected override void SetContextMenu()
		{
            
            MediaGridviewItemSourceViewModel media = SelectedItems?.FirstOrDefault();

			if (media == null)
			{
				IsMasterMediaSelected = false;
				IsCustomMediaSelected = false;
				return;
			}

            bool allIsMaster = SelectedItems.Any(x => x.LocalMedia.State == MediaState.MASTER);
			IsMasterMediaSelected = allIsMaster;
			IsCustomMediaSelected = !allIsMaster;

            bool allIsCustom = SelectedItems.Any(x => x.LocalMedia.State != MediaState.MASTER);
			IsCustomMediaSelected = allIsCustom;
		}
		/// <summary>
		/// Root nodes are skipped. The node is made visible, selected and expanded and put into
		/// edit mode, and the new name is saved through OnNotifyChanged, subscribed once here. The
		/// handler detaches itself because a fresh menu is built on each right click.
		/// </summary>
		private void MenuItemRename_Click(object sender, RoutedEventArgs e)
		{
			using (dev.LogMethod(log, "MenuItemRename_Click"))
			{
				if (selectedTreeNode != null && selectedTreeNode.GetParent() != null)
				{
					selectedTreeNode.VisibleTreeNode = Visibility.Visible;
					selectedTreeNode.IsSelected = true;
					selectedTreeNode.IsExpanded = true;
					selectedTreeNode.UserShouldEditValueNow = true;
					selectedTreeNode.OnNotifyChanged -= OnUpdateNode;
					selectedTreeNode.OnNotifyChanged += OnUpdateNode;
                    ((System.Windows.Controls.MenuItem)sender).Click -= MenuItemRename_Click;
				}
			}
		}
		/// <summary>
		/// Saves the nodes of the tree shown at the time of the change as the folder tree. Add and
		/// rename are offered only in folder view, where CategoryRoot is categoryRootFolder.
		/// </summary>
		private void OnUpdateNode()
		{
			using (dev.LogMethod(log, "OnUpdateNode"))
			{
				List<TreeNode> list = new List<TreeNode>();
				foreach (TreeNodeViewModel current in CategoryRoot)
				{
					list.Add(current.GetTreeNode());
				}
				_localService.SaveFolderTreeNode(list);
			}
		}
		/// <summary>
		/// Persists the folder tree, the column layout and the window position, size and state.
		/// </summary>
		internal void SaveData()
		{
			using (dev.LogMethod(log, "SaveData"))
			{
				SaveFolderTreeNode();
				PropertyColumns.Save();
				saveWindowSize();
			}
		}
		/// <summary>
		/// Stores the rendered size rather than the requested size, together with the window state
		/// and position.
		/// </summary>
		private void saveWindowSize()
		{
			MediaManagementToolSize windowSize = new MediaManagementToolSize();
			windowSize.WindowHight = _window.ActualHeight;
			windowSize.WindowWidth = _window.ActualWidth;
			windowSize.WindowState = _window.WindowState;
			windowSize.Left = _window.Left;
			windowSize.Top = _window.Top;
			_windowSizeRepository.Set(windowSize);
		}
		private void SaveFolderTreeNode()
		{
			List<TreeNode> list = new List<TreeNode>();
			foreach (TreeNodeViewModel current in categoryRootFolder)
			{
				list.Add(current.GetTreeNode());
			}
			_localService.SaveFolderTreeNode(list);
		}
		/// <summary>
		/// Reloads the folder tree from the local service. The expansion state of the old first
		/// root is captured before clearing and reapplied to the new first root. If the store has
		/// no folders an All folder is created, so categoryRootFolder[0] exists for the last call.
		/// The tree control is refreshed only while folder view is shown.
		/// </summary>
		private void UpdateFolderTreeView()
		{
			TreeNodeStatusKeeper treeNodeStatusKeeper = new TreeNodeStatusKeeper();
			if (categoryRootMedia != null && categoryRootFolder.Count != 0)
			{
				treeNodeStatusKeeper.KeepTreeNodeStatus(categoryRootFolder[0]);
			}
			categoryRootFolder.Clear();
			List<TreeNode> folderTreeNode = _localService.GetFolderTreeNode();
			if (folderTreeNode == null || folderTreeNode.Count == 0)
			{
				TreeNodeViewModel item = new TreeNodeViewModel(new TreeNode
				{
					Name = All,
					IsFolder = true
				});
				categoryRootFolder.Add(item);
			}
			else
			{
				foreach (TreeNode current in folderTreeNode)
				{
					current.Name = Resources.TreeViewAllNodeContent;
					TreeNodeViewModel rootFolderViewModel = new TreeNodeViewModel(current);
					categoryRootFolder.Add(rootFolderViewModel);
				}
			}
			if (SelectedCategoryIndex == 2)
			{
				_localMediaPage.categoryTreeView.Items.Refresh();
			}
			treeNodeStatusKeeper.SetTreeNodeStatus(categoryRootFolder[0]);
		}
		/// <summary>
		/// After the user confirms, the cached lists of the node and its subfolders are dropped
		/// first, since their keys are built from the node's parents. The node is then removed, the
		/// shown tree is saved, and the handler detaches from this one-off menu item.
		/// </summary>
		private void MenuItemDelete_Click(object sender, RoutedEventArgs e)
		{
			using (dev.LogMethod(log, "MenuItemDelete_Click"))
			{
				if (selectedTreeNode == null)
				{
					return;
				}
                if (!DialogService.ShowYesNoDialog("MSG_0128_ConfirmDeleteItem"))
                {
                    return;
                }

                DeleteMediaCollectionForFolder(selectedTreeNode);
				selectedTreeNode.Delete(selectedTreeNode);
				List<TreeNode> list = new List<TreeNode>();
				foreach (TreeNodeViewModel current in CategoryRoot)
				{
					list.Add(current.GetTreeNode());
				}
				_localService.SaveFolderTreeNode(list);
                ((System.Windows.Controls.MenuItem)sender).Click -= MenuItemDelete_Click;
			}
		}
		/// <summary>
		/// Removes cached media lists for a subtree, children first. A folder's key is
		/// name(parent)_depth; for example a folder Papers under Glossy at depth 2 gives
		/// Papers(Glossy)_2. For a media leaf under a folder other than All, the parent folder's
		/// key at depth minus 1 is removed instead.
		/// </summary>
		private void DeleteMediaCollectionForFolder(TreeNodeViewModel treeNode)
		{
			if (treeNode.Children != null && treeNode.Children.Count > 0)
			{
				foreach (TreeNodeViewModel current in treeNode.Children)
				{
					DeleteMediaCollectionForFolder(current);
				}
			}
			if (treeNode.IsFolder)
			{
				long depth = NodeGenerationCount(treeNode);
				string key = string.Format("{0}({1})_{2}", treeNode.TreeNodeName, treeNode.Parent.TreeNodeName, depth.ToString());
				if (_mediaCollectionList.Keys.Contains(key))
				{
					_mediaCollectionList.Remove(key);
				}
			}
			else if (treeNode.Parent != null && !treeNode.Parent.TreeNodeName.Equals(All))
			{
				long depth = NodeGenerationCount(treeNode);
				string parentFolderKey = string.Format("{0}({1})_{2}", treeNode.Parent.TreeNodeName, treeNode.Parent.Parent.TreeNodeName, (depth - 1L).ToString());
				if (_mediaCollectionList.Keys.Contains(parentFolderKey))
				{
					_mediaCollectionList.Remove(parentFolderKey);
				}
			}
		}
		/// <summary>
		/// Sets VisibleTreeNode of the previous node back to Collapsed (rename sets it Visible) and
		/// clears the drop flag. It then loads the grid for the new node; a null new node changes
		/// nothing more.
		/// </summary>
		public void OnTreeviewSelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
		{
			using (dev.LogMethod(log, "OnTreeviewSelectedItemChanged"))
			{
				_isAfterDropMedia = false;
				TreeNodeViewModel treeNodeViewModel = (TreeNodeViewModel)e.OldValue;
				if (treeNodeViewModel != null)
				{
					treeNodeViewModel.VisibleTreeNode = Visibility.Collapsed;
				}
				TreeNodeViewModel newNode = (TreeNodeViewModel)e.NewValue;
				if (newNode == null)
				{
					return;
				}
				SelectTreeNodeAndChangeDataList(newNode);
			}
		}
		/// <summary>
		/// A root node shows the whole All list unless IsRestoreSystem is set, hides the tray
		/// panel, disables export and makes All the current key. Other nodes go to the search of
		/// the current view. Export stays off in folder and media views and is set by
		/// SearchMachineNodeTreeView in machine view.
		/// </summary>
		private void SelectTreeNodeAndChangeDataList(TreeNodeViewModel selectedNode)
		{
            if (selectedNode == null)
            {
                return;
            }

            selectedTreeNodeNow = selectedNode;
            
			if (selectedNode.Parent == null)
			{
				if (_mediaCollectionList.Keys.Contains(All) && !IsRestoreSystem)
				{
					SettingDataGrid(_mediaCollectionList[All], true);
				}
				ShowTrayAssign(null);
				_nowTreeViewNodeName = All;
				_enableExport = false;
				return;
			}
			if (SelectedCategoryIndex == 2)
			{
				_enableExport = false;
				ShowTrayAssign(null);
				SearchFolderTreeNode(selectedNode);
			}
			else if (SelectedCategoryIndex == 0)
			{
				SearchMachineNodeTreeView(selectedNode);
			}
			else
			{
				_enableExport = false;
				ShowTrayAssign(null);
				SearchMediaNodeTreeView(selectedNode);
			}
		}
		/// <summary>
		/// A node marked as a drop target only clears its flag and the parent folder's cache, then
		/// arms _isAfterDropMedia and returns without touching the grid. A media leaf shows only
		/// the medium with its Guid, found in All at depth 1, else in the list cached under the
		/// grandparent's name, else in All. A folder first reuses its own cached list.
		/// </summary>
		private void SearchFolderTreeNode(TreeNodeViewModel nowNode)
		{
			using (dev.LogMethod(log, "SearchFolderTreeNode"))
			{
				List<Media.Media> listMedia = new List<Media.Media>();
				List<Media.Media> list = new List<Media.Media>();
				if (nowNode.IsDropMedia)
				{
					nowNode.IsDropMedia = false;
					if (!nowNode.Parent.TreeNodeName.Equals(All))
					{
						long dropDepth = NodeGenerationCount(nowNode);
						// A drop changes the contents of the parent folder, so its cached list is
						// removed here and rebuilt on the next selection; the key matches the one
						// this method builds for a folder at depth dropDepth - 1.
						string item = string.Format("{0}({1})_{2}", nowNode.Parent.TreeNodeName, nowNode.Parent.Parent.TreeNodeName, (dropDepth - 1L).ToString());
						if (_mediaCollectionList.Keys.Contains(item))
						{
							_mediaCollectionList.Remove(item);
						}
					}
					_isAfterDropMedia = true;
					return;
				}
				if (!nowNode.IsFolder)
				{
					if (NodeGenerationCount(nowNode) == 1L)
					{
						listMedia = _mediaCollectionList[All];
					}
					else
					{
						string key = nowNode.Parent.Parent.TreeNodeName;
						if (_mediaCollectionList.Keys.Contains(key))
						{
							listMedia = _mediaCollectionList[key];
						}
						else
						{
							listMedia = _mediaCollectionList[All];
						}
					}
                    // Keeps the first medium for each Guid, so duplicate entries in the source
                    // list do not break the lookup.
                    Dictionary<string, Media.Media> dictionary = new Dictionary<string, Media.Media>();
					foreach (Media.Media current in listMedia)
					{
						if (!dictionary.ContainsKey(current.Guid))
						{
							dictionary[current.Guid] = current;
						}
					}
					if (dictionary.ContainsKey(nowNode.Guid))
					{
						list.Add(dictionary[nowNode.Guid]);
					}
					SettingDataGrid(list, false);
					return;
				}
				// Depth counts ancestors, so a folder directly under the root has depth 1 and a
				// key ending in _1.
				long depth = NodeGenerationCount(nowNode);
				string folderKey = string.Format("{0}({1})_{2}", nowNode.TreeNodeName, nowNode.Parent.TreeNodeName, depth.ToString());
				if (_mediaCollectionList.Keys.Contains(folderKey))
				{
					_nowTreeViewNodeName = folderKey;
					SettingDataGrid(_mediaCollectionList[folderKey], false);
					return;
				}
				// A folder at depth 2 or more first tries the list cached for previousDepthKey and falls back
				// to All; only media leaves that are direct children of this folder are shown,
				// looked up by Guid.
				if (depth > 1L)
				{
					string previousDepthKey = string.Format("{0}({1})_{2}", nowNode.TreeNodeName, nowNode.Parent.TreeNodeName, (depth - 1L).ToString());
					if (_mediaCollectionList.Keys.Contains(previousDepthKey))
					{
						listMedia = _mediaCollectionList[previousDepthKey];
					}
					else
					{
						listMedia = _mediaCollectionList[All];
					}
				}
				else
				{
					listMedia = _mediaCollectionList[All];
				}
				Dictionary<string, Media.Media> mediaByGuid = new Dictionary<string, Media.Media>();
				foreach (Media.Media listedMedia in listMedia)
				{
					if (!mediaByGuid.ContainsKey(listedMedia.Guid))
					{
						mediaByGuid[listedMedia.Guid] = listedMedia;
					}
				}
				foreach (TreeNodeViewModel childNode in nowNode.Children)
				{
					if (!childNode.IsFolder && mediaByGuid.ContainsKey(childNode.Guid))
					{
						list.Add(mediaByGuid[childNode.Guid]);
					}
				}
				// Sorted by Id so the grid order stays the same each time; the result is cached
				// under folderKey, so the next selection of this folder skips the rebuild.
				list.Sort((x, y) => x.Id.CompareTo(y.Id));
				_mediaCollectionList[folderKey] = list;
				_nowTreeViewNodeName = folderKey;
				SettingDataGrid(list, false);
			}
		}
		/// <summary>
		/// Counts ancestors recursively: a root returns 0, its child 1 and a grandchild 2.
		/// </summary>
		private long NodeGenerationCount(TreeNodeViewModel node)
		{
			long depth = 0L;
			if (node.Parent == null)
			{
				return depth;
			}
			depth += 1L;
			return depth + NodeGenerationCount(node.Parent);
		}
		/// <summary>
		/// Filters by the node's place in the machine tree. Master and Custom split All by state. A
		/// model node under Master or Custom keeps media of that state whose production name equals
		/// the node name. A node below a Custom model node is a machine: its MachineTreeNode Guid
		/// selects that machine's custom media and shows its tray panel. Results are sorted by Id
		/// in place before the grid shows them.
		/// </summary>
		private void SearchMachineNodeTreeView(TreeNodeViewModel newNode)
		{
			using (dev.LogMethod(log, "SearchMachineNodeTreeView"))
			{
				string cacheKey = "";
                List<Media.Media> item;

                // Keys are Master, Custom, Master_model, Custom_model, or model_machine
                // name_machine Guid for a machine node.
                if (newNode.TreeNodeName.Equals(Master))
				{
					_enableExport = true;
					ShowTrayAssign(null);
					cacheKey = Master;
					item = (from x in _mediaCollectionList[All] where x.State == MediaState.MASTER select x).ToList();
				}
				else if (newNode.TreeNodeName.Equals(Custom))
				{
					_enableExport = false;
					ShowTrayAssign(null);
					cacheKey = Custom;
					item = (from x in _mediaCollectionList[All] where x.State != MediaState.MASTER select x).ToList();
				}
				else
				{
					// Export is enabled for Master, model and machine nodes but stays off for
					// Custom.
					_enableExport = true;
					if (newNode.Parent.TreeNodeName.Equals(Master))
					{
						ShowTrayAssign(null);
						cacheKey = newNode.Parent.TreeNodeName + "_" + newNode.TreeNodeName;
                        // Reuses the Master list when that node was selected earlier, otherwise
                        // All. The MASTER test keeps the result the same from either source.
                        List<Media.Media> source = _mediaCollectionList.Keys.Contains(Master) ? _mediaCollectionList[Master] : _mediaCollectionList[All];

                        item = (from x in source
						where x.State == MediaState.MASTER && newNode.TreeNodeName == LocalFileService.GetProductionName(x.Machine, x.MachineModel)
						select x).ToList();
					}
					else if (newNode.Parent.TreeNodeName.Equals(Custom))
					{
						ShowTrayAssign(null);
						cacheKey = newNode.Parent.TreeNodeName + "_" + newNode.TreeNodeName;
						if (_mediaCollectionList.ContainsKey(cacheKey))
						{
							item = _mediaCollectionList[cacheKey];
						}
						else
						{
                            List<Media.Media> source = null;
							if (_mediaCollectionList.Keys.Contains(Custom))
							{
								source = _mediaCollectionList[Custom];
							}
							else
							{
								source = _mediaCollectionList[All];
							}
							item = (from x in source
							where x.State != MediaState.MASTER && newNode.TreeNodeName == LocalFileService.GetProductionName(x.Machine, x.MachineModel)
							select x).ToList();
						}
					}
					else
					{
						MachineTreeNode machineTreeNode = newNode.TreeNode as MachineTreeNode;
						cacheKey =  newNode.Parent.TreeNodeName + "_" + newNode.TreeNodeName + "_"+machineTreeNode.MachineGuid;
						ShowTrayAssign(machineTreeNode.MachineGuid);
						if (_mediaCollectionList.ContainsKey(cacheKey))
						{
							item = _mediaCollectionList[cacheKey];
						}
						else
						{
                            List<Media.Media> source = null;
							if (_mediaCollectionList.Keys.Contains(Custom))
							{
								source = _mediaCollectionList[Custom];
							}
							else
							{
								source = _mediaCollectionList[All];
							}
							item = (from x in source
							where x is CustomMedia && (x as CustomMedia).MachineGuid == machineTreeNode.MachineGuid
							select x).ToList();
						}
					}
				}
				// Every branch caches its result under cacheKey, so later edits go through
				// _nowTreeViewNodeName to the same list object.
				_nowTreeViewNodeName = cacheKey;
                item.Sort((x, y) => x.Id.CompareTo(y.Id));
				_mediaCollectionList[cacheKey] = item;
				SettingDataGrid(item, true);
			}
		}
		/// <summary>
		/// In media view, a child of All is a registration name and shows media with that
		/// UserRegisName, cached under the name. A deeper node is a paper size under a name and
		/// shows media with that name whose paper size display name matches, cached as size(name).
		/// An unset All list leaves the grid as it is.
		/// </summary>
		private void SearchMediaNodeTreeView(TreeNodeViewModel newNode)
		{
			using (dev.LogMethod(log, "SearchMediaNodeTreeView"))
			{
				if (_mediaCollectionList[All] == null)
				{
					return;
				}
				string cacheKey = "";
                List<Media.Media> item;
                if (newNode.Parent.TreeNodeName.Equals(All))
				{
					cacheKey = newNode.TreeNodeName;
					item = (from x in _mediaCollectionList[All] where x.PrintControl.UserRegisName == cacheKey select x).ToList();
				}
				else
				{
					cacheKey = string.Format("{0}({1})", newNode.TreeNodeName, newNode.Parent.TreeNodeName);
                    // Uses the list cached under the parent name when that name node was selected
                    // earlier, otherwise All.
                    List<Media.Media> source = _mediaCollectionList.ContainsKey(newNode.Parent.TreeNodeName)
                        ? _mediaCollectionList[newNode.Parent.TreeNodeName]
                        : _mediaCollectionList[All];
					item = (from x in source
						   where x.PrintControl.UserRegisName == newNode.Parent.TreeNodeName && PaperSizeConversion.GetPaperSizeCodeDisplayName((PaperSize)x.PrintControl.PaperSizeCode) == newNode.TreeNodeName
						   select x).ToList();
				}
                item.Sort((x, y) => x.Id.CompareTo(y.Id));
				_mediaCollectionList[cacheKey] = item;
				_nowTreeViewNodeName = cacheKey;
				SettingDataGrid(item, true);
			}
		}
		/// <summary>
		/// A machine Guid with tray rows shows the panel at display size with that machine's rows
		/// and name, and its image view. The view is built and cached on first use, and its tray
		/// selection is wired to scroll the tray list. An unknown machine, or one without tray
		/// rows, hides the panel. A null or empty Guid hides it and clears the name.
		/// </summary>
		private void ShowTrayAssign(string machineGuid)
		{
			using (dev.LogMethod(log, "ShowTrayAssign"))
			{
				if (!string.IsNullOrEmpty(machineGuid))
				{
					_machineGuid = machineGuid;
					MachineSetting byId = MachineRepository.GetById(machineGuid);
					if (byId == null)
					{
						TrayFormSize = ParameterDefine.TrayHideSize;
						TrayFormMinSize = ParameterDefine.TrayHideSize;
						return;
					}
					if (!_trayCollectionList.Keys.Contains(machineGuid))
					{
						TrayFormSize = ParameterDefine.TrayHideSize;
						TrayFormMinSize = ParameterDefine.TrayHideSize;
					}
					else
					{
						TrayFormSize = ParameterDefine.TrayDisplaySize;
						TrayFormMinSize = ParameterDefine.TrayDisplayMinSize;
						TrayCollection = _trayCollectionList[machineGuid];
						TrayToolBarMachineNameDisplay = byId.MachineName;
						if (_machineImageCollection.Keys.Contains(machineGuid))
						{
							MachineImageView = _machineImageCollection[machineGuid];
						}
						else
						{
							MachineImagePageView machineImagePageView = new MachineImagePageView(byId);
							(machineImagePageView.DataContext as MachineImageViewModel).SelectedTrayChangedEvent -= LocalMediaMainViewModel_RequestScrollView;
							(machineImagePageView.DataContext as MachineImageViewModel).SelectedTrayChangedEvent += LocalMediaMainViewModel_RequestScrollView;
							_machineImageCollection[machineGuid] = machineImagePageView;
							MachineImageView = machineImagePageView;
						}
					}
				}
				else
				{
					TrayToolBarMachineNameDisplay = string.Empty;
					TrayFormSize = ParameterDefine.TrayHideSize;
					TrayFormMinSize = ParameterDefine.TrayHideSize;
				}
			}
		}
		/// <summary>
		/// Picks a child name not yet used under the node, compared after upper-casing: the base
		/// name, then base 1, base 2 and so on. For example, with the base name and base 1 taken,
		/// the new folder is base 2. The handler is removed and re-added inside the loop, which
		/// leaves one subscription, and the shown tree is saved.
		/// </summary>
		private void MenuItemAdd_Click(object sender, RoutedEventArgs e)
		{
			using (dev.LogMethod(log, "MenuItemAdd_Click"))
			{
				if (selectedTreeNode == null)
				{
					return;
				}
				int folderNumber = 0;
				string newName = Resources.MainScreenTreeViewRightMenuNewFolderName;
                List<TreeNodeViewModel> list = new List<TreeNodeViewModel>();
				foreach (TreeNodeViewModel current in selectedTreeNode.Children)
				{
					list.Add(current);
				}
				while (list.Find(x => x.TreeNodeName.ToUpper() == newName.ToUpper()) != null)
				{
					folderNumber++;
					newName = Resources.MainScreenTreeViewRightMenuNewFolderName + " " + folderNumber;
				}
				selectedTreeNode.AddChildNode(new TreeNode
				{
					Name = newName
				}, (LocalCategoryType)SelectedCategoryIndex, false);
				List<TreeNode> folderNodes = new List<TreeNode>();
				foreach (TreeNodeViewModel categoryNode in CategoryRoot)
				{
					selectedTreeNode.OnNotifyChanged -= OnUpdateNode;
					selectedTreeNode.OnNotifyChanged += OnUpdateNode;
					folderNodes.Add(categoryNode.GetTreeNode());
				}
				_localService.SaveFolderTreeNode(folderNodes);
                ((System.Windows.Controls.MenuItem)sender).Click -= MenuItemAdd_Click;
			}
		}
        /// <summary>
        /// Climbs through VisualTreeHelper.GetParent until an instance of the type is found. It
        /// returns null for a null start or when the top of the tree is reached without a match.
        /// </summary>
        private static DependencyObject GetDependencyObjectFromVisualTree(DependencyObject startObject, Type type)
        {
            DependencyObject dependencyObject = startObject;
            while (dependencyObject != null)
            {
                if (type.IsInstanceOfType(dependencyObject))
                {
                    break;
                }
                dependencyObject = VisualTreeHelper.GetParent(dependencyObject);
            }
            return dependencyObject;
        }
		/// <summary>
		/// Rebuilds tray rows for every registered machine, one row per assignable input tray,
		/// numbered from 1 in list order. Each row names the first custom medium of that machine
		/// whose tray list contains the tray name, or is empty. The dictionary is replaced, so a
		/// TrayCollection already bound to old rows stays on them until it is reassigned, as
		/// ApplyTrayAssing does.
		/// </summary>
		private void InitTrayList()
		{
			using (dev.LogMethod(log, "InitTrayList"))
			{
				_trayCollectionList = new Dictionary<string, ObservableCollection<TrayAssignViewModel>>();
                IEnumerable<CustomMedia> allCustomMedia = GetAllCustomMedia();
				foreach (MachineSetting current in MachineRepository.GetAll())
				{
					ObservableCollection<TrayAssignViewModel> observableCollection = new ObservableCollection<TrayAssignViewModel>();
					long trayIndex = 1L;
                    IEnumerable<CustomMedia> machineMedias = from x in allCustomMedia
                    where x.MachineGuid == current.Guid
                    select x;
                    foreach (string trayName in current.AssignableInputTrayNameList)
					{
						TrayAssignViewModel trayAssignViewModel = new TrayAssignViewModel();
						trayAssignViewModel.TrayName = trayName;
                        CustomMedia customMedia = machineMedias.FirstOrDefault(x => x.GetTrayList().Contains(trayName));
						trayAssignViewModel.MediaName = ((customMedia != null) ? customMedia.PrintControl.UserRegisName : string.Empty);
						trayAssignViewModel.TrayIndex = (int)trayIndex;
						trayIndex += 1L;
						observableCollection.Add(trayAssignViewModel);
						if (!string.IsNullOrEmpty(trayAssignViewModel.MediaName))
						{
							trayAssignViewModel.MediaNameDisplay = trayAssignViewModel.MediaName;
						}
					}
					_trayCollectionList[current.Guid] = observableCollection;
				}
			}
		}
		/// <summary>
		/// Refuses once All holds MaxNumberOfMedia media. Otherwise it runs the wizard in create
		/// mode and adds its result when the wizard is accepted.
		/// </summary>
		private void CreateNewMedia(object sender)
		{
			using (dev.LogMethod(log, "CreateNewMedia"))
			{
				if (_mediaCollectionList[All].Count >= ParameterDefine.MaxNumberOfMedia)
				{
					DialogService.ShowErrorDialog(SiteCode.CreateMediaCatalog, "MSG_0051_LocalMediaMainLimitMediasMsg");
					return;
				}
				_wizardFrm = new WizardMainView(null, WizardType.CreateNew);
				WizardStartViewModel vm = _wizardFrm.DataContext as WizardStartViewModel;
				_wizardFrm.Owner = _window;
				bool accepted = _wizardFrm.ShowDialog().Value;
				if (!accepted)
				{
					return;
				}
				addCustomMediaView(vm.RegistrationResult);
			}
		}
		/// <summary>
		/// A failed registration adds nothing, and an unknown machine is logged and adds nothing. A
		/// clone of the medium is added to All and its tray assignment is applied against the
		/// machine's other media. Media with initialized parameters are queued for selection after
		/// the rebuild and reported. In folder view the folder tree is saved and reloaded
		/// afterwards.
		/// </summary>
		private void addCustomMediaView(RegistrationResult result)
		{
			if (!result.Status)
			{
				return;
			}
			MachineSetting byId = MachineRepository.GetById(result.CustomMedia.MachineGuid);
			if (byId == null)
			{
				log.Error(string.Format("machine not found [{0}]", result.CustomMedia.MachineGuid));
				return;
			}
			CustomMedia customMedia =   result.CustomMedia.Clone() as CustomMedia;
			_mediaCollectionList[All].Add(customMedia);
			ApplyTrayAssing(customMedia, byId, false);
			if (result.HasInitializedProperties)
			{
				selectAfterViewRefresh(customMedia.Guid);
				DialogService.ShowInformationDialog("MSG_0154_MediaParameterInitialized");
			}
			ResetSystem(_mediaCollectionList[All]);
			if (SelectedCategoryIndex == 2)
			{
				SaveFolderTreeNode();
				UpdateFolderTreeView();
			}
		}
		/// <summary>
		/// Asks for confirmation, then stops at the first tray-assigned row without deleting
		/// anything. Deletion runs under the progress window. Only media reported as deleted are
		/// removed from the folders and from All; if none were deleted the view is left as it is.
		/// The view update is posted through the application dispatcher so it runs on the UI
		/// thread.
		/// </summary>
		private void OnDeleteSelectedMedias(object sender)
		{
			using (dev.LogMethod(log, "OnDeleteSelectedMedias"))
			{
                List<Media.Media> deletedMediaList = new List<Media.Media>();
				if (SelectedItems == null || SelectedItems.Count == 0)
				{
					return;
				}
				bool confirmed = DialogService.ShowYesNoDialog("MSG_0065_DeleteMediaConfirmDelete");
				if (!confirmed)
				{
					return;
				}
                foreach (MediaGridviewItemSourceViewModel mediaGridviewItemSourceViewModel in SelectedItems)
				{
					if (mediaGridviewItemSourceViewModel.IsAssignedToTray)
					{
						DialogService.ShowErrorDialog(SiteCode.DeleteMediaCatalog, "MSG_0112_MachineDeleteCatalogFailed_TrayAssigned");
						return;
					}
					deletedMediaList.Add(mediaGridviewItemSourceViewModel.LocalMedia);
				}
                ProgressWindow.DoActionWithProgressBar(delegate
				{
					DeleteMediaLogic deleteMediaLogic = new DeleteMediaLogic();
					DeleteMediaResult deleteMediaResult = deleteMediaLogic.Delete(deletedMediaList);
                    List<Media.Media> deletedList = deleteMediaResult.DeleteSucessMediaList.ToList();
					if (deletedList.Count == 0)
					{
						return;
					}

                    Application.Current.Dispatcher.BeginInvoke((Action)delegate
					{
						DeleteMediaInFolers(deletedList);
                        HashSet<string> deletedGuidSet = new HashSet<string>(deletedList.Select(x => x.Guid));
                        // A new All list without the deleted Guids is built here and handed to
                        // ResetSystem.
                        List<Media.Media> mediaList = _mediaCollectionList[All].Where(x => !deletedGuidSet.Contains(x.Guid)).ToList();
						ResetSystem(mediaList);
						if (SelectedCategoryIndex == 2)
						{
							_localMediaPage.categoryTreeView.Items.Refresh();
						}
						IsCheckBoxCount = 0L;
					}, new object[0]);
				}, Resources.MSG_0138_ProcessingPleaseWait, _window);
			}
		}
        private void DeleteMediaInFolers(List<Media.Media> listMedia)
		{
			foreach (TreeNodeViewModel current in categoryRootFolder)
			{
				DeleteMediaInNode(current, listMedia);
			}
		}
        /// <summary>
        /// Recurses into subfolders and deletes the leaves whose Guid is in the list. i is stepped
        /// back after a delete so the child that follows is checked at the same index.
        /// </summary>
        private void DeleteMediaInNode(TreeNodeViewModel nodeModel, List<Media.Media> listMedia)
		{
			for (int i = 0; i < nodeModel.Children.Count; i++)
            {
                if (nodeModel.Children[i].IsFolder)
                {
                    this.DeleteMediaInNode(nodeModel.Children[i], listMedia);
                    continue;
                }

                if (listMedia.Any(x => x.Guid == nodeModel.Children[i].Guid))
                {
                    nodeModel.Children[i].Delete(nodeModel.Children[i]);
                    i--;
                }
			}
		}
		/// <summary>
		/// Exports clones of the selected media to the chosen file under the progress window.
		/// Success shows the success message, UnauthorizedError shows an access error, and any
		/// other result shows the export failure message.
		/// </summary>
		private void ExportMedias(object sender)
		{
			using (dev.LogMethod(log, "ExportMedias"))
			{
				if (SelectedItems == null || SelectedItems.Count == 0)
				{
					return;
				}
                SaveFileDialog saveFileDialog = new SaveFileDialog();
				saveFileDialog.Title = Resources.MediaExportScreenTitle;
				saveFileDialog.FilterIndex = 1;
				saveFileDialog.Filter = Resources.MediaExportScreenExportFileFilter;
				bool accepted = saveFileDialog.ShowDialog().Value;
				if (!accepted)
				{
					return;
				}
				if (string.IsNullOrEmpty(saveFileDialog.FileName))
				{
					DialogService.ShowErrorDialog(SiteCode.Export, "MSG_0092_MediaExportFailed");
				}
				switch (ProgressWindow.DoActionWithProgressBar<ExportResult>(delegate
				{
					List<Media.Media> list = new List<Media.Media>();
                    foreach (MediaGridviewItemSourceViewModel mediaGridviewItemSourceViewModel in SelectedItems)
					{
						list.Add(mediaGridviewItemSourceViewModel.LocalMedia.Clone() as Media.Media);
					}
					return new MediaExportService().ExportMediaToFile(list, saveFileDialog.FileName);
				}, Resources.MSG_0138_ProcessingPleaseWait, _window))
				{
				case ExportResult.Success:
					DialogService.ShowInformationDialog("MSG_0091_MediaExportSuccess");
					return;
				case ExportResult.UnauthorizedError:
					DialogService.ShowErrorDialog(SiteCode.Export, "MSG_0085_FolderORFileNotAccess");
					return;
				case ExportResult.InvalidPathError:
				case ExportResult.InternalError:
				default:
					DialogService.ShowErrorDialog(SiteCode.Export, "MSG_0092_MediaExportFailed");
					break;
				}
			}
		}
		/// <summary>
		/// Picks a file and creates the importer that matches it; a file with no importer is logged
		/// and ignored. The media are read under the progress window, and the download window then
		/// chooses master import or a target machine. If its view model asks to close at once,
		/// nothing is imported. Master imports go to AddMasterMediasToLocal. Otherwise each custom
		/// medium gets the chosen sync state and is rebuilt for the target machine, and the batch
		/// goes to ImportAndSyncMedias.
		/// </summary>
		private void ImportMedias(object sender)
		{
			using (dev.LogMethod(log, "ImportMedias"))
			{
                OpenFileDialog dialog = new OpenFileDialog();
				dialog.Title = Resources.MediaImportScreenTitle;
				dialog.FilterIndex = 1;
				dialog.Filter = MediaImportServiceFactory.GetFileFilterPattern();
				bool accepted = dialog.ShowDialog().Value;
				if (!accepted || string.IsNullOrEmpty(dialog.FileName))
				{
					return;
				}
				IMediaImportService importService = null;
				try
				{
					importService = MediaImportServiceFactory.Create(dialog.FileName);
				}
				catch (ImportSerivceNotFoundException e)
				{
					log.Warn("Invalid fileName", e);
					return;
				}
                List<Media.Media> importList = ProgressWindow.DoActionWithProgressBar(() => importService.Import(dialog.FileName),Resources.MSG_0138_ProcessingPleaseWait, _window);
				ServerMediaDownloadView mediaView = new ServerMediaDownloadView(importList, DownloadImportMosesType.ImportDownload, _trayCollectionList, this);
				mediaView.Owner = _window;
                ServerMediaDownloadViewModel vm = (ServerMediaDownloadViewModel)mediaView.DataContext;
				if (vm._IsCloseWindow)
				{
					mediaView.Close();
					return;
				}
				mediaView.ShowDialog();
				if (importList.Count == 0)
				{
					return;
				}
				if (vm.ImportType == ServerMediaDownloadViewModel.ImportMediaType.Master)
				{
					AddMasterMediasToLocal(importList);
					return;
				}
                bool synchronized = vm.IsSynchronized;

                List<CustomMedia> mediaList = new List<CustomMedia>();
                foreach (Media.Media medi in importList)
				{
					CustomMedia customMedia = medi as CustomMedia;
					if (customMedia != null)
					{
						customMedia.SynchState = synchronized;
						customMedia.ResetTabInfoIfNeed();
						customMedia = MediaFactory.Create(vm.ImportToMachine, customMedia);
						mediaList.Add(customMedia);
					}
				}
				this._machineSetting = vm.ImportToMachine;
				// With no target machine chosen, the converted media are not stored.
				if (this._machineSetting != null)
				{
					this._synchronismCustomMediaList = mediaList;
					this.ImportAndSyncMedias(mediaList);
				}
			}
		}
		/// <summary>
		/// Merges downloaded master media into All. An existing master that matches a download by
		/// IsSameMasterInfo keeps its Id and Guid and takes the downloaded data, and that download
		/// leaves the list. The remaining downloads are added with a null Guid and saved with
		/// AddMasterMedia. Guids of both groups are queued for selection, those of new media read
		/// after AddMasterMedia has run.
		/// </summary>
		private void AddMasterMediasToLocal(List<Media.Media> downloadListMedia)
		{
			using (dev.LogMethod(log, "AddMasterMediasToLocal"))
			{
				foreach (Media.Media current in downloadListMedia)
				{
					current.MqpStatus = MqpStatus.MqpOriginal;
				}
                HashSet<Media.Media> hashSet = new HashSet<Media.Media>(from x in _mediaCollectionList[All]
				where x.IsMaster && (from y in downloadListMedia
				where y.IsSameMasterInfo(x)
				select y).Any<Media.Media>()
				select x);
                List<Media.Media> updateMasterList = new List<Media.Media>();
                foreach (Media.Media masterMedia in hashSet)
				{
                    Media.Media downloadedMedia = downloadListMedia.Find(delegate(Media.Media x)
					{
						return x.IsSameMasterInfo(masterMedia);
					});
					if (downloadedMedia != null)
					{
						downloadedMedia.Id = masterMedia.Id;
						downloadedMedia.Guid = masterMedia.Guid;
						masterMedia.Copy(downloadedMedia, false);
						downloadListMedia.Remove(downloadedMedia);
						updateMasterList.Add(masterMedia);
					}
				}
				LocalFileService.GetInstance().UpdateMasterMedia(updateMasterList);
                List<Media.Media> mediaList = _mediaCollectionList[All];
				foreach (Media.Media newMaster in downloadListMedia)
				{
					newMaster.isSelect = false;
					newMaster.Guid = null;
					mediaList.Add(newMaster);
				}
				LocalFileService.GetInstance().AddMasterMedia(downloadListMedia);
                List<string> guids = new List<string>(updateMasterList.Select(x => x.Guid));
				guids.AddRange(downloadListMedia.Select(x => x.Guid));
				selectAfterViewRefresh(guids);
				ResetSystem(mediaList);
			}
		}
        /// <summary>
        /// Drops every cached sublist, makes mediaList the All list, returns the current key to All
        /// and refreshes the grid. It then clears the header check box and rebuilds the trees.
        /// Callers pass the list they want as the new All, which may be a fresh list, as after a
        /// delete.
        /// </summary>
        private void ResetSystem(List<Media.Media> mediaList)
		{
			using (dev.LogMethod(log, "ResetSystem"))
			{
				_mediaCollectionList.Clear();
				_nowTreeViewNodeName = All;
				_mediaCollectionList[All] = mediaList;
				SettingDataGrid(mediaList, true);
				AllRowsCheckHeader = false;
				UpdateTreeView();
			}
		}
		/// <summary>
		/// Replaces any queued Guids. The selection happens in selectReservedMedia during the next
		/// UpdateTreeView.
		/// </summary>
		private void selectAfterViewRefresh(string guid)
		{
			_reservedMediaGuids.Clear();
			_reservedMediaGuids.Add(guid);
		}
		private void selectAfterViewRefresh(List<string> guids)
		{
			_reservedMediaGuids.Clear();
			_reservedMediaGuids.AddRange(guids);
		}
		private void selectReservedMedia()
		{
			if (_reservedMediaGuids.Count == 0)
			{
				return;
			}
			selectMedia(_reservedMediaGuids);
			_reservedMediaGuids.Clear();
		}
		/// <summary>
		/// Replaces the grid selection with the rows whose Guid is listed. If none or only some are
		/// in the current grid, the root of the current tree is selected to show every medium, the
		/// grid is scrolled to its last row and laid out, and the lookup is repeated. The first
		/// match is then scrolled into view.
		/// </summary>
		private void selectMedia(List<string> mediaGuids)
		{
			if (SelectedItems.Count > 0)
			{
				SelectedItems.Clear();
			}
            List<MediaGridviewItemSourceViewModel> list = ItemSources.Where(x => mediaGuids.Any(y => x.Guid == y)).ToList();
			if (list.Count == 0 || list.Count != mediaGuids.Count)
			{
				selectCurrentAllTreeNode();
                ItemCollection itemCollection = _localMediaPage.MediaCatalogDataGrid.Items;
				if (itemCollection.Count > 0)
				{
					_localMediaPage.MediaCatalogDataGrid.ScrollIntoView(itemCollection[itemCollection.Count - 1]);
					_localMediaPage.MediaCatalogDataGrid.UpdateLayout();
				}
                list = ItemSources.Where(x => mediaGuids.Any(y => x.Guid == y)).ToList();
			}
			if (list.Count > 0)
			{
                foreach (MediaGridviewItemSourceViewModel mediaGridviewItemSourceViewModel in list)
				{
					SelectedItems.Add(mediaGridviewItemSourceViewModel);
				}
				_localMediaPage.MediaCatalogDataGrid.ScrollIntoView(list.First());
			}
		}
		/// <summary>
		/// Selects the first root of the current category tree, which reloads the grid with the All
		/// list. An empty tree changes nothing.
		/// </summary>
		private void selectCurrentAllTreeNode()
		{
			List<TreeNodeViewModel> list = null;
			if (SelectedCategoryIndex == 0)
			{
				list = categoryRootMachine;
			}
			else if (SelectedCategoryIndex == 1)
			{
				list = categoryRootMedia;
			}
			else if (SelectedCategoryIndex == 2)
			{
				list = categoryRootFolder;
			}
			if (list != null && list.Count > 0)
			{
				list[0].IsSelected = true;
			}
		}
		/// <summary>
		/// Opens the detail window in edit mode for the medium. An accepted dialog passes its
		/// registration result to updateCustomMediaView.
		/// </summary>
		private void editMediaByDeitalWindow(Media.Media media)
		{
			if (media == null)
			{
				return;
			}
			_displayDetailFrm = new MediaDetailInfoView(media, null, WizardType.Edit, null, null, true);
			_displayDetailFrm.Owner = _window;
            MediaDetailInfoViewModel vm = (MediaDetailInfoViewModel)_displayDetailFrm.DataContext;

			bool isSetting = _displayDetailFrm.ShowDialog().Value;
            
			if (!isSetting)
			{
				return;
			}

            updateCustomMediaView(vm.RegistrationResult);
		}
        
		internal void CopySelectedMedia(object sender)
		{
			using (dev.LogMethod(log, "CopySelectedMedia"))
			{
                CopyMediasImplement(SelectedItems);
			}
		}

        /// <summary>
        /// Copies the items to a machine the user picks among those the first item's model
        /// supports. The limit counts the selection plus All, so copying 3 media when All holds
        /// MaxNumberOfMedia - 2 is refused. Each custom medium is rebuilt for the target with its
        /// paper ids cleared and the chosen sync state. Engine parameters are reset for another
        /// machine, while a copy to the same machine is renamed. A declined overwrite prompt ends
        /// the copy.
        /// </summary>
        private void CopyMediasImplement(ObservableCollection<MediaGridviewItemSourceViewModel> selectedItemToCopy)
        {
            if (selectedItemToCopy == null || selectedItemToCopy.Count == 0)
            {
                log.Warn("invalid state");
                return;
            }

            if (selectedItemToCopy.Count + _mediaCollectionList[All].Count > ParameterDefine.MaxNumberOfMedia)
            {
                DialogService.ShowErrorDialog(SiteCode.CopyMediaCatalog, "MSG_0051_LocalMediaMainLimitMediasMsg");
                return;
            }

            CustomMedia localMedia = selectedItemToCopy.First().LocalMedia as CustomMedia;
            MachineSetting srcMachine = MachineRepository.GetById(localMedia.MachineGuid);
            var selectableMachineList = new ModelInfoFactory().Create(srcMachine.Machine, srcMachine.MachineModel, "").GetSupportedMachines(MachineRepository);
            List<MachineSetting> selectableMachine = selectableMachineList.ToList();
            if (selectableMachine.Count == 0)
            {
                log.Warn("machine list is empty");
                return;
            }

            SelectMachineModelWindowViewModel selectMachineModelViewModel = new SelectMachineModelWindowViewModel(selectableMachine);
            selectMachineModel = new SelectMachineModelWindow(_window, selectMachineModelViewModel);
            selectMachineModel.ShowDialog();
            if (!selectMachineModel.DialogResult.Value)
            {
                return;
            }

            MachineSetting machineToCopy = selectMachineModelViewModel.SelectedMachine;
            bool isSynchronized = selectMachineModelViewModel.IsSynchronized;

            List<CustomMedia> copydestinationMediaList = new List<CustomMedia>();
            bool isCopyToSame = srcMachine.Guid.Equals(machineToCopy.Guid);
            bool isOverwriteConfirmed = false;
            if (ProgressWindow.DoActionWithProgressBar(() =>
            {
                // Registration names already used by custom media of the target machine.
                HashSet<string> userRegisNameMap = new HashSet<string>(_mediaCollectionList[All].Where(x => x is CustomMedia && (x as CustomMedia).MachineGuid == machineToCopy.Guid).Select(x => x.PrintControl.UserRegisName));
                foreach (MediaGridviewItemSourceViewModel selectedItem in selectedItemToCopy)
                {
                    if (selectedItem.LocalMedia is Media.CustomMedia)
                    {
                        CustomMedia destinationMedia = MediaFactory.Create(machineToCopy, (CustomMedia)selectedItem.LocalMedia);
                        if (!isCopyToSame)
                        {
                            destinationMedia.InitializeEngineParamForCopy();
                        }
                        destinationMedia.CustomPaperId = null;
                        destinationMedia.PaperNameId = null;
                        destinationMedia.SynchState = isSynchronized;
                        if (isCopyToSame)
                        {
                            destinationMedia.PrintControl.UserRegisName = renameUserRegistrationName(destinationMedia.PrintControl.UserRegisName, userRegisNameMap);
                        }
                        copydestinationMediaList.Add(destinationMedia);
                    }
                }

                // Confirm overwrite
                return CopyImportOverwriteConfirm(copydestinationMediaList, machineToCopy.Guid, ref isOverwriteConfirmed);
            }, Resources.MSG_0138_ProcessingPleaseWait, _window) == false)
            {
                return;
            }

            _synchronismCustomMediaList = copydestinationMediaList;
            _machineSetting = machineToCopy;
            CopyAndSyncMedias(copydestinationMediaList, isOverwriteConfirmed);
        }

        /**
         * Rename user registration name for avoiding duplication
         * Format: originalName_1, originalName_2, ...
         * 
         * If proposed name is valid, return the proposed name
         * Otherwise return originalName
         */
        private string renameUserRegistrationName(string originalName, HashSet<string> userRegisNameMap)
        {
            // For example, with Glossy and Glossy_1 taken, Glossy_1 is tried first and Glossy_2 is
            // returned. A suffixed name that fails validation ends the search with the original
            // name, as does running out after MaxNumberOfMedia - 1 suffixes.
            if (!userRegisNameMap.Contains(originalName))
            {
                return originalName;
            }

            for (int i = 1; i < ParameterDefine.MaxNumberOfMedia; ++i)
            {
                string newName = originalName + "_" + i.ToString();
                if (!PropertyValidator.IsValidUserRegisName(newName))
                {
                    log.Info(string.Format("renamed name is invalid [{0}]", newName));
                    return originalName;
                }
                if (!userRegisNameMap.Contains(newName))
                {
                    log.Info(string.Format("rename from [{0}] to [{1}]", originalName, newName));
                    return newName;
                }
            }

            return originalName;
        }

        /// <summary>
        /// Returns true without asking when no destination medium matches an existing custom medium
        /// of the machine by IsSame. At the first match it sets isOverwriteConfirmed and returns
        /// the user's answer, so the flag means a prompt was shown, not that the user agreed.
        /// </summary>
        private bool CopyImportOverwriteConfirm(List<CustomMedia> destinationMediaList, string machineGuid, ref bool isOverwriteConfirmed)
        {
            isOverwriteConfirmed = false;
            List<CustomMedia> mediaCollectionList = _mediaCollectionList[All].Where(x => x is CustomMedia && (x as CustomMedia).MachineGuid == machineGuid).Select(x => x as CustomMedia).ToList();
            foreach (CustomMedia media in destinationMediaList)
            {
                if (mediaCollectionList.AsParallel().Any(x => x.IsSame(media)))
                {
                    isOverwriteConfirmed = true;
                    return DialogService.ShowYesNoDialog("MSG_0141_ConfirmOverwriteSameUserRegisName");
                }
            }
            return true;
        }
		/// <summary>
		/// An empty copy result returns at once. Copied media that match an existing custom medium
		/// of _machineSetting by IsSame take its Id and Guid and are saved as updates; the rest are
		/// added. A failed save shows an error and stops before the view is rebuilt. Updated data
		/// is copied into the cached objects, and tray rows are rebuilt if any of them was
		/// tray-assigned.
		/// </summary>
		private void SaveMediaToLocalAndUpdateView(CopyResult copyResult, SiteCode siteCode)
		{
			using (dev.LogMethod(log, "SaveMediaToLocalAndUpdateView"))
			{
				if (copyResult.CopeidMedia.Count<CustomMedia>() == 0)
				{
					return;
				}
				bool isTrayAssigned = false;
                if (ProgressWindow.DoActionWithProgressBar<bool>(delegate
                {
                    // The machine's media are collected before the new ones are appended, so
                    // matches are found only among media that existed before this copy.
                    List<CustomMedia> mediaCollectionList = _mediaCollectionList[All].Where(x => x is CustomMedia && (x as CustomMedia).MachineGuid == _machineSetting.Guid).Select(x => x as CustomMedia).ToList();
					List<CustomMedia> list = new List<CustomMedia>();
					List<CustomMedia> updatedMedia = new List<CustomMedia>();
					foreach (CustomMedia newMedia in copyResult.CopeidMedia)
					{
                        CustomMedia customMedia = null;
						if (mediaCollectionList != null)
						{
							customMedia = mediaCollectionList.AsParallel().FirstOrDefault(x => x.IsSame(newMedia));
						}
						if (customMedia != null)
						{
							newMedia.Id = customMedia.Id;
							newMedia.Guid = customMedia.Guid;
							updatedMedia.Add(newMedia);
						}
						else
						{
							list.Add(newMedia);
						}
					}

                    if (list.Count > 0)
                    {
                        try
                        {
                            LocalFileService.GetInstance().AddCustomMedia(list, _machineSetting);
                        }
                        catch (Exception e)
                        {
                            log.Error("Failed to add custom media", e);
                            DialogService.ShowErrorDialog(siteCode, "MSG_0061_CreateMediaCatalogFailed");
                            return false;
                        }

                        _mediaCollectionList[All].AddRange(list);
                    }

                    if (updatedMedia.Count > 0)
                    {
                        try
                        {
                            LocalFileService.GetInstance().UpdateCustomMedia(updatedMedia, _machineSetting);
                        }
                        catch (Exception e)
                        {
                            log.Error("Failed to update custom media", e);
                            DialogService.ShowErrorDialog(siteCode, "MSG_0062_MediaCatalogEditFailed");
                            return false;
                        }

                        foreach (CustomMedia newMedia in updatedMedia)
                        {
                            CustomMedia cachedMedia = mediaCollectionList.Find(x => x.IsSame(newMedia));
                            if (cachedMedia == null)
                            {
                                log.Warn(string.Format("missing media [{0}]", newMedia.PrintControl.UserRegisName));
                            }
                            else
                            {
                                if (cachedMedia.IsAssignedToTray)
                                {
                                    isTrayAssigned = true;
                                }
                                cachedMedia.Copy(newMedia, false);
                            }
                        }
                    }
                    return true;
                }, Resources.MSG_0138_ProcessingPleaseWait, _window) == false)
                {
                    return;
                }

                if (isTrayAssigned)
                {
                    InitTrayList();
                }

                if (copyResult.HasInitializedProperties)
                {
                    DialogService.ShowInformationDialog("MSG_0154_MediaParameterInitialized");
                    selectAfterViewRefresh(copyResult.InitializedProperitesMediaGuids.ToList());
                }

				ResetSystem(_mediaCollectionList[All]);
				if (SelectedCategoryIndex == 2)
				{
					SaveFolderTreeNode();
					UpdateFolderTreeView();
				}
			}
		}
		/// <summary>
		/// The overwrite flag from the prompt goes to CopyMediaLogic, and its result is saved
		/// locally under the copy site code.
		/// </summary>
		private void CopyAndSyncMedias(List<CustomMedia> mediaList, bool isOverwriteConfirmed)
		{
			using (dev.LogMethod(log, "CopyAndSyncMedias"))
			{
				CopyMediaLogic copyMediaLogic = new CopyMediaLogic(_window);
				CopyResult copyResult = copyMediaLogic.Copy(mediaList, _machineSetting, isOverwriteConfirmed);
				SaveMediaToLocalAndUpdateView(copyResult, SiteCode.CopyMediaCatalog);
			}
		}
		/// <summary>
		/// Imported media go through the same local save and view update as copies, under the
		/// import site code.
		/// </summary>
		private void ImportAndSyncMedias(List<CustomMedia> mediaList)
		{
			using (dev.LogMethod(log, "ImportAndSyncMedias"))
			{
				CopyMediaLogic copyMediaLogic = new CopyMediaLogic(_window);
				CopyResult copyResult = copyMediaLogic.Import(mediaList, _machineSetting);
				SaveMediaToLocalAndUpdateView(copyResult, SiteCode.Import);
			}
		}
		/// <summary>
		/// Resets the columns to defaults, reloads the grid from the current key's list, or All
		/// when that key has no list, and deletes the stored server column setting.
		/// </summary>
		internal void RestoreDefaultViewSetting()
		{
			PropertyColumns.Initialize();
            List<Media.Media> list = _mediaCollectionList.ContainsKey(_nowTreeViewNodeName) ? _mediaCollectionList[_nowTreeViewNodeName] : _mediaCollectionList[All];
			SettingDataGrid(list, true);
			new ServerColumnManager().DeleteSetting();
		}
		/// <summary>
		/// Customizes the first selected medium; an empty selection does nothing.
		/// </summary>
		public override void CustomizeByWizard(object sender)
		{
			using (dev.LogMethod(log, "CustomizeByWizard"))
			{
				MediaGridviewItemSourceViewModel mediaGridviewItemSourceViewModel = SelectedItems.FirstOrDefault<MediaGridviewItemSourceViewModel>();
				if (mediaGridviewItemSourceViewModel == null)
				{
					return;
				}
				CustomMedia(mediaGridviewItemSourceViewModel.LocalMedia);
			}
		}
		/// <summary>
		/// Copies the edited medium into every grid row with the same Guid and raises their change
		/// notifications. When no row shows it, the matching object in All is updated instead.
		/// CompleteEditMedia subscribers are told in both cases.
		/// </summary>
		private void UpdateMediaSelectionItem(Media.Media media)
		{
			using (dev.LogMethod(log, "UpdateMediaSelectionItem"))
			{
				if (media == null)
				{
					return;
				}
				List<MediaGridviewItemSourceViewModel> list = new List<MediaGridviewItemSourceViewModel>(from x in ItemSources
				where x.LocalMedia.Guid.Equals(media.Guid)
				select x);
				foreach (MediaGridviewItemSourceViewModel current in list)
				{
					current.LocalMedia.Copy(media, false);
					current.RaisePropertyChange();
				}
				if (list.Count == 0)
				{
                    var all = _mediaCollectionList[All];
					all.FirstOrDefault(x => x.Guid == media.Guid)?.Copy(media, false);
				}
				if (this.CompleteEditMedia != null)
				{
					this.CompleteEditMedia(media);
				}
			}
		}
		private void EditMediaByWizard(Media.Media media)
		{
			using (dev.LogMethod(log, "EditMediaByWizard"))
			{
				if (media == null)
				{
					log.Warn("media is null");
					return;
				}
				this._wizardFrm = new WizardMainView(media, WizardType.Edit);
				WizardStartViewModel wizardStartViewModel = this._wizardFrm.DataContext as WizardStartViewModel;
				this._wizardFrm.Owner = this._window;
				bool accepted = this._wizardFrm.ShowDialog().Value;
				if (!accepted)
				{
					return;
				}
				this.updateCustomMediaView(wizardStartViewModel.RegistrationResult);
			}
		}
		/// <summary>
		/// For a successful registration, the tray assignment is applied again for the medium's
		/// machine and the grid rows and folder leaf names are updated. The media tree is then
		/// rebuilt, and filter keys are collected again from the current key's list.
		/// </summary>
		private void updateCustomMediaView(RegistrationResult result)
		{
			if (!result.Status)
			{
				return;
			}
            CustomMedia media = result.CustomMedia;
            MachineSetting machine = MachineRepository.GetById(media.MachineGuid);
			this.ApplyTrayAssing(media, machine, false);
			this.UpdateMediaSelectionItem(media);
			UpdateCategoryRootFolder();
			this.UpdateCategoryRootMedia();
			if (this._mediaCollectionList.ContainsKey(this._nowTreeViewNodeName))
			{
				CollectFilterKey(from x in this._mediaCollectionList[this._nowTreeViewNodeName]
				select new MediaGridviewItemSourceViewModel(x, MachineRepository));
			}
			if (result.HasInitializedProperties)
			{
				DialogService.ShowInformationDialog("MSG_0154_MediaParameterInitialized");
			}
		}
		private void EditMediabyWizard(object sender)
		{
			using (dev.LogMethod(log, "EditMediabyWizard"))
			{
				MediaGridviewItemSourceViewModel mediaGridviewItemSourceViewModel = SelectedItems?.FirstOrDefault();
				if (mediaGridviewItemSourceViewModel == null)
				{
					return;
				}
				EditMediaByWizard(mediaGridviewItemSourceViewModel.LocalMedia);
			}
		}
		private void UpdateCategoryRootFolder()
		{
			foreach (TreeNodeViewModel current in categoryRootFolder)
			{
				UpdateFolderNode(current);
			}
		}
		/// <summary>
		/// A leaf whose Guid matches the first selected row takes that row's registration name as
		/// its display name. The walk recurses through all children.
		/// </summary>
		private void UpdateFolderNode(TreeNodeViewModel node)
		{
			if (!node.IsFolder)
			{
				MediaGridviewItemSourceViewModel mediaGridviewItemSourceViewModel = SelectedItems.FirstOrDefault<MediaGridviewItemSourceViewModel>();
				if (mediaGridviewItemSourceViewModel != null && node.Guid == mediaGridviewItemSourceViewModel.Guid)
				{
					node.TreeNodeDisplayName = mediaGridviewItemSourceViewModel.UserRegisName;
				}
			}
			if (node.Children != null)
			{
				foreach (TreeNodeViewModel current in node.Children)
				{
					UpdateFolderNode(current);
				}
			}
		}
		/// <summary>
		/// Rebuilds the media tree from All, keeping the expansion state only while media view is
		/// shown, and refreshes the tree control only in that view. categoryRoot is replaced by a
		/// new list before ResetCategoryRoot assigns the property.
		/// </summary>
		private void UpdateCategoryRootMedia()
		{
			using (dev.LogMethod(log, "UpdateCategoryRootMedia"))
			{
				TreeNodeStatusKeeper treeNodeStatusKeeper = new TreeNodeStatusKeeper();
				if (SelectedCategoryIndex == 1 && categoryRootMedia != null && categoryRootMedia.Count != 0)
				{
					treeNodeStatusKeeper.KeepTreeNodeStatus(categoryRootMedia[0]);
				}
				categoryRootMedia.Clear();
				categoryRoot = new List<TreeNodeViewModel>();
				categoryRootMedia.Add(new TreeNodeViewModel(GetMediaTreeNodeList(_mediaCollectionList[All])));
				ResetCategoryRoot();
				if (SelectedCategoryIndex == 1)
				{
					_localMediaPage.categoryTreeView.Items.Refresh();
				}
				if (SelectedCategoryIndex == 1)
				{
					treeNodeStatusKeeper.SetTreeNodeStatus(categoryRootMedia[0]);
				}
			}
		}
		public override void TrayAssignSetting(object sender)
		{
			using (dev.LogMethod(log, "TrayAssignSetting"))
			{
				MediaGridviewItemSourceViewModel mediaGridviewItemSourceViewModel = SelectedItems?.FirstOrDefault<MediaGridviewItemSourceViewModel>();
				if (mediaGridviewItemSourceViewModel == null)
				{
					return;
				}
				MediaTrayAssignSetting(mediaGridviewItemSourceViewModel.LocalMedia);
			}
		}
		/// <summary>
		/// A custom medium is assigned in place. A master medium is cloned and handled as a master
		/// tray assignment, whose result is added as a new custom medium through
		/// addCustomMediaView.
		/// </summary>
		private void MediaTrayAssignSetting(Media.Media trayAsignMedia)
		{
            Media.Media media = null;
			TrayAssignType type;
            if (trayAsignMedia is CustomMedia)
            {
                media = trayAsignMedia;
				type = TrayAssignType.TrayAssign;
			}
			else
			{
				media = trayAsignMedia.Clone() as Media.Media;
				type = TrayAssignType.MasterTrayAssign;
            }
			AssignTrayFormView assignTrayFormView = new AssignTrayFormView(media, type);
			assignTrayFormView.Owner = _window;
            
            bool accepted = assignTrayFormView.ShowDialog().Value;
			if (!accepted)
			{
				return;
			}
            AssignTrayFormViewModel viewModel = (AssignTrayFormViewModel)assignTrayFormView.DataContext;
            updateViewAfterTrayAssign(viewModel.RegistrationResult, type);
		}
		private void updateViewAfterTrayAssign(RegistrationResult result, TrayAssignType assignType)
		{
            switch (assignType)
            {
                case TrayAssignType.TrayAssign:
                    updateCustomMediaView(result);
                    break;
                case TrayAssignType.MasterTrayAssign:
                    addCustomMediaView(result);
                    break;
            }
        }

        /// <summary>
        /// Unless called from sync, every other medium of the machine gives up the trays now taken
        /// by media, and those RemoveTrays reports as changed are saved together with it. From sync
        /// the media are only reflected in the view. The affected rows are updated, the tray rows
        /// are rebuilt and the machine's rows shown, and filter keys are collected again from the
        /// current list.
        /// </summary>
        private void ApplyTrayAssing(CustomMedia media, MachineSetting machinesetting, bool isSynchoronism)
        {
			using (dev.LogMethod(log, "ApplyTrayAssing"))
			{
                List<CustomMedia> mediaList = new List<CustomMedia>
				{
					media
				};
				if (!isSynchoronism)
				{
                    var machineMedias = _localService.GetCustomMedias(machinesetting).ToList();
                    IEnumerable<CustomMedia> enumerable = from x in machineMedias
					where x.Guid != media.Guid
					select x;
					IEnumerable<string> trayList = media.GetTrayList();
					foreach (CustomMedia current in enumerable)
					{
						if (current.RemoveTrays(trayList))
						{
							mediaList.Add(current);
						}
					}
					LocalFileService.GetInstance().UpdateCustomMedia(mediaList, machinesetting);
				}
				foreach (CustomMedia selectedMedia in mediaList)
				{
					UpdateMediaSelectionItem(selectedMedia);
				}
				InitTrayList();
				if (_trayCollectionList != null && _trayCollectionList.ContainsKey(machinesetting.Guid))
				{
					TrayCollection = _trayCollectionList[machinesetting.Guid];
				}
				CollectFilterKey(from x in _mediaCollectionList[_nowTreeViewNodeName]
				select new MediaGridviewItemSourceViewModel(x, MachineRepository));
			}
		}
		/// <summary>
		/// Takes the first grid column that has a sort direction, or returns null when no column is
		/// sorted.
		/// </summary>
		protected override SortColumn GetCurrentSortedColumn()
		{
			DataGridColumn dataGridColumn = _localMediaPage.MediaCatalogDataGrid.Columns.FirstOrDefault(c => c.SortDirection.HasValue);
			if (dataGridColumn == null || !dataGridColumn.SortDirection.HasValue)
			{
				return null;
			}
			return new SortColumn
			{
				PropertyName = dataGridColumn.SortMemberPath,
				SortDirection = dataGridColumn.SortDirection.Value
			};
		}
		/// <summary>
		/// Adds the last grid row to the selection if missing and scrolls it into view; an empty
		/// grid changes nothing.
		/// </summary>
		private void ScrollIntoSelectedItem()
		{
			MediaGridviewItemSourceViewModel mediaGridviewItemSourceViewModel = ItemSources?.LastOrDefault<MediaGridviewItemSourceViewModel>();
			if (mediaGridviewItemSourceViewModel == null)
			{
				return;
			}
			if (!SelectedItems.Contains(mediaGridviewItemSourceViewModel))
			{
				SelectedItems.Add(mediaGridviewItemSourceViewModel);
			}
			_localMediaPage.MediaCatalogDataGrid.ScrollIntoView(mediaGridviewItemSourceViewModel);
		}
		/// <summary>
		/// Rebuilds the machine and media trees, keeping the expansion state of whichever one is
		/// shown. In folder view the folder tree is kept and the last selected node is searched
		/// again to refresh the grid. The tree control refresh runs on the UI dispatcher, directly
		/// when already on it. Queued selections are applied last, after the grid holds its new
		/// rows.
		/// </summary>
		private void UpdateTreeView()
		{
			using (dev.LogMethod(log, "UpdateTreeView"))
			{
				TreeNodeStatusKeeper treeNodeStatusKeeper = new TreeNodeStatusKeeper();
				if (SelectedCategoryIndex == 0)
				{
					if (categoryRootMachine != null && categoryRootMachine.Count != 0)
					{
						treeNodeStatusKeeper.KeepTreeNodeStatus(categoryRootMachine[0]);
					}
				}
				else if (SelectedCategoryIndex == 1 && categoryRootMedia != null && categoryRootMedia.Count != 0)
				{
					treeNodeStatusKeeper.KeepTreeNodeStatus(categoryRootMedia[0]);
				}
				categoryRootMachine = new List<TreeNodeViewModel>();
				categoryRootMachine.Add(new TreeNodeViewModel(GetMachineTypeTreeNodeList()));
				categoryRootMedia = new List<TreeNodeViewModel>();
				categoryRoot = new List<TreeNodeViewModel>();
				categoryRootMedia.Add(new TreeNodeViewModel(GetMediaTreeNodeList(_mediaCollectionList[All])));
				ResetCategoryRoot();
				if (SelectedCategoryIndex == 0)
				{
					treeNodeStatusKeeper.SetTreeNodeStatus(categoryRootMachine[0]);
				}
				else if (SelectedCategoryIndex == 1)
				{
					treeNodeStatusKeeper.SetTreeNodeStatus(categoryRootMedia[0]);
				}
				else if (SelectedCategoryIndex == 2 && selectedTreeNodeNow != null && selectedTreeNodeNow.Parent != null)
				{
					SearchFolderTreeNode(selectedTreeNodeNow);
				}
				if (SelectedCategoryIndex != 2)
				{
                    Action viewRefresh = delegate
					{
						_localMediaPage.categoryTreeView.Items.Refresh();
						_localMediaPage.categoryTreeView.UpdateLayout();
					};
                    Dispatcher dispatcher = Application.Current.Dispatcher;
					if (dispatcher.CheckAccess())
					{
						viewRefresh();
					}
					else
					{
						dispatcher.Invoke((Action)delegate
						{
							viewRefresh();
						});
					}
				}
				SetNodeNotifyCopyMediaToOtherMachine();
				selectReservedMedia();
			}
		}
		/// <summary>
		/// An index outside 0 to 2 leaves CategoryRoot unchanged.
		/// </summary>
		private void ResetCategoryRoot()
		{
			if (SelectedCategoryIndex == 2)
			{
				CategoryRoot = categoryRootFolder;
				return;
			}
			if (SelectedCategoryIndex == 0)
			{
				CategoryRoot = categoryRootMachine;
				return;
			}
			if (SelectedCategoryIndex == 1)
			{
				CategoryRoot = categoryRootMedia;
			}
		}
		private void SetNodeNotifyCopyMediaToOtherMachine()
		{
			foreach (TreeNodeViewModel machine in categoryRootMachine)
			{
				if (machine.Children != null)
				{
					SetNodeNotify(machine.Children);
				}
			}
		}
		private void SetNodeNotify(ObservableCollection<TreeNodeViewModel> childrenNode)
		{
			foreach (TreeNodeViewModel current in childrenNode)
			{
				if (current.Children != null)
				{
					SetNodeNotify(current.Children);
				}
			}
		}
		/// <summary>
		/// Collects distinct model name pairs of master media in the current grid rows, not in All,
		/// so the Master branch lists only models of the media shown when the tree is built.
		/// </summary>
		private IList<KeyValuePair<string, string>> GetMachineTypeList(MachineModelService machineModelService)
		{
			using (dev.LogMethod(log, "GetMachineTypeList"))
			{
				List<KeyValuePair<string, string>> list = new List<KeyValuePair<string, string>>();
				foreach (MediaGridviewItemSourceViewModel mediaGridviewItemSourceViewModel in ItemSources)
				{
					if (mediaGridviewItemSourceViewModel.LocalMedia.State == MediaState.MASTER)
					{
						KeyValuePair<string, string> usedMachineModelNames = machineModelService.GetUsedMachineModelNames(mediaGridviewItemSourceViewModel.LocalMedia.Machine, mediaGridviewItemSourceViewModel.LocalMedia.MachineModel);
						if (!list.Contains(usedMachineModelNames))
						{
							list.Add(usedMachineModelNames);
						}
					}
				}
				return list;
			}
		}
		/// <summary>
		/// Builds All, then Master with one model node per pair from GetMachineTypeList, then
		/// Custom with one model node per key of the machine type map. Each of those has one
		/// machine node per machine setting, carrying the machine Guid used for filtering and for
		/// the tray panel.
		/// </summary>
		public TreeNode GetMachineTypeTreeNodeList()
		{
			using (dev.LogMethod(log, "GetMachineTypeTreeNodeList"))
			{
				TreeNode treeNode = new TreeNode
				{
					Name = All
				};
				treeNode.Children = new List<TreeNode>();
				TreeNode masterNode = new TreeNode
				{
					Name = Master
				};
				masterNode.Children = new List<TreeNode>();
				foreach (KeyValuePair<string, string> current in GetMachineTypeList(MachineModelService.GetInstance()))
				{
					TreeNode item = new MachineModelTreeNode
					{
						Name = current.Key,
						DisplayName = current.Value
					};
					masterNode.Children.Add(item);
				}
				treeNode.Children.Add(masterNode);
				Dictionary<KeyValuePair<string, string>, IList<MachineSetting>> machineTypeModelNameMap = MachineModelService.GetInstance().GetMachineTypeModelNameMap();
				TreeNode customNode = new TreeNode
				{
					Name = Custom
				};
				customNode.Children = new List<TreeNode>();
				foreach (KeyValuePair<string, string> machineType in machineTypeModelNameMap.Keys)
				{
					TreeNode modelNode = new MachineModelTreeNode
					{
						Name = machineType.Key,
						DisplayName = machineType.Value
					};
					modelNode.Children = new List<TreeNode>();
					foreach (MachineSetting machineSetting in machineTypeModelNameMap[machineType])
					{
						TreeNode machineNode = new MachineTreeNode
						{
							Name = machineSetting.MachineName,
							MachineGuid = machineSetting.Guid,
							IsMachineNameNode = true
						};
						modelNode.Children.Add(machineNode);
					}
					customNode.Children.Add(modelNode);
				}
				treeNode.Children.Add(customNode);
				return treeNode;
			}
		}
        /// <summary>
        /// Each check or uncheck of a row's box moves the checked count and updates the header box.
        /// </summary>
        public override void CellChecked(object sender)
        {
            using (dev.LogMethod(log, "CellChecked"))
            {
                CheckBox checkBox = (CheckBox)sender;
                SetCheckAllStatus(checkBox.IsChecked.Value);
            }
        }
        public bool GridViewContextMenuIsEnable
        {
            get
            {
                return _gridViewContextMenuIsEnable;
            }
            set
            {
                SetPropertyAndNotify(ref _gridViewContextMenuIsEnable, value, "GridViewContextMenuIsEnable");
            }
        }
		/// <summary>
		/// Built on first read from the page's grid, so the page must be set first, as the
		/// constructor does.
		/// </summary>
		protected override MediaPropertyColumns PropertyColumns
		{
			get
			{
				if (_mediaPropertyColumns == null)
				{
					MainColumnManager columnManager = new MainColumnManager();
					_mediaPropertyColumns = new MediaPropertyColumns(columnManager, _localMediaPage.MediaCatalogDataGrid);
				}
				return _mediaPropertyColumns;
			}
		}
		/// <summary>
		/// The count goes up on check and down on uncheck, and the header is checked only when it
		/// equals the row count. For example, 5 of 5 rows checked sets it, and unchecking one
		/// clears it.
		/// </summary>
		private void SetCheckAllStatus(bool flg)
		{
			IsCheckBoxCount = (flg ? (IsCheckBoxCount + 1L) : (IsCheckBoxCount - 1L));
			AllRowsCheckHeader = (IsCheckBoxCount == ItemSources.Count);
		}
		/// <summary>
		/// Only when search text was entered does it reload the current key's list and clear the
		/// text.
		/// </summary>
		public override void ClearTextBoxSearch(object sender)
		{
			using (dev.LogMethod(log, "ClearTextBoxSearch"))
			{
				if (!string.IsNullOrEmpty(SearchTextBoxText))
				{
					SettingDataGrid(_mediaCollectionList[_nowTreeViewNodeName], false);
					SearchTextBoxText = "";
				}
			}
		}
		/// <summary>
		/// Reloads the full list of the current key once the search box has been emptied.
		/// </summary>
		public override void TextBoxSearchEmty()
		{
			SettingDataGrid(_mediaCollectionList[_nowTreeViewNodeName], false);
		}
        /// <summary>
        /// Search runs over the list of the selected node. When that key has no cached list, it
        /// returns an empty list.
        /// </summary>
        protected override IEnumerable<Media.Media> GetSearchTargetMediaList()
		{
            if (!_mediaCollectionList.ContainsKey(_nowTreeViewNodeName))
            {
                return new List<Media.Media>();
            }
            return _mediaCollectionList[_nowTreeViewNodeName];
        }
		/// <summary>
		/// Synchronizes the machine whose tray panel was last shown, passing the current key's list
		/// cast to CustomMedia and the stored update rule, or ByLocalMedia when none is stored. A
		/// changed tray setting rebuilds the image view and tray rows. A non-zero status stops
		/// there. Updated media are written back into their rows and cached lists, added media are
		/// appended to All, and media with initialized parameters are selected.
		/// </summary>
		private void SynchronizeMediaCatologs(object obj)
		{
			using (dev.LogMethod(log, "SynchronizeMediaCatologs"))
			{
				if (string.IsNullOrEmpty(_machineGuid))
				{
					return;
				}
				_machineSetting = MachineRepository.GetById(_machineGuid);
				if (_machineSetting == null)
				{
					return;
				}
				MachineUpdateType valueOrDefault = _localService.GetSynchronizeSetting()?.MachineSynchronize ?? MachineUpdateType.ByLocalMedia;
				IEnumerable<CustomMedia> machineMedias = ((_mediaCollectionList[_nowTreeViewNodeName] == null) ? null : _mediaCollectionList[_nowTreeViewNodeName].Cast<CustomMedia>());
                SyncronizeLogic logic = new SyncronizeLogic(new UpdateMediaSelector(), _window);
                SyncronizedResult syncronizedResult = logic.SyncronizeWithMachine(_machineSetting, machineMedias, valueOrDefault);
				if (syncronizedResult.HasChanageMachineTraySetting)
				{
					if (_machineImageCollection.Keys.Contains(_machineSetting.Guid))
					{
						_machineImageCollection.Remove(_machineSetting.Guid);
					}
					InitTrayList();
					ShowTrayAssign(_machineSetting.Guid);
				}
				if (syncronizedResult.Status != 0)
				{
					return;
				}
				foreach (CustomMedia customMedia in syncronizedResult.UpdatedMeidaList)
				{
					customMedia.DataChanged = 2;
                    MediaGridviewItemSourceViewModel mediaGridviewItemSourceViewModel = ItemSources.ToList().Find(delegate(MediaGridviewItemSourceViewModel x)
					{
						return x.LocalMedia.Guid.Equals(customMedia.Guid);
					});
					if (mediaGridviewItemSourceViewModel != null)
					{
						ReflectMediaChangesToViewModelMedia(customMedia, mediaGridviewItemSourceViewModel);
					}
					ApplyTrayAssing(customMedia, _machineSetting, true);
					log.Info(string.Format("Updated Media: Name={0} ID={1}", customMedia.PrintControl.UserRegisName, customMedia.PaperNameId));
				}
				if (syncronizedResult.AddedMediaList.Count<CustomMedia>() != 0)
				{
					foreach (CustomMedia media in syncronizedResult.AddedMediaList)
					{
						ApplyTrayAssing(media, _machineSetting, true);
					}
					_mediaCollectionList[All].AddRange(syncronizedResult.AddedMediaList);
					ResetSystem(_mediaCollectionList[All]);
					InitTrayList();
				}
				if (syncronizedResult.HasInitializedProperties)
				{
					selectMedia(syncronizedResult.InitializedProperitesMediaGuids.ToList());
					DialogService.ShowInformationDialog("MSG_0154_MediaParameterInitialized");
					selectReservedMedia();
				}
			}
		}
		/// <summary>
		/// Copies the synchronized data into the row's medium, then restores local identity and
		/// bookkeeping from a clone taken first. That covers Guid, Id, paper ids, sync state,
		/// machine Guid, state, serial number, vendor, comment, file and data versions, setting
		/// state and both user fields. The row's medium then replaces the old entry in every cached
		/// list that held its Guid.
		/// </summary>
		private void ReflectMediaChangesToViewModelMedia(CustomMedia fromMedia, MediaGridviewItemSourceViewModel toItemSourceVM)
		{
            CustomMedia original = toItemSourceVM.LocalMedia.Clone() as CustomMedia;
			toItemSourceVM.LocalMedia.Copy(fromMedia, false);
			toItemSourceVM.LocalMedia.Guid = original.Guid;
			toItemSourceVM.LocalMedia.Id = original.Id;
			(toItemSourceVM.LocalMedia as CustomMedia).CustomPaperId = original.CustomPaperId;
			(toItemSourceVM.LocalMedia as CustomMedia).PaperNameId = original.PaperNameId;
			(toItemSourceVM.LocalMedia as CustomMedia).SynchState = original.SynchState;
			(toItemSourceVM.LocalMedia as CustomMedia).MachineGuid = original.MachineGuid;
			toItemSourceVM.LocalMedia.State = original.State;
			(toItemSourceVM.LocalMedia as CustomMedia).DeviceSerialNumber = original.DeviceSerialNumber;
			toItemSourceVM.LocalMedia.Vendor = original.Vendor;
			toItemSourceVM.LocalMedia.MqpComment = original.MqpComment;
			toItemSourceVM.LocalMedia.MqpFileVersion = original.MqpFileVersion;
			toItemSourceVM.LocalMedia.MQPDataVersion = original.MQPDataVersion;
			toItemSourceVM.LocalMedia.PrintControl.SettingStateInfo = original.PrintControl.SettingStateInfo;
			toItemSourceVM.LocalMedia.UserSpecific1 = original.UserSpecific1;
			toItemSourceVM.LocalMedia.UserSpecific2 = original.UserSpecific2;
			// When the source's registration values agree across simplex, duplex and tumble, they
			// become the four side offsets; otherwise the offsets kept in the clone stay. For
			// example, front X 10 in all three and back X 5 in duplex and tumble, with the Y
			// values also agreeing, gives FrontSideAcrossFeedDirection 10 and
			// BackSideAcrossFeedDirection 5.
			if (toItemSourceVM.LocalMedia is KurofuneMedia && fromMedia is KurofuneMedia)
			{
				KurofuneMedia kurofuneMedia = fromMedia as KurofuneMedia;
				KurofuneMedia toKurofuneMedia = toItemSourceVM.LocalMedia as KurofuneMedia;
				if (kurofuneMedia.MediaPrintRegistrationSimplexX == kurofuneMedia.MediaPrintRegistrationDuplexFrontX && kurofuneMedia.MediaPrintRegistrationDuplexFrontX == kurofuneMedia.MediaPrintRegistrationTumbleFrontX && kurofuneMedia.MediaPrintRegistrationSimplexY == kurofuneMedia.MediaPrintRegistrationDuplexFrontY && kurofuneMedia.MediaPrintRegistrationDuplexFrontY == kurofuneMedia.MediaPrintRegistrationTumbleFrontY && kurofuneMedia.MediaPrintRegistrationDuplexBackX == kurofuneMedia.MediaPrintRegistrationTumbleBackX && kurofuneMedia.MediaPrintRegistrationDuplexBackY == kurofuneMedia.MediaPrintRegistrationTumbleBackY)
				{
					toKurofuneMedia.FrontSideAcrossFeedDirection = kurofuneMedia.MediaPrintRegistrationSimplexX;
					toKurofuneMedia.FrontSideFeedDirection = kurofuneMedia.MediaPrintRegistrationSimplexY;
					toKurofuneMedia.BackSideAcrossFeedDirection = kurofuneMedia.MediaPrintRegistrationDuplexBackX;
					toKurofuneMedia.BackSideFeedDirection = kurofuneMedia.MediaPrintRegistrationTumbleBackY;
				}
				else
				{
					toKurofuneMedia.FrontSideAcrossFeedDirection = (original as KurofuneMedia).FrontSideAcrossFeedDirection;
					toKurofuneMedia.FrontSideFeedDirection = (original as KurofuneMedia).FrontSideFeedDirection;
					toKurofuneMedia.BackSideAcrossFeedDirection = (original as KurofuneMedia).BackSideAcrossFeedDirection;
					toKurofuneMedia.BackSideFeedDirection = (original as KurofuneMedia).BackSideFeedDirection;
				}
			}
                List<string> keys = _mediaCollectionList.Keys.ToList();
                foreach (string key in keys)
                {
                    // The entry is removed and added again, so the medium moves to the end of that
                    // list.
                    if (_mediaCollectionList[key].Any(x => x.Guid == toItemSourceVM.LocalMedia.Guid))
                    {
                        _mediaCollectionList[key].RemoveAll(x => x.Guid == toItemSourceVM.LocalMedia.Guid);
                        _mediaCollectionList[key].Add(toItemSourceVM.LocalMedia);
                    }
                }
			toItemSourceVM.RaisePropertyChange();
		}
		/// <summary>
		/// Turns sync on for the selected media through MediaSyncStateChangeLogic.
		/// </summary>
		private void SynchronizeMedia2Machine(object ojb)
		{
			using (dev.LogMethod(log, "SynchronizeMedia2Machine"))
			{
				if (SelectedItems == null || SelectedItems.Count == 0)
				{
					log.Warn("invalid state");
					return;
				}
				MediaSyncStateChangeLogic mediaSyncStateChangeLogic = new MediaSyncStateChangeLogic();
				mediaSyncStateChangeLogic.ChangeToSync(SelectedItems);
			}
		}
		/// <summary>
		/// Turns sync off for the selected media through MediaSyncStateChangeLogic.
		/// </summary>
		private void SynchronizeDisable(object ojb)
		{
			using (dev.LogMethod(log, "SynchronizeDisable"))
			{
				if (SelectedItems == null || SelectedItems.Count == 0)
				{
					log.Warn("invalid state");
					return;
				}
				MediaSyncStateChangeLogic mediaSyncStateChangeLogic = new MediaSyncStateChangeLogic();
				mediaSyncStateChangeLogic.ChangeToNotSync(SelectedItems);
			}
		}
		/// <summary>
		/// Opens the detail editor for the first selected medium; an empty selection does nothing.
		/// </summary>
		public override void DisplayDetailMedia(object sender)
		{
			using (dev.LogMethod(log, "DisplayDetailMedia"))
			{
				MediaGridviewItemSourceViewModel mediaGridviewItemSourceViewModel = SelectedItems?.FirstOrDefault<MediaGridviewItemSourceViewModel>();
				if (mediaGridviewItemSourceViewModel == null)
				{
					return;
				}
				editMediaByDeitalWindow(mediaGridviewItemSourceViewModel.LocalMedia);
			}
		}
		/// <summary>
		/// Returns 0 before the All list exists.
		/// </summary>
		public int GetAllCount()
		{
			if (_mediaCollectionList.Keys.Contains(All))
			{
				return _mediaCollectionList[All].Count;
			}
			return 0;
		}
		/// <summary>
		/// Counts synchronized custom media bound to the machine. A null Guid, or no All list yet,
		/// gives 0.
		/// </summary>
		public int GetSyncMediaCount(string machineGuid)
		{
            if (machineGuid == null || !_mediaCollectionList.Keys.Contains(All))
			{
				return 0;
			}
			return _mediaCollectionList[All].Count(x => x is CustomMedia && (x as CustomMedia).MachineGuid == machineGuid && (x as CustomMedia).SynchState);
		}
        /// <summary>
        /// Returns All through a read-only wrapper, or an empty list before All exists.
        /// </summary>
        public IEnumerable<Media.Media> GetAllMedia()
		{
			if (_mediaCollectionList.Keys.Contains(All))
			{
				return _mediaCollectionList[All].AsReadOnly();
			}
            return new List<Media.Media>();
		}
        /// <summary>
        /// Prefers the Custom list cached by the machine view, then All, then an empty list. The
        /// query is deferred, so the chosen list is read when it is enumerated.
        /// </summary>
        public IEnumerable<CustomMedia> GetAllCustomMedia()
		{
            List<Media.Media> list;
            if (_mediaCollectionList.Keys.Contains(Custom))
			{
				list = _mediaCollectionList[Custom];
			}
			else
			{
                list = _mediaCollectionList.Keys.Contains(All) ? _mediaCollectionList[All] : new List<Media.Media>();
			}
			return from x in list
			where x is CustomMedia
            select (x as CustomMedia);
		}

		/// <summary>
		/// Stores the window and page before anything touches the tray row or the columns, and sets
		/// scanner search from the USB state. It then registers this instance as the shared media
		/// container. The data is loaded later by Initialize.
		/// </summary>
		public LocalMediaMainViewModel(Window window, Page page) : base(window)
		{
			using (dev.LogMethod(log, ".ctor"))
			{
				this._window = window;
				this._localMediaPage = (LocalMediaMainPageView)page;
				if (this.moses.MosesUSBConnected())
				{
					EnableMosesSearch = true;
				}
				else
				{
					EnableMosesSearch = false;
				}
				ModelContainer.MediaContainer = this;
			}
		}
	}
}
