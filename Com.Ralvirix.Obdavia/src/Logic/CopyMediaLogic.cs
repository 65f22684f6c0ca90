/*
 * Copies or imports media entries into a target machine setting and, for entries flagged for
 * synchronization, pushes them to the physical machine. Copy and Import both lead into
 * CopyOrImport. It stamps every entry with a fresh GUID and the target machine's identity, keeps
 * unflagged entries as they are, and runs synchronize behind a progress window for the rest.
 * synchronize queries the machine, checks model and serial number, saves the refreshed machine
 * data, and builds a SyncMediaList that marks each entry as existing or new; it then calls
 * CopyAndSync for each entry in Id order. Failures go through ShowErrorMessageAndFinish, whose
 * return value decides whether the remaining entries are still kept as unsynchronized copies or
 * the operation ends in CopyResult.Failure.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Com.Ralvirix.Obdavia.Lang.Properties;
using Com.Ralvirix.Obdavia.Machine;
using Com.Ralvirix.Obdavia.Model.Machine;
using Com.Ralvirix.Obdavia.Model.Media;
using Com.Ralvirix.Obdavia.Model.Setting;
using Com.Ralvirix.Obdavia.Service;
using Com.Ralvirix.Obdavia.Service.Machine;
using Com.Ralvirix.Obdavia.Utility;
using Com.Ralvirix.Obdavia.View.CommonView;
using Com.Ralvirix.Obdavia.Utility.Constants;
using log4net;

namespace Com.Ralvirix.Obdavia.Logic
{
    /// <summary>
    /// Uses the owner window for the progress window, plus a dialog service and a machine
    /// repository; both can be replaced through their properties before a copy or import starts.
    /// </summary>
    public class CopyMediaLogic
    {
        /// <summary>
        /// ログ出力
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(typeof(CopyMediaLogic));

        /// <summary>
        /// 親ウィンドウ
        /// </summary>
        private Window _view;

        /// <summary>
        /// メッセージダイアログサービスの取得設定を行う。
        /// </summary>
        private static IDialogService _dialogService;
        /// <summary>
        /// The backing field is static, so a service assigned through any instance is used by every
        /// instance; the first read creates a DialogService when none has been set.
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
        /// 機器情報Repositoryの取得設定を行う。
        /// </summary>
        private IMachineRepository _machineRepository;
        public IMachineRepository MachineRepository
        {
            get
            {
                if (_machineRepository == null)
                {
                    // Obtained lazily from the repository's GetInstance unless a repository was
                    // assigned through the setter first.
                    _machineRepository = Com.Ralvirix.Obdavia.Service.Repositories.Machines.MachineRepository.GetInstance();
                }
                return _machineRepository;
            }
            set
            {
                _machineRepository = value;
            }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="owner">親ウィンドウ</param>
        public CopyMediaLogic(Window owner)
        {
            // The owner is only used as the parent of the progress window shown during
            // synchronization.
            _view = owner;
        }

        /// <summary>
        /// コピーまたは取り込みを行う.
        /// </summary>
        /// <param name="siteCode">起因文言識別子</param>
        /// <param name="mediaList">コピーまたは取り込みするデータ</param>
        /// <param name="machineSetting">コピーまたは取り込み先の機器情報</param>
        /// <param name="isOverwriteConfirmed">上書き確認警告済みか</param>
        /// <returns>同期成功したデータと、属性を初期化したMediaInfoのタプル</returns>
        private CopyResult CopyOrImport(SiteCode siteCode, List<CustomMedia> mediaList, MachineSetting machineSetting, bool isOverwriteConfirmed = false)
        {
            using (dev.LogMethod(log))
            {
                dev.CheckNotNull(machineSetting, "machineSetting");
               
                // A null or empty list ends here, before any entry is modified or the machine is
                // contacted.
                if (mediaList == null || mediaList.Count == 0)
                {
                    return CopyResult.Failure();
                }

                // 取り込むデータの初期化
                initializeCopyMedia(mediaList, machineSetting);

                // 同期対象のメディアを取得する。
                List<CustomMedia> onlineMedia = mediaList.Where(x => x.SynchState).OrderBy(x => x.Id).ToList();
                // The split uses SynchState as set by the caller, and both lists are ordered by
                // Id, so machine calls happen in ascending Id order.
                List<CustomMedia> offineMedia = mediaList.Where(x => !x.SynchState).OrderBy(x => x.Id).ToList();

                // With nothing flagged for synchronization, the machine is never contacted and the
                // result carries no initialized-property list.
                if(onlineMedia.Count()== 0)
                {
                    return new CopyResult(offineMedia, null);
                }

                // 実機との同期処理を行う。
                CopyResult syncResult = ProgressWindow.DoActionWithProgressBar(
                    () => synchronize(siteCode, onlineMedia, machineSetting, isOverwriteConfirmed),
                    Resources.SyncWaitingMsg, _view);

                // 未同期のメディアと同期済みメディアのリストを更新する。
                var copiedMediaList = new List<CustomMedia>();
                // Unsynchronized entries come first, followed by the entries that synchronize
                // returned.
                copiedMediaList.AddRange(offineMedia);
                copiedMediaList.AddRange(syncResult.CopeidMedia);
                
                return new CopyResult(copiedMediaList, syncResult.InitializedProperties);
            }
        }

        /// <summary>
        /// 取り込むデータの情報を初期化する
        /// </summary>
        /// <param name="mediaList">初期化するメディア</param>
        /// <param name="toMachine">初期化で使用する機器情報</param>
        private void initializeCopyMedia(IEnumerable<CustomMedia> mediaList, MachineSetting toMachine)
        {
            // Every entry gets a new GUID and the target machine's identity, and its tray list is
            // cleared, whether or not it will be synchronized; the caller's objects are changed in
            // place.
            foreach (var media in mediaList)
            {
                // GUID
                media.Guid = Guid.NewGuid().ToString();

                // 機種
                media.Machine =  toMachine.Machine;

                // 機種型番
                media.MachineModel = toMachine.MachineModel;

                // 向け先
				media.Destination = toMachine.Destination;

                // 機器GUID
                media.MachineGuid = toMachine.Guid;

                // TrayNo
                media.TrayList = null;
            }
        }

        /// <summary>
        /// コピーを実行する.
        /// </summary>
        /// <param name="mediaList">コピーするデータ</param>
        /// <param name="machineSetting">コピー先の機器設定情報</param>
        /// <param name="isOverwriteConfirmed">上書き確認警告済みか</param>
        /// <returns>同期成功したデータと、属性を初期化したMediaのタプル</returns>
        public CopyResult Copy(List<CustomMedia> mediaList, MachineSetting machineSetting, bool isOverwriteConfirmed)
        {
            using (dev.LogMethod(log))
            {
                 return CopyOrImport(SiteCode.CopyMediaCatalog, mediaList, machineSetting, isOverwriteConfirmed);
            }
        }

        /// <summary>
        /// インポートを実行する.
        /// </summary>
        /// <param name="mediaList">インポートするデータ</param>
        /// <param name="machineSetting">インポート先の機器設定情報</param>
        /// <returns>同期成功したデータと、属性を初期化したMediaInfoのタプル</returns>
        public CopyResult Import(List<CustomMedia> mediaList, MachineSetting machineSetting)
        {
            using (dev.LogMethod(log))
            {
                return CopyOrImport(SiteCode.Import, mediaList, machineSetting, false);
            }
        }

        /// <summary>
        /// 実機との同期処理を行う。
        /// </summary>
        /// <param name="siteCode">起因文言識別子</param>
        /// <param name="mediaList">同期を行うメディアのリスト</param>
        /// <param name="machineSetting">機器情報</param>
        /// <param name="isOverwriteConfirmed">上書き確認警告済みか</param>
        /// <returns>同期成功したデータと、属性を初期化したMediaInfoのタプル</returns>
        private CopyResult synchronize(SiteCode siteCode, List<CustomMedia> mediaList, MachineSetting machineSetting, bool isOverwriteConfirmed)
        {
            using (dev.LogMethod(log))
            {
                dev.CheckNotNull(machineSetting, "machineSetting");

                // 同期状態の初期化
                foreach (var media in mediaList)
                {
                    // Resetting first means that any entry CopyAndSync does not explicitly confirm
                    // comes back with SynchState false and is treated as an unsynchronized copy.
                    media.SynchState = false;
                }

                // 機器からの情報を取得する
                var infoResult = new MachineServiceFactory().Create(machineSetting).GetMachineInfo();

                // A conflict, unauthorized or forbidden status still returns all entries, now
                // unsynchronized, so the copy goes ahead offline; every other status fails the
                // whole operation.
                if (infoResult.StatusCode != ErrorCodeDef.NoError)
                {
                    if (infoResult.StatusCode == ErrorCodeDef.HTTP_CONFILICT 
                        ||infoResult.StatusCode == ErrorCodeDef.HTTP_UNAUTHORIZED
                        ||infoResult.StatusCode == ErrorCodeDef.AccessForbidden)
                    {
                        DialogService.ShowErrorDialog(siteCode, "MSG_0060_AddMediaCatalogFailed");
                        return new CopyResult(mediaList, null);
                    }
                    if(infoResult.StatusCode == ErrorCodeDef.DeviceStill_NOT_START)
                    {
                        DialogService.ShowErrorDialog(siteCode, "MSG_155_UnsupportMachineVersion");
                        return CopyResult.Failure();
                    }
                    if (infoResult.StatusCode == ErrorCodeDef.MethodNotAllowed)
                    {
                        DialogService.ShowErrorDialog(siteCode, "MSG_0055_MediaManagementMethodNotAllowedMsg");
                        return CopyResult.Failure();
                    }
                    DialogService.ShowErrorDialog(siteCode, "MSG_0061_CreateMediaCatalogFailed");
                    return CopyResult.Failure();
                }

                var info = infoResult.Information;

                // 機種名チェック
                if (!machineSetting.IsSameTypeAndModel(info.MachineType, info.MachineModel))
                {
                    DialogService.ShowErrorDialog(siteCode, "MSG_0056_DifferentModel");
                    return CopyResult.Failure();
                }
                // 機器名、シリアル番号チェック
                if (machineSetting.SerialNumber != info.DeviceDescription?.SerialNumber)
                {
                    // A serial number mismatch is only a warning: yes continues with this machine
                    // and no fails the operation. A missing device description counts as a
                    // mismatch unless the stored serial number is also null.
                    if (!DialogService.ShowYesNoDialog("MSG_0057_DifferentMachine"))
                    {
                        return CopyResult.Failure();
                    }
                }

                // 取得した情報で機器情報を更新する
                info.ExportToMachineSetting(machineSetting);
                // The device's data is written into the setting and saved before the printing
                // check, so it is kept even when synchronization stops there.
                MachineRepository.Update(machineSetting);

                // While the machine is printing, all entries are returned unsynchronized.
                if (info.IsPrinting)
                {
                    DialogService.ShowErrorDialog(siteCode, "MSG_175_FailedToUpdateToMachine_Printing");
                    return new CopyResult(mediaList, null);
                }

                var targetMediaList = new SyncMediaList(mediaList, machineSetting);

                // The list stops at the first entry whose existence is unknown. If
                // ShowErrorMessageAndFinish lets that error continue, every entry is returned
                // unsynchronized, along with the calibration defaults applied so far.
                if (targetMediaList.ErrorCode != ErrorCodeDef.NoError)
                {
                    if (ShowErrorMessageAndFinish(siteCode, targetMediaList.ErrorCode, targetMediaList.ErrorMedia))
                        return new CopyResult(mediaList, targetMediaList.PropertyInitializedMediaInfoList);
                    else
                        return CopyResult.Failure();
                }

                // 既存のメディアがある場合は、上書きを確認する。
                if (targetMediaList.HasExistedMedia && !isOverwriteConfirmed 
                    && !DialogService.ShowYesNoDialog("MSG_0141_ConfirmOverwriteSameUserRegisName"))
                {
                    // Declining the overwrite prompt fails the operation. Copy can skip the prompt
                    // when the caller has already confirmed; Import never skips it.
                    return CopyResult.Failure();
                }

                // Trace for entries A, B and C: if A succeeds, it is kept with SynchState true. If
                // B then hits an error that allows continuing, isContinue turns false, and B and C
                // are kept unsynchronized with no further machine calls. If B instead returns
                // false, the loop breaks and only A is returned.
                var syncCompletedMedia = new List<CustomMedia>();
                var isLineOff = false;
                var isContinue = true;
                foreach (var syncMedia in targetMediaList.TargetList)
                {
                    if (isContinue)
                    {
                        if (!CopyAndSync(siteCode, syncMedia, machineSetting, ref isLineOff))
                        {
                            break;
                        }
                        if (isLineOff)
                        {
                            // isLineOff is true only after a successful update or registration of
                            // this entry.
                            syncMedia.Media.SynchState = true;
                        }
                        else
                        {
                            isContinue = false;
                        }
                    }
                    syncCompletedMedia.Add(syncMedia.Media);
                }

                return new CopyResult(syncCompletedMedia, targetMediaList.PropertyInitializedMediaInfoList);
            }
        }

        /// <summary>
        /// Updates an entry the machine reported as existing, or registers a new one. It returns
        /// false to stop the caller's loop and true to keep going; isOnline is true only when the
        /// machine call succeeded.
        /// </summary>
        private bool CopyAndSync(SiteCode siteCode, SyncMedia syncMedia, MachineSetting machine, ref bool isOnline)
        {
            using (dev.LogMethod(log))
            {
                // Cleared first so that every early return reports the entry as not synchronized.
                isOnline = false;

                IMachineService machineService = new MachineServiceFactory().Create(machine);
                // Validity is checked before any machine call. An invalid entry stops the loop
                // with the edit-failure or create-failure message, depending on the branch.
                bool isValidMedia = LogicUtils.IsValidMedia(syncMedia.Media);
                if (syncMedia.IsExisted)
                {
                    // 余白オーバーの可能性がある場合は注意メッセージを表示する。
                    if (!isValidMedia)
                    {
                        // シートの更新に失敗しました。
                        DialogService.ShowErrorDialog(siteCode, "MSG_0062_MediaCatalogEditFailed");
                        return false;
                    }

                    // 実機上に同一名のメディアがある場合は、上書き保存を行う。
                    var targets = new List<CustomMedia>() { syncMedia.Media };

                    // リトライで使用しないので、最後の引数はfalseとする。
                    var updateResult = machineService.UpdateMedia(targets, false);
                    // Update failures pass forCreateNew as false, so unlisted codes show the
                    // update-failure message.
                    if (updateResult.StatusCode != ErrorCodeDef.NoError)
                    {
                        // 実機との同期に失敗した場合
                        return ShowErrorMessageAndFinish(siteCode, updateResult.StatusCode, syncMedia.Media, false);
                    }
                    if (updateResult.NeedUpdatePaperSizeToCustom)
                    {
                        // Set to 255 whenever the machine's result flag asks for it; the same step
                        // follows registration below.
                        syncMedia.Media.PrintControl.PaperSizeCode = 255;
                    }
                }
                else
                {
                    if (!isValidMedia)
                    {
                        // シートの作成に失敗しました。
                        DialogService.ShowErrorDialog(siteCode, "MSG_0061_CreateMediaCatalogFailed");
                        return false;
                    }
                    var targets = new List<CustomMedia>() { syncMedia.Media };
                    var registerResult = machineService.RegisterMedia(targets, false);
                    if (registerResult.StatusCode != ErrorCodeDef.NoError)
                    {
                        // At the registration limit the user decides: yes keeps this entry and the
                        // rest as unsynchronized copies, no fails the operation.
                        if (registerResult.StatusCode == ErrorCodeDef.CustomPaperMaxRegist)
                        {
                            // 最大登録数を超過している場合、警告メッセージを表示する。
                            return DialogService.ShowYesNoDialog("MSG_0058_AddMediaLimitMachine");
                        }

                        // On insufficient space the newly created entry is deleted from the
                        // machine. That code has no case in ShowErrorMessageAndFinish, so it ends
                        // in the default branch and stops the loop.
                        if (registerResult.StatusCode == ErrorCodeDef.FreeSpaceNotEnough)
                        {
                            // 容量オーバーの場合は作成された用紙を削除する
                            machineService.DeleteMedia(new List<CustomMedia>() { syncMedia.Media });
                        }

                        return ShowErrorMessageAndFinish(siteCode, registerResult.StatusCode, syncMedia.Media);
                    }
                    if (registerResult.NeedUpdatePaperSizeToCustom)
                    {
                        syncMedia.Media.PrintControl.PaperSizeCode = 255;
                    }
                }

                // Reached only after the update or registration returned no error.
                isOnline = true;
                return true;
            }
        }

        /// <summary>
        /// 同期失敗時の対応（二重処理を回避するため、メソッド化）。
        /// </summary>
        /// <param name="siteCode">起因文言識別子</param>
        /// <param name="errorCode">同期失敗時のエラーコード</param>
        /// <param name="targetMedia">同期に失敗したメディア</param>
        /// <returns>処理継続フラグ(true:継続する、false:継続しない)</returns>
        private bool ShowErrorMessageAndFinish(SiteCode siteCode, ErrorCodeDef errorCode, CustomMedia targetMedia, bool forCreateNew = true)
        {
            // CancelForm, conflict and forbidden show a message and return true, so the caller
            // keeps the entries as unsynchronized copies. An unsupported-character name and any
            // other code return false and stop the processing.
            log.Debug(string.Format("{0} ({1})", errorCode, siteCode));
            var isContinue = true;
            switch (errorCode)
            {
                case ErrorCodeDef.CancelForm:
                    DialogService.ShowErrorDialog(siteCode, "MSG_0107_MachineAddCatalogFailed_OfflineFailed");
                    break;
                case ErrorCodeDef.HTTP_CONFILICT:
                    DialogService.ShowErrorDialog(siteCode, "MSG_0054_MediaManagementConnectionFailedMsg");
                    break;
                case ErrorCodeDef.AccessForbidden:
                    DialogService.ShowErrorDialog(siteCode, "MSG_0106_MachineAddCatalogFailed_NotAllow");
                    break;
                case ErrorCodeDef.CreateUserPaperRegistNameIrregalID:
                    isContinue = false;
                    // The message is given the entry's user registration name.
                    DialogService.ShowErrorDialog(siteCode, "MSG_172_FailedToRegisterCustomPaperToMachine_UnsupportedChar", targetMedia.PrintControl.UserRegisName);
                    break;
                default:
                    isContinue = false;
                    // forCreateNew, true unless passed, chooses between the add-failure and
                    // update-failure messages.
                    if (forCreateNew)
                    {
                        DialogService.ShowErrorDialog(siteCode, "MSG_0069_MediaCatalogAddToMachineFailed");
                    }
                    else
                    {
                        DialogService.ShowErrorDialog(siteCode, "MSG_0064_MediaCatalogUpdateToMachineFailed");
                    }
                    break;
            }

            return isContinue;
        }

        /// <summary>
        /// Pairs an entry with whether the machine reported it as existing, which selects update or
        /// registration in CopyAndSync.
        /// </summary>
        private class SyncMedia
        {
            public CustomMedia Media { get; private set; }
            public bool IsExisted { get; private set; }

            public SyncMedia(CustomMedia media, bool isExisted)
            {
                Media = media;
                IsExisted = isExisted;
            }
        }

        /// <summary>
        /// Built once per synchronization. It applies calibration defaults and queries the machine
        /// for each entry in order, and it stops at the first query whose status is unknown.
        /// </summary>
        private class SyncMediaList
        {
            public ErrorCodeDef ErrorCode { get; private set; }
            public IEnumerable<SyncMedia> TargetList { get; private set; }
            public IEnumerable<PropertyInitializedMediaInfo> PropertyInitializedMediaInfoList { get; private set; }

            public bool HasExistedMedia
            {
                // Evaluated on every access over the current target list.
                get { return TargetList.Any(x => x.IsExisted); }
            }

            public CustomMedia ErrorMedia { get; private set; }

            public SyncMediaList(IEnumerable<CustomMedia> mediaList, MachineSetting machine)
            {
                ErrorCode = ErrorCodeDef.NoError;
                var propertyInitializedMediaInfoList = new List<PropertyInitializedMediaInfo>();
                // The lists are published before the loop, so after an early return they hold only
                // the entries processed so far, including the calibration defaults of the failing
                // entry.
                PropertyInitializedMediaInfoList = propertyInitializedMediaInfoList;

                var syncMediaList = new List<SyncMedia>();
                TargetList = syncMediaList;

                var machineService = new MachineServiceFactory().Create(machine);
                foreach (var media in mediaList)
                {
                    var initializedProperty = LogicUtils.SetDefaultCalibrationIfNecessary(machine, media);
                    if (initializedProperty != null)
                    {
                        propertyInitializedMediaInfoList.Add(initializedProperty);
                    }

                    var isExistedResult = machineService.IsExistedMedia(media);
                    if (isExistedResult.MediaStatus == MachineMediaStatus.Unknown)
                    {
                        // The query's status code becomes the list's error code, and the failing
                        // entry is not added to TargetList.
                        ErrorCode = isExistedResult.StatusCode; ;
                        ErrorMedia = media;
                        return;
                    }
                    var isExisted = isExistedResult.MediaStatus == MachineMediaStatus.Existed;
                    syncMediaList.Add(new SyncMedia(media, isExisted));
                }
            }
        }
    }
}
