/*
 * Backs a WPF dialog that lists media in a grid in one of two modes. In ImportDownload mode the
 * caller's list is moved into _listMedia and emptied, and the OK command refills that same list
 * with the checked media before closing with DialogResult true. In MosesSearchToLocal mode the
 * list is only displayed, and edit, copy and tray requests go out through events. Selecting a tree
 * node filters the grid. In import mode the results are cached in _mediaCollectionList under a
 * string key held in _nowTreeViewNodeName. In Moses mode they come from treeMap, keyed by node.
 * Search and clear handlers restore the grid from those stores.
 */
using log4net;
using Com.Ralvirix.Obdavia.Columns;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using Com.Ralvirix.Obdavia.Common;
using Com.Ralvirix.Obdavia.Model.Common;
using Com.Ralvirix.Obdavia.Model.Enums;
using Com.Ralvirix.Obdavia.Model.Media;
using Com.Ralvirix.Obdavia.Model.Setting;
using Com.Ralvirix.Obdavia.Model.ModelInfo;
using Com.Ralvirix.Obdavia.Service;
using Com.Ralvirix.Obdavia.Service.Local;
using Com.Ralvirix.Obdavia.View.MainView;
using Com.Ralvirix.Obdavia.Gw;
using Com.Ralvirix.Obdavia.Logic;
using Com.Ralvirix.Obdavia.Lang.Properties;
using Com.Ralvirix.Obdavia.Utility;
using System.ComponentModel;



namespace Com.Ralvirix.Obdavia.ViewModel.MainViewModel
{
  /// <summary>
  /// ServerMedia(ローカルに取得してくるやつ)のViewModel。
  /// </summary>
  public class ServerMediaDownloadViewModel : MediaDataGridViewModel
  {
    /// <summary>ログ出力用</summary>
    private static readonly ILog log = LogManager.GetLogger(typeof(ServerMediaDownloadViewModel));
    /// <summary>メディアカラム</summary>
    private MediaPropertyColumns _mediaPropertyColumns;
    /// <summary>
    /// Set to false before an import and to true when ImportMediasFromLocal fails. It is a public
    /// field, so the caller can read it after construction and close the window without showing it.
    /// </summary>
    public bool _IsCloseWindow;

    /// <summary>
    /// サーバメディア取得モード。
    /// </summary>
    public enum ImportMediaType
    {
      /// <summary>
      /// Chosen when no CustomMedia is among the imported media. In this mode the OK command asks
      /// for extra overwrite confirmation and does not count media that match existing masters
      /// toward the limit.
      /// </summary>
      Master,
      /// <summary>
      /// Chosen when any CustomMedia is present. The OK command then opens a machine selection
      /// dialog before import.
      /// </summary>
      Custom
    }

    /// <summary>
    /// 初期化
    /// </summary>
    /// <param name="window">View</param>
    /// <param name="mediaList">
    ///   '取得モード'：indexLocal(サーバメディアインポート画面[Moses検索]から呼ばれた場合)
    ///   '表示モード'：サーバからダウンロードしたメディアリスト
    /// </param>
    /// <param name="importOrMosesType">
    ///   'プロセスタイプ'：Import(ローカルからサーバメディアを取得してくる)
    ///                  :サーバメディアインポート画面(Moses検索結果)でオープン
    /// </param>
    public ServerMediaDownloadViewModel(Window window, List<Com.Ralvirix.Obdavia.Model.Media.Media> mediaList,
                                        DownloadImportMosesType importOrMosesType,
                                        Dictionary<string, ObservableCollection<TrayAssignViewModel>> trayCollectionList,
                                        IMediaContainer mediaContainer)
      : base(window)
    {
      using (log.LogMethod())
      {
        // _downloadWindowにサーバメディア取得画面のコンポーネントを保存
        _downloadWindow = (ServerMediaDownloadView)window;

        // 画面パラメータ設定
        _toLocalListmedia = mediaList;
        // The mode is fixed here, and HelpFileName, WindowTitle, the OK command and the context
        // menu all branch on it.
        _importMosesType = importOrMosesType;
        _trayCollectionList = trayCollectionList;
        _listMedia = new List<Com.Ralvirix.Obdavia.Model.Media.Media>();
        // This field holds the same list object as _toLocalListmedia. When ImportMediasFromLocal
        // clears that list in import mode, it is emptied too.
        _mosesSearchLocalMedias = mediaList;
        _mediaContainer = mediaContainer;

        // カテゴリ表示
        this.CategoryVisibility = System.Windows.Visibility.Visible;

        // for Moses Search Start--------------------------------------------------------------------------------------------
        if (_importMosesType == DownloadImportMosesType.MosesSearchToLocal)
        {
          // Hiding OK matches isApplyEnabled, which returns false for this mode whatever is
          // selected.
          this.ShowOkButton = System.Windows.Visibility.Hidden;
          this.CategoryVisibility = System.Windows.Visibility.Hidden;
        }
        // for Moses Search End  ---------------------------------------------------------------------------------------------

        if (MachineRepository.GetAll().Count > 0)
        {
          // カスタムメディアは機種を選択するため有効であるかを判定する。
          EnableAddNewMedia = true;
        }
        else
        {
          // With no machine in the repository, adding new media is disabled.
          EnableAddNewMedia = false;
        }
        //  サーバメディアテーブルのヘッダを編集する。
        ServerColumnManager columnManager = new ServerColumnManager();
        // The columns must exist before SettingParameter, because SettingParameter ends with
        // PropertyColumns.Restore on the grid.
        _mediaPropertyColumns = new MediaPropertyColumns(columnManager, _downloadWindow.MediaDataGrid);

        // 言語初期化
        SettlingLanguage();

        // dataGrid Header Initialize
        SettingParameter();
      }
    }

    /// <summary>メディア作成ボタン押下通知イベント</summary>
    public event Action<Com.Ralvirix.Obdavia.Model.Media.Media> OnRequestCreateNewMedia;

    /// <summary>メディア編集ボタン押下通知イベント</summary>
    public event Action<Com.Ralvirix.Obdavia.Model.Media.Media> OnRequestEditMediaByWizard;

    /// <summary>メディア編集ボタン押下通知イベント</summary>
    public event Action<Com.Ralvirix.Obdavia.Model.Media.Media> OnRequestEditMedia;

    /// <summary>
    /// トレイ設定ボタン押下通知イベント
    /// </summary>
    public event Action<Com.Ralvirix.Obdavia.Model.Media.Media> OnRequestTrayAssignMedia;

    /// <summary>メディア複写ボタン押下通知イベント</summary> //MOSES連携処理
    public event Action<ObservableCollection<MediaGridviewItemSourceViewModel>> OnRequestCopyMedia;
    /// <summary>
    /// サーバ連携ダウンロード/MOSES連携の判定
    ///     ImportDownload：ローカルから取得したサーバーメディア取得画面
    ///     MosesSearchToLocal：Moses検索サーバーメディア取得画面
    /// </summary>
    public DownloadImportMosesType ImportMosesType
    {
      // The getter has no setter, so the mode cannot change after construction.
      get { return _importMosesType; }
    }
    private readonly DownloadImportMosesType _importMosesType;

    /// <summary>
    /// This is assigned once in the constructor. It is the same window passed to the base class,
    /// kept here under its concrete type.
    /// </summary>
    private ServerMediaDownloadView _downloadWindow;

    /// <summary>
    /// サーバメディア取得先のインスタンス
    /// </summary>
    private ServerMediaDownloadViewModel.ImportMediaType _importMediaType;

    #region property
    /// <summary>
    /// トレイ設定タブ表示のフラグ
    /// </summary>
    public bool IsDisplayTrayAssigned 
    {
      get
      {
        return _isdisplayTrayAssigned;
      }
      set
      {
        // The change is raised under the name "IsDisplayTrayAssigned". SetContextMenu sets it true
        // only in Moses mode.
        SetPropertyAndNotify(ref _isdisplayTrayAssigned, value, "IsDisplayTrayAssigned");
      }
    }

    /// <summary>
    /// トレイ設定タブ表示のフラグ
    /// </summary>
    private bool _isdisplayTrayAssigned;

    /// <summary>
    /// インポート対象機種機種名
    /// </summary>
    public MachineSetting ImportToMachine { get; private set; }

    /// <summary>
    /// インポート後同時にデバイス登録を行うか
    /// </summary>
    public bool IsSynchronized { get; private set; }

    /// <summary>
    /// ImportToMachineの登録ボタン参照によって表示するかどうか
    /// </summary>
    public System.Windows.Visibility ShowOkButton
    {
      get { return _showOkButton; }
      // The default Visibility value is Visible, so OK stays shown unless the constructor hides it
      // for Moses mode.
      set { SetPropertyAndNotify(ref _showOkButton, value, "ShowOkButton"); }
    }
    private System.Windows.Visibility _showOkButton;


    /// <summary>
    /// 現在表示しているサーバメディア取得モード。
    /// </summary>
    public ServerMediaDownloadViewModel.ImportMediaType ImportType
    {
      set
      {
        // Unlike the other properties, this setter raises no change notification, so bound views
        // will not see updates made through it.
        _importMediaType = value;
      }

      get
      {
        return _importMediaType;
      }
    }  
    
    #endregion

    #region OkBtnCommand

    /// <summary>
    /// 処理実行コマンド
    /// </summary>
    public DelegateCommand OkBtnCommand
    {
      get
      {
        if (this._okBtnCommand == null)
        {
          // The command is created lazily on first access. Its canExecute lambda re-evaluates
          // isApplyEnabled each time WPF queries it.
          this._okBtnCommand = new DelegateCommand(this.DownloadToLocal, (object x) => { return this.isApplyEnabled(); });
        }
        return _okBtnCommand;
      }
    }

    /// <summary>
    /// OKボタン押下可能フラグ(true:可能)
    /// </summary>
    /// <returns name="isApplyEnabled"> true/false</returns>
    private bool isApplyEnabled()
    {
      // Enabled only when the mode is ImportDownload, SelectedItems is not null and at least one
      // row is selected. For example, Moses mode with three rows selected still returns false.
      if (_importMosesType == DownloadImportMosesType.ImportDownload && this.SelectedItems != null && this.SelectedItems.Count > 0)
      {
        return true;
      }
      return false;
    }

    ///<summary>OkCommand</summary>
    private DelegateCommand _okBtnCommand;
    #endregion

    #region Help File    
    public string HelpFileName
    {
      get
      {
        // Each known mode maps to a fixed help page. Any other enum value throws
        // NotImplementedException.
        switch (_importMosesType)
        {
          case DownloadImportMosesType.ImportDownload:
            return "master_import.html";
          case DownloadImportMosesType.MosesSearchToLocal:
            return "toolbar_master_src.html";
          default: throw new NotImplementedException("Unknown DownloadImportMosesType");
        }
      }
    }
    #endregion

    #region CopyMediaCommand //MOSES連携処理
    /// <summary>
    /// APPS配下へのコピーコマンド
    /// </summary>
    public DelegateCommand CopyMediaCommand
    {
      get
      {
        if (this._copyMediaCommand == null)
        {
          // No canExecute is given, so the button stays enabled. MoseCopyMedia itself checks for
          // subscribers and a non-empty selection.
          this._copyMediaCommand = new DelegateCommand(MoseCopyMedia);
        }
        return _copyMediaCommand;
      }
    }

    /// <summary>
    /// コピーボタン遷移command
    /// </summary>
    private DelegateCommand _copyMediaCommand;
    #endregion

    /// <summary>
    /// カテゴリ表示テーブルと鴨
    /// </summary>
    private System.Windows.Visibility categoryVisibility;
    /// <summary>
    /// カテゴリ表示テーブルと鴨
    /// </summary>
    public System.Windows.Visibility CategoryVisibility
    {
      get
      {
        return categoryVisibility;
      }
      set
      {
        SetPropertyAndNotify(ref categoryVisibility, value, "CategoryVisibility");
      }
    }

    private string _windowTitle;
    /// <summary>
    /// サーバメディアダウンロード画面のタイトル
    /// </summary>
    public string WindowTitle
    {
      get
      {
        return _windowTitle;
      }
      set
      {
        SetPropertyAndNotify(ref _windowTitle, value, "WindowTitle");
      }
    }

    /// <summary>
    /// ローカルメディア取得時のメディアのリスト
    /// </summary>
    private List<Com.Ralvirix.Obdavia.Model.Media.Media> _listMedia;

    /// <summary>
    /// 取得したメディアをダウンロードするときに一時的に保管するリスト。
    /// </summary>
    private List<Com.Ralvirix.Obdavia.Model.Media.Media> _toLocalListmedia;

    /// <summary>
    /// サービスメディア取得時のトレイ情報のコレクションリスト
    /// </summary>
    private Dictionary<string, ObservableCollection<TrayAssignViewModel>> _trayCollectionList;

    /// <summary>
    /// インポート対象機種一覧
    /// </summary>
    private IEnumerable<MachineSetting> _machineList;

    /// <summary>
    /// Moses検索結果のメディアリスト
    /// </summary>
    private readonly List<Com.Ralvirix.Obdavia.Model.Media.Media> _mosesSearchLocalMedias;

    /// <summary>
    /// DB更新対象のコンテナ
    /// </summary>
    private IMediaContainer _mediaContainer;

    /// <summary>
    /// 現在選択中のツリーノード
    /// </summary>
    private TreeNodeViewModel _currentTreeNode;


    #region カテゴリ

    /// <summary>
    /// カテゴリツリー
    /// </summary>
    private Dictionary<TreeNode, List<Com.Ralvirix.Obdavia.Model.Media.Media>> treeMap = new Dictionary<TreeNode, List<Com.Ralvirix.Obdavia.Model.Media.Media>>();
    /// <summary>
    /// This root list is shown when SelectedCategoryIndex is 0. UpdateTreeView clears and refills
    /// the same list object.
    /// </summary>
    private List<TreeNodeViewModel> categoryRootMachine = new List<TreeNodeViewModel>();
    /// <summary>
    /// This root list is shown for any other index. It is built from _listMedia by
    /// GetMediaTreeNodeList.
    /// </summary>
    private List<TreeNodeViewModel> categoryRootMedia = new List<TreeNodeViewModel>();

    /// <summary>
    /// カテゴリソースリスト
    /// </summary>
    public ObservableCollection<string> CategoryListCombbItemsource
    {
      get
      {
        // A new collection is built on every get. Its order matters: position 0 is the machine
        // category and position 1 the media category, matching the values SelectedCategoryIndex
        // and TreeView_SelectedItemChanged test.
        return new ObservableCollection<string>() { 
          LocalCategoryTypeName.GetCategoryTypeName(LocalCategoryType.Machine), 
          LocalCategoryTypeName.GetCategoryTypeName(LocalCategoryType.Media) };
      }
    }

    /// <summary>
    /// This is 0 for the machine tree and 1 for the media tree. TreeView_SelectedItemChanged throws
    /// for any other value once a non-All node is chosen.
    /// </summary>
    private int _selectedCategoryIndex;

    /// <summary>
    /// This is the backing field of CategoryRoot. UpdateTreeView also replaces it directly, without
    /// notification.
    /// </summary>
    List<TreeNodeViewModel> categoryRoot;
    /// <summary>
    /// カテゴリを選択時、格カテゴリの名を保存
    /// </summary>
    public List<TreeNodeViewModel> CategoryRoot
    {
      get { return categoryRoot; }
      set { SetPropertyAndNotify(ref categoryRoot, value, "CategoryRoot"); }
    }

    /// <summary>
    /// カテゴリ変数
    /// </summary>
    public int SelectedCategoryIndex
    {
      get
      {
        return _selectedCategoryIndex;
      }
      set
      {
        SetPropertyAndNotify(ref _selectedCategoryIndex, value, "SelectedCategoryIndex");
        // The index is stored and notified first, then the root list is swapped. Index 0 selects
        // the machine tree, and every other value selects the media tree.
        if (_selectedCategoryIndex == 0)
        {
          CategoryRoot = categoryRootMachine;
        }
        else
        {
          CategoryRoot = categoryRootMedia;
        }
      }
    }

    #endregion

    #region SettingParameter

    /// <summary>
    /// 言語を設定
    /// </summary>
    private void SettlingLanguage()
    {
      // There is no default branch, so an unknown mode leaves WindowTitle null.
      switch (_importMosesType)
      {
        case DownloadImportMosesType.ImportDownload:
          WindowTitle = Resources.MediaImportScreenTitle;
          break;
        case DownloadImportMosesType.MosesSearchToLocal:
          WindowTitle = Resources.MosesSearchResultScreenTitle;
          break;
      }
    }

    /// <summary>
    /// 画面初期化業務ロジック
    /// </summary>
    private void SettingParameter()
    {
      // Reset to Master first. ImportMediasFromLocal and DownloadConfirmMasterCustomer may then
      // switch it to Custom.
      _importMediaType = ImportMediaType.Master;

      // データグリッドのを「メディア別グループ化」すること
      _displayType = DisplayType.ByMachine;
      // Setting index 0 through the property also points CategoryRoot at categoryRootMachine,
      // which is still empty at this point.
      SelectedCategoryIndex = 0;

      // Master-specific menu items start hidden. Moses mode turns them on just below.
      IsMasterMediaSelected = false;

      // サーバメディア取得に場合
      if (_importMosesType == DownloadImportMosesType.ImportDownload)
      {
        _IsCloseWindow = false;
        // On failure the method returns before PropertyColumns.Restore, so the saved column layout
        // is not applied to a window that is about to close.
        if (this.ImportMediasFromLocal() == false)
        {
          _IsCloseWindow = true;
          return;
        }
      }
      // Moses連携に場合
      else
      {
        if (_importMosesType == DownloadImportMosesType.MosesSearchToLocal)
        {
          this.IsMasterMediaSelected = true;
          // Moses mode builds its tree and grid from _mosesSearchLocalMedias and leaves _listMedia
          // as the empty list created in the constructor.
          this.SettingDisplayMosesSearch();
        }
      }
      // The saved column layout is applied after the grid has been filled.
      this.PropertyColumns.Restore();
    }

    /// <summary>
    /// Moses検索の処理
    /// </summary>
    private void SettingDisplayMosesSearch()
    {
      // The tree is built first. In this mode UpdateTreeView fills treeMap through
      // GetLocalServerMachineList, and the media tree receives the empty _listMedia.
      UpdateTreeView();
      // Caching the full result under All lets the search and clear handlers restore the grid when
      // no narrower node is chosen.
      _mediaCollectionList[All] = _mosesSearchLocalMedias;
      _nowTreeViewNodeName = All;
      this.SettingDataGrid(_mosesSearchLocalMedias, false);
    }

    /// <summary>
    /// ローカルからメディアを取得してDataGridに設定
    /// </summary>
    /// <returns >true：取り込みに成功/false：取り込みに失敗した場合</returns>
    private bool ImportMediasFromLocal()
    {
      // A null or empty input shows the error dialog in the else branch and returns false, which
      // makes the caller close the window.
      if (this._toLocalListmedia != null && this._toLocalListmedia.Count > 0)
      {
        // Translate list to array to deep copy.
        Com.Ralvirix.Obdavia.Model.Media.Media[] mediaArray = new Com.Ralvirix.Obdavia.Model.Media.Media[_toLocalListmedia.Count];
        // Array.Copy copies references, so _listMedia is a new list holding the same Media
        // objects. Clearing the caller's list next does not remove them from _listMedia.
        Array.Copy(_toLocalListmedia.ToArray(), mediaArray, _toLocalListmedia.Count);
        _listMedia = new List<Com.Ralvirix.Obdavia.Model.Media.Media>(mediaArray);
        // The caller's list is now empty, ready for DownloadToLocal to refill it with only the
        // media the user checked.
        _toLocalListmedia.Clear();

        //取得したメディアがカスタムかマスタかを判定
        if (_listMedia.Any(x => x is Com.Ralvirix.Obdavia.Model.Media.CustomMedia))
        {
          // This is a first guess. DownloadConfirmMasterCustomer recomputes the type using both
          // MASTER state and CustomMedia.
          this._importMediaType = ImportMediaType.Custom; // カスタム
        }
        else
        {
          this._importMediaType = ImportMediaType.Master; // マスタ
        }

        //取得したサーバメディアがパック型かカスタム型かを判定
        if (this.DownloadConfirmMasterCustomer() == false)
        {
          // A list that mixes master and custom media is rejected before anything is shown.
          return false;
        }

        // ローカルからサーバメディアを表示
        _mediaCollectionList[All] = _listMedia;
        // The grid starts at the All node, which the search handlers use as their restore source.
        _nowTreeViewNodeName = All;

        // 連番IDを再設定
        var tagged = _listMedia.Select((media, index) => new { media, index });
        foreach (var m in tagged)
        {
          // IDs are renumbered from 1 in list order. Three media become 1, 2 and 3, replacing
          // whatever IDs they carried on those shared objects.
          m.media.Id = m.index + 1;
        }

        // データグリッドにBind
        this.SettingDataGrid(_listMedia, false);

        //Categoryに値を設定
        this.UpdateTreeView();
        // カスタムメディアの登録先機種選択ダイアログ表示チェック
        if (_importMediaType == ImportMediaType.Custom)
        {
          // Only the first media's Machine and MachineModel decide which registered machines are
          // offered in the selection dialog.
          var modelInfo = (new ModelInfoFactory()).Create(_listMedia.ElementAt(0).Machine, _listMedia.ElementAt(0).MachineModel, "");
          _machineList = modelInfo.GetSupportedMachines(MachineRepository).ToList();
          // If no registered machine supports the custom media, importing is impossible. An
          // information dialog is shown and the import reports failure.
          if (_machineList.Count() == 0)
          {
            DialogService.ShowInformationDialog("MSG_0090_ImpotMediaCatalogNotFound");
            return false;
          }
        }
      }
      else
      {
        // This branch is reached for a null list as well as an empty one.
        DialogService.ShowErrorDialog(SiteCode.Import, "MSG_0089_InvalidExportFiled");
        return false;
      }

      return true;
    }
    #endregion

    /// <summary>
    /// サーバメディアのダウンロードを行います。
    /// ※同名メディア登録確認画面を動作させるために真っ白な画面に変更に画面間のカット操作。
    /// </summary>
    /// <param name="sender">装置</param>
    private void DownloadToLocal(object sender)
    {
      using (log.LogMethod())
      {
        // With nothing checked, the command quietly does nothing.
        if (this.IsCheckBoxCount == 0)
        {
          return;
        }
        // Every import needs a yes. Master imports need a second yes for the overwrite.
        if (!DialogService.ShowYesNoDialog("MSG_129_ConfirmImportSelectedMedia"))
        {
          return;
        }
        // マスタ族版を上書き登録する場合、確認ダイヤログを表示する。
        if (_importMediaType == ImportMediaType.Master)
        {
          if (!DialogService.ShowYesNoDialog("MSG_0145_OverwriteMasterMediaConfirm"))
          {
            return;
          }
        }
        
        // 上書きも新規登録もAddする
        var addCount = IsCheckBoxCount;

        // マスタ登録時は保有データの個数をカウントしない
        if (_importMediaType == ImportMediaType.Master)
        {
          // These are the underlying Media objects of the selected rows, used to find existing
          // masters they would overwrite.
          var selectedMediaList = SelectedItems.Select(x => x.LocalMedia).ToList();
          var sameMasterCount = _mediaContainer.GetAllMedia().Where(x => 
          {
            return x.IsMaster && selectedMediaList.Any(y => y.IsSameMasterInfo(x));
          }).Count();
          // Example: five rows checked, and the container already holds two masters matching the
          // selection. addCount is then 5 - 2 = 3, because overwrites do not grow the store.
          addCount = IsCheckBoxCount - sameMasterCount;
          log.Info(string.Format("selectedCount={0}, sameMasterCount={1}", IsCheckBoxCount, sameMasterCount));
        }
        log.Info(string.Format("addCount={0}", addCount));

        // Example with a limit of 100: a container of 98 plus an addCount of 3 gives 101, so the
        // import is refused before any dialog closes.
        if (_mediaContainer.GetAllCount() + addCount > ParameterDefine.MaxNumberOfMedia)
        {
          DialogService.ShowErrorDialog(SiteCode.Import, "MSG_0153_NoMoreImportMedia");
          return;
        }
        // カスタムメディアのみの場合、選択された機種にインポートする
        if (this._importMediaType == ImportMediaType.Custom)
        {
          // The dialog lists the supported machines computed in ImportMediasFromLocal.
          var vm = new SelectMachineModelWindowViewModel(_machineList);
          var dialog = new SelectMachineModelWindow(_window, vm);
          // ShowDialog returns bool?. A false or null result counts as cancel, and the caller's
          // list stays empty.
          if (dialog.ShowDialog() != true) // onNoSelect
          {
            return;
          }
          foreach (var m in this.SelectedItems)
          {
            // The row's machine name is blanked before its media is returned, because the target
            // machine now comes from ImportToMachine.
            m.MachineName = string.Empty;
            _toLocalListmedia.Add(m.LocalMedia);
          }
          // The caller reads these two properties after the dialog closes to know where to import
          // and whether to register the device.
          this.ImportToMachine = vm.SelectedMachine;
          this.IsSynchronized = vm.IsSynchronized;
        }
        else
        {
          // For master imports the selected media are handed back without a machine choice.
          _toLocalListmedia.AddRange(SelectedItems.Select(x => x.LocalMedia));
        }

        // Setting DialogResult on a modal WPF window closes it. The caller then sees true and
        // reads _toLocalListmedia.
        _downloadWindow.DialogResult = true;
      }
    }

    #region CategoryTreeView

    /// <summary>
    /// メディアグリッド内の機種名リストを取得する。
    /// </summary>
    /// <returns>メディアグリッド内の機種名リスト</returns>
    private List<string> GetMachineTypeList()
    {
      // Reads the rows currently in ItemSources, so the result reflects the grid's present filter
      // and not necessarily every imported media.
      using (log.LogMethod())
      {
        //機種名の重複ガードを行うためチェック用リストを作成する
        List<string> machineTypeList = new List<string>();

        // すべてのデータが入っているDatagridに
        foreach (var item in this.ItemSources)
        {
          // データグリッド内から機種名を切り出し
          String machineType = LocalFileService.GetProductionName(item.LocalMedia.Machine, item.LocalMedia.MachineModel);

          // 機種名の重複ガードを行ったのち
          if (!machineTypeList.Contains(machineType))
          {
            // 重複ないからなら、機種名リストに追加
            machineTypeList.Add(machineType);
          }
        }

        // Names keep first-seen order with duplicates removed. Rows from machines whose names
        // resolve to A, B, A give [A, B].
        return machineTypeList;
      }
    }

    /// <summary>
    /// カテゴリの内容(所持している機種リストを取得してリストに設定)
    /// </summary>
    /// <returns>最新の所持している機種リストの値を返す</returns>
    public TreeNode GetMachineTypeTreeNodeList()
    {
      using (log.LogMethod())
      {
        // 最上部ノードを作成する。
        TreeNode all = new TreeNode();
        // The root carries the All label. TreeView_SelectedItemChanged compares against this label
        // to show the full cached list.
        all.Name = Resources.TreeViewAllNodeContent;

        // カテゴリ
        List<string> machineTypeList = GetMachineTypeList();
        if (machineTypeList != null)
        {
          all.Children = new List<TreeNode>();

          foreach (string machineType in machineTypeList)
          {
            //リストより情報を取得してTreeNodeに保存してツリーを作成する。
            TreeNode detail = new TreeNode()
            {
              Name = machineType
            };
            // Each child is a leaf named by its production name. No media are attached, since
            // selection looks up media by name.
            all.Children.Add(detail);
          }
        }
        return all;
      }
    }

    /// <summary>
    /// ローカルサーバ→機種リストを取得
    /// </summary>
    private void GetLocalServerMachineList()
    {
      // Without search results the Moses tree stays empty, and _currentTreeNode is not set here.
      if (_mosesSearchLocalMedias == null)
      {
        return;
      }

      // 説明: Moses検索のカテゴリを取得する。
      string machineModel = string.Empty;
      //最上部ノードを作成する。
      var all = new TreeNode() { Name = Resources.MosesSearchResultScreenLocalNode };
      all.Children = new List<TreeNode>();
      // treeMap is keyed by TreeNode instance. Every node created below gets its own media list so
      // SearchMachineNodeMosesTreeView can index any of them.
      treeMap.Add(all, new List<Com.Ralvirix.Obdavia.Model.Media.Media>());

      // パック型リスト
      TreeNode custom;
      TreeNode master;
     
      // The Master and Custom group names are inherited values, and both groups are always
      // created, even when empty.
      master = new TreeNode() { Name = Master };
      master.Children = new List<TreeNode>();
      all.Children.Add(master);
      treeMap.Add(master, new List<Com.Ralvirix.Obdavia.Model.Media.Media>());
      custom = new TreeNode() { Name = Custom };
      custom.Children = new List<TreeNode>();
      all.Children.Add(custom);
      treeMap.Add(custom, new List<Com.Ralvirix.Obdavia.Model.Media.Media>());

      foreach (Com.Ralvirix.Obdavia.Model.Media.Media media in _mosesSearchLocalMedias)
      {
        // Every media is added to the root's list, so selecting the root shows all search results.
        treeMap[all].Add(media);
        machineModel = LocalFileService.GetProductionName(media.Machine, media.MachineModel);
        // カスタムメディアのみの場合、選択された機種にインポートする
        if (media as CustomMedia != null)
        {
          // Custom media form three levels: Custom group, then production name, then the
          // registered target machine when it can be found.
          CustomMedia customMedia = media as CustomMedia;
          //機種情報を取得
          var targetMachine = MachineRepository.GetById(customMedia.MachineGuid);
          treeMap[custom].Add(media);
          // Nodes are matched by name, so media from the same production name share one node,
          // created on first use.
          var machineTreeNode = custom.Children.Find(x => x.Name == machineModel);
          if (machineTreeNode == null)
          {
            machineTreeNode = new TreeNode() { Name = machineModel };
            machineTreeNode.Children = new List<TreeNode>();
            custom.Children.Add(machineTreeNode);
            treeMap.Add(machineTreeNode, new List<Com.Ralvirix.Obdavia.Model.Media.Media>());
          }
          treeMap[machineTreeNode].Add(media);
          //機種情報が存在する場合かつ機種名がアップロード対象機種の場合
          if (targetMachine != null)
          {
            // Existing target nodes are matched by MachineGuid. The safe cast returns null for
            // nodes that are not MachineTreeNode, and those never match.
            var targetMachineNode = machineTreeNode.Children.FirstOrDefault(x => (x as MachineTreeNode)?.MachineGuid == targetMachine.Guid);
            if (targetMachineNode == null)
            {
              targetMachineNode = new MachineTreeNode() { Name = targetMachine.MachineName, MachineGuid = targetMachine.Guid };
              machineTreeNode.Children.Add(targetMachineNode);
              treeMap.Add(targetMachineNode, new List<Com.Ralvirix.Obdavia.Model.Media.Media>());
            }
            treeMap[targetMachineNode].Add(media);
          }
        }
        else
        {
          // Master media form only two levels: Master group, then production name. Their name
          // nodes get no Children list.
          treeMap[master].Add(media);
          var machineTreeNode = master.Children.Find(x => x.Name == machineModel);
          if (machineTreeNode == null)
          {
            machineTreeNode = new TreeNode() { Name = machineModel };
            master.Children.Add(machineTreeNode);
            treeMap.Add(machineTreeNode, new List<Com.Ralvirix.Obdavia.Model.Media.Media>());
          }
          treeMap[machineTreeNode].Add(media);
        }
      }

      var vm = new TreeNodeViewModel(all);
      categoryRootMachine.Add(vm);

      // An existing current node is kept. Otherwise the new root becomes current, so
      // ClearTextBoxSearch has a treeMap key.
      if (_currentTreeNode == null)
      {
        _currentTreeNode = categoryRootMachine.FirstOrDefault();
      }
    }

    /// <summary>
    /// カテゴリ選択操作変更通知
    /// </summary>
    /// <param name="sende">object</param>
    /// <param name="e">RoutedPropertyChangedEventArgs</param>
    public void TreeView_SelectedItemChanged(Object sende, RoutedPropertyChangedEventArgs<Object> e)
    {
      // Both values are cast directly, so a selected item that is not a TreeNodeViewModel throws
      // InvalidCastException.
      TreeNodeViewModel olds = (TreeNodeViewModel)e.OldValue;
      TreeNodeViewModel newNode = (TreeNodeViewModel)e.NewValue;
      if (newNode == null)
      {
        return;
      }

      //oldノードかつNewノード=全てを選択=>CategoryTypeをすべてのメディアに表示します。
      if (olds != null && olds.TreeNodeName.Equals(Resources.TreeViewAllNodeContent) && newNode.TreeNodeName.Equals(Resources.TreeViewAllNodeContent))
      {
        // Re-selecting All from All only resets the key and leaves the grid as it is.
        _nowTreeViewNodeName = All;
        return;
      }

      // Newノード=全てを選択の場合
      else if (newNode.TreeNodeName.Equals(Resources.TreeViewAllNodeContent))
      {
        //_itemSourcesをすべて表示する
        SettingDataGrid(_mediaCollectionList[All], false);

        //現在選択中のツリーノードをすべて表示するに設定する。
        _nowTreeViewNodeName = All;

        return;
      }

      List<Com.Ralvirix.Obdavia.Model.Media.Media> targetMedias;
      // The source defaults to an empty list and is replaced by _listMedia or a parent's cached
      // list before filtering.
      List<Com.Ralvirix.Obdavia.Model.Media.Media> sourceMedi = new List<Com.Ralvirix.Obdavia.Model.Media.Media>();
      // The key starts as the node's name. Nodes in the media category below the top level get a
      // combined key instead.
      String keyMap = newNode.TreeNodeName;
      
      //カテゴリ：機種
      if (SelectedCategoryIndex == 0)
      {
        // Moses検索の時の処理
        if (_importMosesType == DownloadImportMosesType.MosesSearchToLocal)
        {
          // Moses mode bypasses the string cache and reads the node's list from treeMap.
          this.SearchMachineNodeMosesTreeView(newNode);
          return;
        }

        //Dictionaryから選択行名をKeyに機種情報リストを取得
        if (_mediaCollectionList.Keys.Contains(keyMap))
        {
          //更新した機種情報リストをデータグリッドに書き込みビューを更新
          SettingDataGrid(_mediaCollectionList[keyMap], false);
          // 表示データグリッドのKeyを設定
          _nowTreeViewNodeName = keyMap;
          // A cache hit reuses the earlier filtered list, so the filter below runs at most once
          // per machine name.
          return;
        }
        else
        {
          //Dictionaryに選択しているKeyが保管されていなかった場合は今のデータグリッドから再取得する。
          //初めて選択する行の場合はitemSource
          sourceMedi = _listMedia;
        }

        //検索条件で機種情報を再取得
        targetMedias = sourceMedi.
                        Where(x => keyMap.Equals(LocalFileService.GetProductionName(x.Machine, x.MachineModel))).
                        ToList();
      }
      //カテゴリ：メディア
      else if (SelectedCategoryIndex == 1)
      {
        //最上位はすべてのメディアをとり出す
        //親の情報が空の場合、すべてのメディアの情報を取得する
        if (newNode.Parent.TreeNodeName.Equals(Resources.TreeViewAllNodeContent))
        {
          //Dictionaryから選択行名をKeyに機種情報リストを取得
          if (_mediaCollectionList.Keys.Contains(keyMap))
          {
            //更新した機種情報リストをデータグリッドに書き込みビューを更新
            SettingDataGrid(_mediaCollectionList[keyMap], false);
            // 表示データグリッドのKeyを設定
            _nowTreeViewNodeName = keyMap;
            // Top-level media nodes are filtered by the media's user-registered name and cached
            // under that name.
            return;
          }
          else
          {
            //Dictionaryに選択しているKeyが保管されていなかった場合はmediaから再取得する。
            //初めて選択する行の場合はitemSource
            sourceMedi = _listMedia;
          }
          //検索条件でメディアを再取得
          targetMedias = sourceMedi.Where(x => x.PrintControl.UserRegisName == newNode.TreeNodeName).ToList();
        }
        else
        {
          // Child nodes are keyed as "child(parent)". A node named A4 under a parent named X is
          // cached as "A4(X)", so equal child names under different parents stay separate.
          keyMap = string.Format("{0}({1})", newNode.TreeNodeName, newNode.Parent.TreeNodeName);//Keyを取得
          if (_mediaCollectionList.Keys.Contains(keyMap))
          {
            //更新した機種情報リストをデータグリッドに書き込みビューを更新
            targetMedias = _mediaCollectionList[keyMap];
          }
          else
          {
            //Dictionaryに選択しているKeyが保管されていなかった場合は親から再取得する。
            //初めて選択する行の場合は親ではitemSource、親が存在する場合Dictionaryから取得
            if (_mediaCollectionList.Keys.Contains(newNode.Parent.TreeNodeName))
            {
              // The parent's cached list, when present, is already narrowed to that registered
              // name, so filtering it is equivalent to filtering _listMedia.
              sourceMedi = _mediaCollectionList[newNode.Parent.TreeNodeName];
            }
            else
            {
              // Without a cached parent list, the full import list is searched.
              sourceMedi = _listMedia;
            }

            //取得した親を条件にメディアテーブルから所属するメディア情報を取得する
            targetMedias = sourceMedi.
              Where(x => x.PrintControl.UserRegisName == newNode.Parent.TreeNodeName &&
                         PaperSizeConversion.GetPaperSizeCodeDisplayName((PaperSize)(int)x.PrintControl.PaperSizeCode) == newNode.TreeNodeName).
              ToList();
          }
        }
      }
      else
      {
        // Only 0 (machine) and 1 (media) are handled. Any other index throws.
        throw new NotSupportedException(string.Format("unsupported ServerCategoryType [{0}]", SelectedCategoryIndex));
      }

      //メディア別の場合、「登録メディア名(パックサイズ)」キーでメデイア情報を保管
      _mediaCollectionList[keyMap] = targetMedias;
      // The result is cached under keyMap and made current, so search and clear restore exactly
      // this list.
      _nowTreeViewNodeName = keyMap;

      // Datagridに最新に書き込む
      SettingDataGrid(targetMedias, false);
    }

    /// <summary>
    /// クリックした機種リスト表示内容を設定する
    /// </summary>
    /// <param name="nowNode">選択中カテゴリ</param>
    private void SearchMachineNodeMosesTreeView(TreeNodeViewModel nowNode)
    {
      // Remembering the node lets ClearTextBoxSearch restore this node's list later.
      _currentTreeNode = nowNode;
      // treeMap holds every node GetLocalServerMachineList created, so the indexer finds nodes
      // built there.
      SettingDataGrid(treeMap[nowNode.TreeNode], false);
    }

    /// <summary>
    /// Categoryリスト内容を更新します。
    /// </summary>
    private void UpdateTreeView()
    {
      // カテゴリリストの内容を初期化する。→ すべてをクリック。
      categoryRootMachine.Clear();

      // カテゴリリストの内容を更新する。
      if (_importMosesType == DownloadImportMosesType.MosesSearchToLocal)
      {
        // Moses mode builds the grouped tree from the search results and registers every node in
        // treeMap.
        GetLocalServerMachineList();
      }
      else
      {
        var d = GetMachineTypeTreeNodeList();
        var vm = new TreeNodeViewModel(d);
        // Import mode gets a flat tree of production names taken from the rows now in the grid.
        categoryRootMachine.Add(vm);
      }
      // The media tree is always rebuilt from _listMedia, which is empty in Moses mode.
      categoryRootMedia.Clear();
      // Replacing the backing field first means the assignment below changes CategoryRoot from a
      // different list object, and it always shows the machine tree.
      categoryRoot = new List<TreeNodeViewModel>();
      categoryRootMedia.Add(new TreeNodeViewModel(GetMediaTreeNodeList(_listMedia)));
      CategoryRoot = categoryRootMachine;
    }
    #endregion

    #region チックボックス処理

    /// <summary>
    /// チックボックス内容が変わった場合、対象行の配列番号を設定
    /// </summary>
    /// <param name="sender">Object</param>
    public override void CellChecked(Object sender)
    {
      // IsChecked.Value throws InvalidOperationException when a three-state checkbox reports null.
      var s = (System.Windows.Controls.CheckBox)sender;
      SettingAllRowsCheckStatus(s.IsChecked.Value);
    }

    /// <summary>
    /// ページのチェック状況情報設定
    /// </summary>
    /// <param name="flg">設定する値</param>
    private void SettingAllRowsCheckStatus(bool flg)
    {
      if (flg)
      {
        // The count is kept by increments and decrements only, so it relies on each check and
        // uncheck arriving exactly once.
        this.IsCheckBoxCount++;
      }
      else
      {
        this.IsCheckBoxCount--;
      }

      // The header is ticked only when every row is checked. Four of four gives true, and three of
      // four gives false.
      AllRowsCheckHeader = (this.IsCheckBoxCount == ItemSources.Count) ? true : false;
    }
    #endregion

    #region 検索テキストボックス処理

    /// <summary>
    /// チックボックス内容が変わった場合、対象行の配列番号を設定
    /// </summary>
    /// <param name="sender">装置</param>
    public override void ClearTextBoxSearch(Object sender)
    {
      // 検索テキストボックスが空文字の場合には
      // クリア要求を無視します。
      if (string.IsNullOrEmpty(SearchTextBoxText))
      {
        // With no search text there is no filter to undo.
        return;
      }

      // Moses検索のとき&treeMap内にkeyが存在するとき
      if (_importMosesType == DownloadImportMosesType.MosesSearchToLocal && treeMap.Keys.Contains(_currentTreeNode.TreeNode))
      {
        // In Moses mode the grid returns to the current node's full list from treeMap.
        SettingDataGrid(treeMap[_currentTreeNode.TreeNode], false);
      }
      else
      {
        if (!string.IsNullOrEmpty(SearchTextBoxText) && _mediaCollectionList.Keys.Contains(_nowTreeViewNodeName))
        {
          // カテゴリの機種かメディアをクリア
          SettingDataGrid(this._mediaCollectionList[_nowTreeViewNodeName], false);
        }
      }
      // TextBoxの入力をクリア
      SearchTextBoxText = string.Empty;
    }

    /// <summary>
    /// 検索内容が空文字の場合
    /// </summary>
    public override void TextBoxSearchEmty()
    {
      // With no cached list for the current key, the grid is left unchanged.
      if (_mediaCollectionList.Keys.Contains(_nowTreeViewNodeName))
      {
        SettingDataGrid(this._mediaCollectionList[_nowTreeViewNodeName], false);
      }
    }

    /// <summary>
    /// 指定したテキストを検索して表示するためのメディアリストを取得します。
    /// </summary>
    protected override IEnumerable<Com.Ralvirix.Obdavia.Model.Media.Media> GetSearchTargetMediaList()
    {
      if (!_mediaCollectionList.ContainsKey(_nowTreeViewNodeName))
      {
        // A missing key yields an empty list, so searching shows no rows instead of throwing.
        return new List<Com.Ralvirix.Obdavia.Model.Media.Media>();
      }
      return this._mediaCollectionList[_nowTreeViewNodeName];
    }
    #endregion

    #region Window events

    /// <summary>
    /// 閉じるボタンイベント: カラム設定を保存
    /// </summary>
    /// <param name="sender">装置</param>
    /// <param name="e">参照</param>
    public void OnWindowClosing(object sender, CancelEventArgs e)
    {
      // The column layout is saved whenever the window closes, including after OK or a failed
      // import.
      PropertyColumns.Save();
    }
    #endregion Window events

    /// <summary>
    /// サーバにダウンロードした情報に,Custom/Master区分とハード判定
    /// </summary>
    private bool DownloadConfirmMasterCustomer()
    {
      // ミッキシングしていないかのチェック
      Com.Ralvirix.Obdavia.Model.Media.Media masterMedia = this._listMedia.Find(x => x.State == Com.Ralvirix.Obdavia.Model.Enums.MediaState.MASTER);
      // Master media are found by their MASTER state and custom media by type, so the two tests
      // can both match in one list.
      Com.Ralvirix.Obdavia.Model.Media.Media customMedia = this._listMedia.Find(x => x is CustomMedia);

      if (masterMedia != null)
      {
        // The checks run in order. When only one kind is present, its type wins. When neither is
        // present, the Master set earlier is kept.
        this._importMediaType = ImportMediaType.Master;
      }
      if (customMedia != null)
      {
        this._importMediaType = ImportMediaType.Custom;
      }
      if (masterMedia != null && customMedia != null)
      {
        // A list containing both kinds shows this information dialog and is refused.
        DialogService.ShowInformationDialog("MSG_0090_ImpotMediaCatalogNotFound"); // 【MSG_0090_ImpotMediaCatalogNotFound】対象のメディアカタログが見つかりませんでした。カタログのパスを確認してください。, An error occurred.
        // カスタムフォルダにはマスター/カスタムが混在は許可しない
        return false;
      }
      return true;
    }

    #region Wizard

    /// <summary>
    /// メディア編集ボタン押下コマンド遷移command
    /// </summary>
    protected DelegateCommand _editMediabyWizardCommand;

    /// <summary>
    /// メディア情報を編集ボタン押下コマンド遷移command
    /// </summary>
    public DelegateCommand EditMediabyWizardCommand
    {
      get
      {
        if (this._editMediabyWizardCommand == null)
        {
          // The command is created lazily and forwards to OnEditMediabyWizard.
          this._editMediabyWizardCommand = new DelegateCommand(this.OnEditMediabyWizard);
        }
        return _editMediabyWizardCommand;
      }
    }

    /// <summary>
    /// メディアテーブルのカラム情報
    /// 継承元プロパティのオーバーライド。
    /// </summary>
    protected override MediaPropertyColumns PropertyColumns
    {
      get
      {
        // The constructor already builds the columns, so this lazy path runs only if the base
        // class reads PropertyColumns first.
        if (_mediaPropertyColumns == null)
        {
          ServerColumnManager columnManager = new ServerColumnManager();
          _mediaPropertyColumns = new MediaPropertyColumns(columnManager, _downloadWindow.MediaDataGrid);
        }

        return _mediaPropertyColumns;
      }
    }

    /// <summary>
    /// ウィザード画面でメディアの編集が実行された際に呼ばれます。メディアを更新します。
    /// </summary>
    /// <param name="media">ウィザードで更新されたmedia。</param>
    public void RefreshMedia(Com.Ralvirix.Obdavia.Model.Media.Media media)
    {
      // Media without a Guid cannot be matched to grid rows, so the update is logged and dropped.
      if (string.IsNullOrEmpty(media.Guid))
      {
        log.Warn("invalid media (media.Guid is null)");
        return;
      }

      // ウィザードからの場合はGUIDを参照する
      var target = new List<MediaGridviewItemSourceViewModel>(this.ItemSources.Where(x => x.LocalMedia.Guid == media.Guid));
      foreach (var vm in target)
      {
        // データを更新する
        vm.LocalMedia.Copy(media, false);
        // Copy changes the existing Media object in place. RaisePropertyChange makes the grid show
        // the new values.
        vm.RaisePropertyChange();
      }
    }

    /// <summary>
    /// 編集ボタン押下
    /// </summary>
    /// <param name="sender">装置</param>
    public void OnEditMediabyWizard(Object sender)
    {
      using (log.LogMethod())
      {
        // 選択しているメディアを取得
        var vm = this.SelectedItems.FirstOrDefault();
        // Only the first selected row is used, even when several are selected.
        if (vm == null)
        {
          return;
        }

        // Nothing is raised when no handler is attached.
        if (this.OnRequestEditMediaByWizard != null)
        {
          OnRequestEditMediaByWizard(vm.LocalMedia);
        }
      }
    }
    #endregion

    /// <summary>
    /// ウィザードボタンのイベント。
    /// </summary>
    /// <param name="sender">コントロール。</param>
    public override void CustomizeByWizard(Object sender)
    {
      using (log.LogMethod())
      {
        // 選択しているメディアを取得
        var vm = this.SelectedItems.FirstOrDefault();
        if (vm == null)
        {
          return;
        }

        if (this.OnRequestCreateNewMedia != null)
        {
          // The handler receives the selected media as the source for new media.
          OnRequestCreateNewMedia(vm.LocalMedia);
        }
      }
    }

    /// <summary>
    /// メディア情報の詳細表示
    /// </summary>
    /// <param name="sender">Object</param>
    public override void DisplayDetailMedia(Object sender)
    {
      // The null-conditional also covers a null SelectedItems.
      var vm = this.SelectedItems?.FirstOrDefault();

      if (vm == null)
      {
        return;
      }

      // MOSES検索の場合
      if (_importMosesType == DownloadImportMosesType.MosesSearchToLocal)
      {
        // In Moses mode the owner handles the request. Otherwise a read-only detail view opens
        // modally here.
        OnRequestEditMedia?.Invoke(vm.LocalMedia);
        return;
      }

      this._displayDetailFrm = new Com.Ralvirix.Obdavia.MediaDetail.MediaDetailInfoView(vm.LocalMedia, null, WizardType.ViewReference, null, null, true);
      this._displayDetailFrm.Owner = this._window;
      // ShowDialog blocks until the detail view is closed.
      this._displayDetailFrm.ShowDialog();
    }

    /// <summary>
    /// トレイ設定ボタン押下コマンド
    /// </summary>
    public override void TrayAssignSetting(Object sender)
    {
      var vm = this.SelectedItems?.FirstOrDefault();
      if (vm == null)
      {
        return;
      }
      // Only the first selected media is sent, and nothing is raised without a subscriber.
      OnRequestTrayAssignMedia?.Invoke(vm.LocalMedia);
    }

    /// <summary>
    /// APPSコピーボタン遷移コマンド //MOSES連携処理
    /// </summary>
    public void MoseCopyMedia(object sender)
    {
      // Without a subscriber or a selection, the copy button does nothing.
      if (this.OnRequestCopyMedia != null)
      {
        if (this.SelectedItems != null && this.SelectedItems.Count > 0)
        {
          // The live SelectedItems collection is passed, not a copy.
          this.OnRequestCopyMedia(this.SelectedItems);
        }
      }
    }

    /// <summary>
    /// Moses検索モード（この画面では処理なし）
    /// </summary>
    /// <param name="sender">装置</param>
    public override void SearchMosesMode(Object sender)
    {

    }

    #region ServerMediaDownloadViewModelなのでこれらは実行しない
    // 継承元の抽象クラス対応の為にoverrideして実装しているものの、実行しない。

    /// <summary>
    /// ソート列を返す。
    /// </summary>
    /// <returns>ソート列　常に　NULL</returns>
    protected override SortColumn GetCurrentSortedColumn()
    {
      // Returning null reports that no column is sorted.
      return null;
    }

    /// <summary>
    /// ソート順保存の抽象クラス対応の為のオーバーライド
    /// </summary>
    /// <param name="sortedColumn"></param>
    protected override void SetSortedColumn(SortColumn sortedColumn)
    {
    }

    /// <summary>
    /// コンテキストメニューの表示制御
    /// </summary>
    protected override void SetContextMenu()
    {
      // トレイ設定メニューの表示制御
      if (_importMosesType == DownloadImportMosesType.MosesSearchToLocal)
      {
        // The tray-assign menu is offered only for search results.
        this.IsDisplayTrayAssigned = true;

        // No selection hides both the wizard edit entry and the master-only entries.
        if (this.SelectedItems.Count == 0)
        {
          this.IsdisplayEditByWizardMenu = false;
          this.IsMasterMediaSelected = false;
        }
        else if (this.SelectedItems.All(x=>x.LocalMedia is CustomMedia))
        {
          this.IsdisplayEditByWizardMenu = true;
          this.IsMasterMediaSelected = false;
        }
        else
        {
          this.IsdisplayEditByWizardMenu = false;
          this.IsMasterMediaSelected = true;
        }
      }
      else
      {
        // In import mode all three menu flags are off, whatever is selected.
        this.IsMasterMediaSelected = false;
        this.IsdisplayEditByWizardMenu = false;
        this.IsDisplayTrayAssigned = false;
      }
    }
    #endregion
  }
}
