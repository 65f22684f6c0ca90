/*
 * Reconciles the locally stored media catalog with the catalog read from a connected machine, in
 * both directions. SyncronizeWithMachine drives the whole pass. It reads machine info and media
 * under a progress window, corrects local sync flags, chooses updates according to the
 * MachineUpdateType, checks catalog limits, then pushes deletions, registrations and updates to
 * the machine. Afterwards it repairs unsynced entries, trims tray assignments and saves local
 * additions and changes through LocalFileService. The comparer field is created at the start of
 * each pass and is read by the diff helpers, so those helpers only work after that point. Every
 * result carries whether the machine's tray setting changed, including error and cancel results.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

using Com.Ralvirix.Obdavia.Common;
using Com.Ralvirix.Obdavia.Lang.Properties;
using Com.Ralvirix.Obdavia.Machine;
using Com.Ralvirix.Obdavia.Model.Engine;
using Com.Ralvirix.Obdavia.Model.Enums;
using Com.Ralvirix.Obdavia.Model.Machine;
using Com.Ralvirix.Obdavia.Model.Media;
using Com.Ralvirix.Obdavia.Model.Media.Comparision;
using Com.Ralvirix.Obdavia.Model.Setting;
using Com.Ralvirix.Obdavia.Service;
using Com.Ralvirix.Obdavia.Service.Local;
using Com.Ralvirix.Obdavia.Service.Machine;
using Com.Ralvirix.Obdavia.Service.Repositories.Machines;
using Constants = Com.Ralvirix.Obdavia.Utility.Constants;
using Com.Ralvirix.Obdavia.View.CommonView;
using static Com.Ralvirix.Obdavia.ViewModel.ModelContainer;

using log4net;

namespace Com.Ralvirix.Obdavia.Logic
{
    //【Controllerに記述すべき共通処理】
    // ・画面から渡された引数のチェック
    // ・1つ以上のModelを利用した処理
    // ・相互に関連性のある複数のModelを利用した処理
    // ・排他制御・トランザクションなどデータアクセスに関わる処理
    // ・データベースアクセス処理
    // ・ファイルアクセス処理
    // ・外部システムアクセス

    // 単純ＣＲＵＤ以外なら、Controllerに記載する
    public class SyncronizeLogic
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(SyncronizeLogic));

        /// <summary>
        /// Created lazily on first read. The setter can replace it, but the backing field is
        /// static, so a value set through any instance is seen by every instance of this class.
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
        /// Lazily taken from the repository singleton. Here it is only used by
        /// ConnectToMachineAndGetMedia, to persist machine settings refreshed from the device.
        /// </summary>
        public IMachineRepository MachineRepository
        {
            get
            {
                if (_machineRepository == null)
                {
                    _machineRepository = Com.Ralvirix.Obdavia.Service.Repositories.Machines.MachineRepository.GetInstance();
                }
                return _machineRepository;
            }
            set
            {
                _machineRepository = value;
            }
        }

        private static IDialogService _dialogService; // 現在はstaticメソッド【ShowWarningDialog】のアクセス用とせず インスタンス変数に置き換えても差し支えありません。
        private IMachineRepository _machineRepository;
        private IUpdateSelector _updateSelector;
        /// <summary>
        /// Replaced at the start of each SyncronizeWithMachine call. GetDiffMediaFromMachine and
        /// GetDiffMediaFromLocalMedia dereference it, so they can only run after that assignment.
        /// </summary>
        private MediaComparer _comparer;
        /// <summary>
        /// Owner window for every progress window shown during a pass. Unlike updateSelector it is
        /// not null-checked in the constructor.
        /// </summary>
        private Window _view;

        /// <summary>
        /// updateSelector is required because the Auto update type delegates the choice of updates
        /// to it. A null value is rejected here, so SyncronizeWithMachine can call it without a
        /// null check.
        /// </summary>
        public SyncronizeLogic(IUpdateSelector updateSelector, Window owner)
        {
            if (updateSelector == null) { throw new ArgumentNullException("updateSelector"); }

            this._view = owner;
            this._updateSelector = updateSelector;
        }

        /// <summary>
        /// The steps must run in this order. Local flag corrections happen first, then the limit
        /// checks, then the machine changes, and the local save comes last. An early return after
        /// the machine was changed leaves those machine changes in place, because nothing here
        /// undoes them.
        /// </summary>
        public SyncronizedResult SyncronizeWithMachine(MachineSetting machine, IEnumerable<CustomMedia> localMediaList, MachineUpdateType updateType)
        {
            // ローカルの原紙ファイル削除や編集操作を記述
            if (machine == null) { throw new ArgumentNullException("machine"); }

            // The comparer is bound to this machine's settings, so it is rebuilt for every pass
            // rather than reused between machines.
            this._comparer = new MediaComparer(LocalFileService.GetInstance(), machine);

            // A null list is treated as an empty catalog. In that case every machine medium
            // becomes a local addition and nothing is deleted from the machine.
            if (localMediaList == null)
            {
                localMediaList = new List<CustomMedia>();
            }
            log.Info(string.Format("localMediaList.Count={0}", localMediaList.Count()));

            // Connection, model check, serial confirmation, machine-setting save and media fetch
            // all happen inside this call. On failure the user has already seen a dialog, so only
            // the result is returned here.
            var getMachineMediaResult = this.GetMachineMediaAsync(machine);
            if (!getMachineMediaResult.Status)
            {
                // The tray flag is passed on even on failure, because the machine setting may
                // already have been saved before the failure was detected.
                return SyncronizedResult.CreateErrorResult(getMachineMediaResult.HasChanageMachineTraySetting);
            }
            var hasChanageMachineTraySetting = getMachineMediaResult.HasChanageMachineTraySetting;
            var machineMediaList = getMachineMediaResult.MeidaList;
            log.Info(string.Format("machineMediaList.Count={0}", machineMediaList.Count));

            //----------------------------------
            // 同期・非同期で差分を分ける
            //----------------------------------

            UpdateSelectionResult updateResult = null;

            // 機側のみに存在する原紙
            List<CustomMedia> addLocalList = GetOnlyMachineMedia(localMediaList, machineMediaList);
            log.Info(string.Format("addLocalList(Count={0})", addLocalList.Count));

            // Guards the local catalog size before anything is changed. Example: with 3
            // machine-only media and GetAllCount returning MaxNumberOfMedia minus 2, the sum
            // exceeds the maximum by 1, so an error dialog is shown and the pass ends.
            if (addLocalList.Count + MediaContainer.GetAllCount() > ParameterDefine.MaxNumberOfMedia)
            {
                this.DialogService.ShowErrorDialog(SiteCode.SyncMediaCatalogs, "MSG_0051_LocalMediaMainLimitMediasMsg");
                return SyncronizedResult.CreateErrorResult(hasChanageMachineTraySetting);
            }

            //  -  不明確状態の調整  -
            List<CustomMedia> changeSyncList = null;
            List<CustomMedia> updateMachineList = null;
            bool hasChanageSyncList;
            {
                // Unsynced local media whose machine counterpart still sits in a tray are switched
                // back to synced. hasChanageSyncList reflects only this step, so the information
                // dialog at the end is not triggered by the duplicate or validity fixes that
                // follow.
                changeSyncList = this.ChangeSyncIfAssignedTray(localMediaList, machineMediaList);
                hasChanageSyncList = changeSyncList.Count > 0;

                // mqp重複エラー
                foreach (var item in SyncronizeUtils.SelectDupliateCustomPaperIdMediaList(localMediaList))
                {
                    // Media sharing a CustomPaperId are forced to unsynced and lose their id. This
                    // runs after the tray step, so a medium just switched to synced there can be
                    // switched back here. The Contains check keeps the same object from being
                    // queued twice.
                    item.SynchState = false;
                    item.CustomPaperId = null;
                    if (!changeSyncList.Contains(item)) {
                        changeSyncList.Add(item);
                    }
                }

                //  -  更新可否  -
                List<CustomMedia> changeSyncList2 = new List<CustomMedia>();
                // Synced media that fail the sync-state validation are repaired in memory and
                // queued for the local save. Merging by Guid keeps one entry per medium.
                foreach (var item in localMediaList.Where(x => x.SynchState))
                {
                    if (!item.IsValidStateForSync())
                    {
                        item.UpdateStateForSync();
                        changeSyncList2.Add(item);
                    }
                }
                AddMeidaListDistinct(changeSyncList, changeSyncList2);

                //  -  手動同期の選択  -
                switch (updateType)
                {
                    // The selector decides both directions. On Cancel the pass stops before the
                    // machine is touched. The flag changes made above remain on the in-memory
                    // objects, and this method does not save them.
                    case MachineUpdateType.Auto:
                        updateResult = _updateSelector.SelectUpdateMedia(machine, localMediaList, machineMediaList);
                        if (updateResult.Status == UpdateSelectionResult.UpdateSelectionResultStatus.Cancel)
                        {
                            return SyncronizedResult.CreateCancelResult(hasChanageMachineTraySetting);
                        }
                        AddMeidaListDistinct(changeSyncList, updateResult.UpdateMediaListToLocal.ToList());
                        updateMachineList = updateResult.UpdateMeidaListToMachine.ToList();
                        break;
                    // Only the machine side is updated. Apart from the earlier flag fixes, local
                    // objects stay as they are.
                    case MachineUpdateType.ByLocalMedia:
                        // ローカル原紙に対応する機側の原紙をローカルの状態に更新する。ローカルには無い素材、全く差異のない素材は更新しない
                        updateMachineList = GetDiffMediaFromLocalMedia(localMediaList, machineMediaList);
                        break;
                    // GetDiffMediaFromMachine overwrites the local objects in place with the
                    // machine values, and the machine receives no updates in this mode.
                    case MachineUpdateType.ByMachine:
                        // 機側原紙に対応するローカル原紙の内容を機側の内容に更新する。機側には無い素材、全く差異のない素材は更新しない
                        AddMeidaListDistinct(changeSyncList, GetDiffMediaFromMachine(localMediaList, machineMediaList));
                        updateMachineList = new List<CustomMedia>();
                        break;
                    default:
                        // Any enum value not handled above is rejected with an exception, so new
                        // update types must be added to this switch.
                        throw new ArgumentException(string.Format("invalid update type [{0}]", updateType));
                }
            }

            var updateListLabel = changeSyncList == null ? string.Empty : string.Join(",", changeSyncList.Select(x => x.PrintControl.UserRegisName).ToArray());
            log.Info(string.Format("updateLocalList(Count={0}) : {1}", changeSyncList.Count, updateListLabel));
            var listLabel2 = updateMachineList == null ? string.Empty : string.Join(",", updateMachineList.Select(x => x.PrintControl.UserRegisName).ToArray());
            log.Info(string.Format("updateMachineList(Count={0}) : {1}", updateMachineList.Count, listLabel2));

            // 本体上限原紙数チェック
            int count = localMediaList.Count(x => x.SynchState) + addLocalList.Count();
            int overCount = count - machine.CatalogMaxEntries;
            if (overCount > 0)
            {
                log.Info(string.Format("count over [syncCount={0}, machine.CatalogMaxEntries={1}]", count, machine.CatalogMaxEntries));
                this.DialogService.ShowErrorDialog(SiteCode.SyncMediaCatalogs, "MSG_163_SyncFailedForMediaLimit", overCount);
                return SyncronizedResult.CreateErrorResult(hasChanageMachineTraySetting);
            }

            // ローカルファイルのみに存在する、同期対象の原紙を算出
            List<CustomMedia> addMachineList = this.GetOnlyLocalSyncMedia(localMediaList, machineMediaList);
            // ローカルファイルと機側に存在する原紙を算出
            List<CustomMedia> deleteMachineList = this.GetNonSyncMedia(localMediaList, machineMediaList);

            // addMachineList holds synced local media with no machine counterpart, which will be
            // registered. deleteMachineList holds unsynced local media that still exist on the
            // machine, unless another synced local medium matches the same machine entry.
            var listLabel3 = addMachineList == null ? string.Empty : string.Join(",", addMachineList.Select(x => x.PrintControl.UserRegisName).ToArray());
            log.Info(string.Format("addMachineList(Count={0}) : {1}", addMachineList.Count, listLabel3));
            var listLabel4 = deleteMachineList == null ? string.Empty : string.Join(",", deleteMachineList.Select(x => string.Format("{0}:{1}", x.CustomPaperId, x.PrintControl.UserRegisName)).ToArray());
            log.Info(string.Format("deleteMachineList(Count={0}) : {1}", deleteMachineList.Count, listLabel4));

            // When all three lists are empty, no progress window is shown and an empty success
            // result comes back.
            var result = this.UpdateMachineMediaAsync(machine,
                addMachineList,  // ローカルファイルのみに存在する原紙。同期チェックOnにして、ローカル登録しただけのもの
                updateMachineList, // LL整合性でチェック
                deleteMachineList
                );
            if (!result.Status)
            {
                return SyncronizedResult.CreateErrorResult(hasChanageMachineTraySetting);
            }

            // Media whose properties were defaulted during registration or update are added to the
            // local update list, so the defaulted values are also saved locally.
            if (result.HasInitializedProperties)
            {
                this.addPropertyInitializedMediaToUpdateLocalList(changeSyncList, addLocalList, updateMachineList, result.InitializedProperties);
            }


            // アンシンクで原紙が更新された
            List<CustomMedia> repairedUnsyncMedia = new List<CustomMedia>();
            // Unsynced media are validated only after the machine pass, since the deletions above
            // act on them. Repaired ones join the local update list by Guid.
            foreach (var item in localMediaList.Where(x => !x.SynchState))
            {
                if (!item.IsValidStateForUnsync())
                {
                    item.UpdateStateForUnsync();
                    repairedUnsyncMedia.Add(item);
                }
            }
            AddMeidaListDistinct(changeSyncList, repairedUnsyncMedia);

            var listLabel = addLocalList == null ? string.Empty : string.Join(",", addLocalList.Select(x => x.PrintControl.UserRegisName).ToArray());
            log.Info(string.Format("addLocalList(Count={0}): {1}", addLocalList.Count, listLabel));
            // 機側のみに存在する原紙
            foreach (var addMd in addLocalList)
            {
                // Each machine-only medium gives up any tray name, compared after trimming, that a
                // local medium already holds. Example: a medium with trays "T1" and "T2 ", where a
                // local medium holds "T2", keeps only "T1". Other entries of addLocalList are not
                // compared with each other.
                var exists = localMediaList.Where(x => x.GetTrayList().Any(y => addMd.GetTrayList().Any(z => z.Trim() == y.Trim()))).ToList();
                if (exists != null && exists.Count() > 0)
                {
                    var list = addMd.GetTrayList().ToList();
                    foreach (var trayed in exists)
                    {
                        IEnumerable<string> existTrays = trayed.GetTrayList();
                        list.RemoveAll(x => existTrays.Any(y => y.Trim() == x.Trim()));
                    }
                    addMd.SetTrayList(list);
                }
            }

            // Media whose paper size code was changed on the machine must be saved locally too.
            // They are appended directly, without the Guid merge used by AddMeidaListDistinct.
            changeSyncList.AddRange(result.SizeChangedMediaList);
            // If the local save fails, the machine has already been changed. An error result is
            // returned and no further dialog is shown.
            if (!UpdateLocalMedia(machine, addLocalList, changeSyncList))
            {
                return SyncronizedResult.CreateErrorResult(hasChanageMachineTraySetting);
            }

            // The state-changed notice appears only after the local save has succeeded.
            if (hasChanageSyncList)
            {
                DialogService.ShowInformationDialog("MSG_0147_SyncMediaStateChanged");
            }

            return SyncronizedResult.CreateSucessResult(addLocalList, changeSyncList, result.InitializedProperties, hasChanageMachineTraySetting);
        }

        /// <summary>
        /// Decides which media with defaulted properties need a local save. Media being added
        /// locally are skipped, because they are saved in full anyway. Media already in the update
        /// list are skipped. Otherwise the matching object from updateMachineList is appended. An
        /// entry found in none of these lists is only logged, so media registered from
        /// addMachineList are not added by this method.
        /// </summary>
        private void addPropertyInitializedMediaToUpdateLocalList(List<CustomMedia> updateLocalList, IEnumerable<CustomMedia> addLocalList, IEnumerable<CustomMedia> updateMachineList, IEnumerable<PropertyInitializedMediaInfo> initializedProperties)
        {
            foreach (var item in initializedProperties)
            {
                if (addLocalList.Any(x => x.Guid == item.Guid))
                {
                    log.Debug(string.Format("Initialized Properties Meida found in addLocalList. [${0}]", item.Guid));
                    continue;
                }

                if (updateLocalList.Any(x => x.Guid == item.Guid))
                {
                    log.Debug(string.Format("Initialized Properties Meida found in updateLocalList. [${0}]", item.Guid));
                    continue;
                }

                var updateBaseMedia = updateMachineList.FirstOrDefault(x => x.Guid == item.Guid);
                if (updateBaseMedia != null)
                {
                    log.Debug(string.Format("Initialized Properties Meida not found, so updateLocaList add the media. [${0}]", item.Guid));
                    updateLocalList.Add(updateBaseMedia);
                    continue;
                }

                log.Error(string.Format("Invalid status. InitializedProperitesInfo.Guid not found in updateMachineList. [${0}]", item.Guid));
                continue;
            }
        }

        /// <summary>
        /// Merges by Guid while keeping positions. Example: if baseList holds A(g1) and B(g2) and
        /// addList holds B2(g2) and C(g3), the result is A, B2, C. A later duplicate in addList
        /// replaces the earlier one.
        /// </summary>
        private void AddMeidaListDistinct(List<CustomMedia> baseList, List<CustomMedia> addList)
        {
            foreach (var item in addList)
            {
                var existItem = baseList.FirstOrDefault(x => x.Guid == item.Guid);
                if (existItem != null)
                {
                    var index = baseList.IndexOf(existItem);
                    baseList[index] = item; // Replace
                    continue;
                }

                baseList.Add(item);
            }
        }

        /// <summary>
        /// Runs the connection step on a progress window owned by the view and returns its result
        /// unchanged.
        /// </summary>
        private GetMachineMeidaResult GetMachineMediaAsync(MachineSetting machine)
        {
            return ProgressWindow.DoActionWithProgressBar<GetMachineMeidaResult>(
                () => { return this.ConnectToMachineAndGetMedia(machine); },
                Resources.SyncWaitingMsg,
                this._view);
        }

        /// <summary>
        /// The early success passes null lists, and Success turns them into empty lists. Callers
        /// can therefore read InitializedProperties and SizeChangedMediaList without null checks.
        /// </summary>
        private UpdateMachineMediaResult UpdateMachineMediaAsync(MachineSetting machine, List<CustomMedia> addMachineList, List<CustomMedia> updateMachineList, List<CustomMedia> deleteMachineList)
        {
            if (!this.ExistsUpdateMeida(addMachineList, updateMachineList, deleteMachineList))
            {
                return UpdateMachineMediaResult.Success(null, null);
            }

            return ProgressWindow.DoActionWithProgressBar<UpdateMachineMediaResult>(
                () => { return UpdateMachineMedia(machine, addMachineList, updateMachineList, deleteMachineList); },
                Resources.SyncWaitingMsg,
                this._view);
        }

        /// <summary>
        /// Mutates SynchState on the local objects directly. The returned list only tells the
        /// caller which media were switched, so it can save them and notify the user.
        /// </summary>
        private List<CustomMedia> ChangeSyncIfAssignedTray(IEnumerable<CustomMedia> localMediaList, IList<CustomMedia> machineMediaList)
        {
            var items = new List<CustomMedia>();

            foreach (var localMedia in localMediaList.Where(x => !x.SynchState))
            {
                var machineMedia = machineMediaList.FirstOrDefault(x => x.IsSame(localMedia));
                if (machineMedia != null && machineMedia.IsAssignedToTray)
                {
                    // アンシンクかつ機側トレイから削除されていない
                    log.Info(string.Format("change to sync because of tray assigned [UserRegisName={0}, CustomPaperId={1}]",
                        localMedia.PrintControl.UserRegisName,
                        localMedia.CustomPaperId));
                    localMedia.SynchState = true;
                    items.Add(localMedia);
                }
            }

            return items;
        }

        /// <summary>
        /// Returns true as soon as any list is non-null and non-empty. Null lists count as empty.
        /// </summary>
        private bool ExistsUpdateMeida(List<CustomMedia> addMachineList, List<CustomMedia> updateMachineList, List<CustomMedia> deleteMachineList)
        {
            if (addMachineList != null && addMachineList.Count > 0) { return true; }
            if (updateMachineList != null && updateMachineList.Count > 0) { return true; }
            if (deleteMachineList != null && deleteMachineList.Count > 0) { return true; }
            return false;
        }

        /// <summary>
        /// Every new medium is stamped before saving. It gets the vendor name, falls back to the
        /// media name when no user name is set, and receives a fresh Guid, state 3, the synced flag
        /// and this machine's identity. Save exceptions are caught, logged and reported with a
        /// dialog, and false is returned. The stamping stays on the objects even when the save
        /// fails.
        /// </summary>
        private bool UpdateLocalMedia(MachineSetting machine, List<CustomMedia> addLoalList, List<CustomMedia> updateLocalList)
        {
            CheckDuplicate(addLoalList, updateLocalList);

            foreach (var item in addLoalList)
            {
                item.Vendor = Resources.MainScreenCustomerVendorName;
                if (string.IsNullOrEmpty(item.PrintControl.UserRegisName))
                {
                    item.PrintControl.UserRegisName = item.PrintControl.MediaName;
                }
                // The Guid is replaced here. addPropertyInitializedMediaToUpdateLocalList matches
                // by Guid, so it depends on running before this method.
                item.Guid = Guid.NewGuid().ToString();
                item.State = 3;
                item.SynchState = true;
                item.Machine = machine.Machine;
                item.MachineModel = machine.MachineModel;
                item.MachineGuid = machine.Guid;
            }

            try
            {
                if (addLoalList.Count > 0) { LocalFileService.GetInstance().AddCustomMedia(addLoalList, machine); }
                if (updateLocalList.Count > 0) { LocalFileService.GetInstance().UpdateCustomMedia(updateLocalList, machine); }
            }
            catch (Exception e)
            {
                log.Error("Failed to save media", e);
                this.DialogService.ShowErrorDialog(SiteCode.SyncMediaCatalogs, "MSG_0062_MediaCatalogEditFailed");
                return false;
            }

            return true;
        }

        private static void CheckDuplicate(List<CustomMedia> addList, List<CustomMedia> updateList)
        {
            if (addList != null && updateList != null)
            {
                foreach (var item in addList)
                {
                }
            }
        }

        /// <summary>
        /// Machine changes run in a fixed order. Deletions go as one batch, then registrations and
        /// then updates go one medium at a time. The first failure shows a dialog and returns
        /// Failure, which discards the collected property and size-change lists. Operations that
        /// already succeeded remain on the machine.
        /// </summary>
        private UpdateMachineMediaResult UpdateMachineMedia(MachineSetting machine, List<CustomMedia> addMachineList, List<CustomMedia> updateMachineList, List<CustomMedia> deleteMachineList)
        {
            CheckDuplicate(addMachineList, updateMachineList, deleteMachineList);

            // A new machine service is created for this pass, separate from the one used by
            // ConnectToMachineAndGetMedia.
            IMachineService myMachine = new MachineServiceFactory().Create(machine);

            if (deleteMachineList != null && deleteMachineList.Count > 0)
            {
                var result = myMachine.DeleteMedia(deleteMachineList);
                if (result.StatusCode != Constants.ErrorCodeDef.Success)
                {
                    log.Warn(string.Format("Failed to delete media from machine. [{0}]", result.StatusCode));
                    LogicUtils.ShowDeleteError(SiteCode.SyncMediaCatalogs, result.StatusCode);
                    return UpdateMachineMediaResult.Failure();
                }
            }

            var initializedProperties = new List<PropertyInitializedMediaInfo>();
            var sizeChangedList = new List<CustomMedia>();

            if (addMachineList != null && addMachineList.Count > 0)
            {
                // The whole add batch is validated before any medium is registered. One invalid
                // medium therefore stops all registrations.
                if (!LogicUtils.AreValidMedia(addMachineList))
                {
                    this.DialogService.ShowErrorDialog(SiteCode.SyncMediaCatalogs, "MSG_0069_MediaCatalogAddToMachineFailed");
                    return UpdateMachineMediaResult.Failure();
                }

                foreach (var item in addMachineList)
                {
                    // Default calibration is applied before registering, so the machine receives
                    // the defaulted values. The returned info is kept for the later local save.
                    var propinfo = LogicUtils.SetDefaultCalibrationIfNecessary(machine, item);
                    if (propinfo != null)
                    {
                        initializedProperties.Add(propinfo);
                    }

                    var result = myMachine.RegisterMedia(new List<CustomMedia>() { item });
                    if (result.StatusCode != Constants.ErrorCodeDef.Success)
                    {
                        log.Warn(string.Format("Failed to register media to machine. [{0}]", result.StatusCode));
                        if (result.StatusCode == Constants.ErrorCodeDef.MaxCapacityOver)
                        {
                            // リミット値オーバーだったらいらない原紙を削除
                            myMachine.DeleteMedia(new List<CustomMedia>() { item });
                        }

                        LogicUtils.ShowRegisterErrorWhenSyncToMachine(SiteCode.SyncMediaCatalogs, result.StatusCode, item);
                        return UpdateMachineMediaResult.Failure();
                    }

                    // When the machine reports that the paper size must become custom, the local
                    // object's size code is set to 255. The medium is then recorded so the caller
                    // saves that change.
                    if (result.NeedUpdatePaperSizeToCustom)
                    {
                        item.PrintControl.PaperSizeCode = 255u;
                        sizeChangedList.Add(item);
                        log.Info(string.Format("paper size changed ({0})", item.PrintControl.UserRegisName));
                    }
                }
            }

            if (updateMachineList != null && updateMachineList.Count > 0)
            {
                // Same validation as for additions, applied to the whole update batch before any
                // update is sent.
                if (!LogicUtils.AreValidMedia(updateMachineList))
                {
                    this.DialogService.ShowErrorDialog(SiteCode.SyncMediaCatalogs, "MSG_0064_MediaCatalogUpdateToMachineFailed");
                    return UpdateMachineMediaResult.Failure();
                }

                foreach (var item in updateMachineList)
                {
                    var propinfo = LogicUtils.SetDefaultCalibrationIfNecessary(machine, item);
                    if (propinfo != null)
                    {
                        initializedProperties.Add(propinfo);
                    }
                    var result = myMachine.UpdateMedia(new List<CustomMedia>() { item });
                    if (result.StatusCode != Constants.ErrorCodeDef.Success)
                    {
                        log.Warn(string.Format("Failed to update media on machine. [{0}]", result.StatusCode));
                        LogicUtils.ShowUpdateErrorWhenSyncToMachine(SiteCode.SyncMediaCatalogs, result.StatusCode, item);
                        return UpdateMachineMediaResult.Failure();
                    }
                    // Same paper-size handling as for registrations, recorded in the same list.
                    if (result.NeedUpdatePaperSizeToCustom)
                    {
                        item.PrintControl.PaperSizeCode = 255u;
                        sizeChangedList.Add(item);
                        log.Info(string.Format("paper size changed ({0})", item.PrintControl.UserRegisName));
                    }
                }
            }
            // The lists are copied by Success, so later changes to these locals do not affect the
            // result.
            return UpdateMachineMediaResult.Success(initializedProperties, sizeChangedList);
        }

        private static void CheckDuplicate(List<CustomMedia> addMachineList, List<CustomMedia> updateMachineList, List<CustomMedia> deleteMachineList)
        {
            if (addMachineList != null)
            {
                foreach (var item in addMachineList)
                {
                }
            }

            if (updateMachineList != null && deleteMachineList != null)
            {
                foreach (var item in updateMachineList)
                {
                }
            }
        }


        /// <summary>
        /// 量産機のみに存在している原紙を算出します
        /// </summary>
        private List<CustomMedia> GetOnlyMachineMedia(IEnumerable<CustomMedia> localMediaList, IEnumerable<CustomMedia> machineMediaList)
        {
            // Matches by IsSame without looking at SynchState, so a machine medium with any local
            // counterpart, synced or not, is not added. Each machine entry is compared with every
            // local entry.
            return machineMediaList.Where(x => !localMediaList.Any(y => y.IsSame(x))).ToList();
        }

        private List<CustomMedia> GetOnlyLocalSyncMedia(IEnumerable<CustomMedia> localMediaList, IEnumerable<CustomMedia> machineMediaList)
        {
            // Synced local media that the machine lacks. These are registered on the machine.
            return localMediaList.Where(x => x.SynchState && !machineMediaList.Any(y => y.IsSame(x))).ToList();
        }

        private List<CustomMedia> GetNonSyncMedia(IEnumerable<CustomMedia> localMediaList, IEnumerable<CustomMedia> machineMediaList)
        {
            // Example: two local entries match the same machine medium, A unsynced and B synced. A
            // is not listed, so the machine entry stays. If only the unsynced A matched, A would
            // be listed and the machine entry deleted.
            return localMediaList.Where(x =>
                !x.SynchState &&
                machineMediaList.Any(y => y.IsSame(x)) &&
                !localMediaList.Any(y => y.SynchState && x.IsSame(y))
                ).ToList();
        }
        /// <summary>
        /// Only synced media that have a machine counterpart and differ from it are affected. Each
        /// such local object is overwritten in place with the machine values, keeping its
        /// local-only fields, and returned so the caller saves it. Unsynced media are never
        /// touched.
        /// </summary>
        private List<CustomMedia> GetDiffMediaFromMachine(IEnumerable<CustomMedia> localMediaList, IEnumerable<CustomMedia> machineMediaList)
        {
            List<CustomMedia> updateLocalList = new List<CustomMedia>();
            foreach (var localMedia in localMediaList)
            {
                if (localMedia.SynchState)
                {
                    var machineMedia = machineMediaList.FirstOrDefault(x => x.IsSame(localMedia));
                    if (machineMedia == null)
                    {
                        continue; // 機側に削除されている同期原紙
                    }
                    else
                    {
                        // 同期かつ機側に存在する原紙は状態を比較し、機側の状態で上書き
                        if (this._comparer.Compare(machineMedia, localMedia).IsDifferent)
                        {
                            // 差分あり
                            log.Info(string.Format("there is diff [UserRegisName={0}, CustomPaperId={1}]",
                                localMedia?.PrintControl?.UserRegisName,
                                localMedia.CustomPaperId));
                            this.ReflectMediaChanges(machineMedia, localMedia);
                            updateLocalList.Add(localMedia);
                        }
                    }
                }
            }

            return updateLocalList;
        }

        /// <summary>
        /// Returns the local objects themselves, not copies, for sending to the machine. The same
        /// objects can later receive a paper-size change or property defaults.
        /// </summary>
        private List<CustomMedia> GetDiffMediaFromLocalMedia(IEnumerable<CustomMedia> localMediaList, IEnumerable<CustomMedia> machineMediaList)
        {
            List<CustomMedia> updateMachineList = new List<CustomMedia>();
            foreach (var localMedia in localMediaList)
            {
                if (localMedia.SynchState)
                {
                    var macihineMedia = machineMediaList.FirstOrDefault(x => x.IsSame(localMedia));
                    if (macihineMedia == null)
                    {
                        continue; // ローカルに存在している原紙のうち、機側では削除されているものは除く
                    }
                    else
                    {
                        if (this._comparer.Compare(macihineMedia, localMedia).IsDifferent)
                        {
                            updateMachineList.Add(localMedia);
                        }
                    }
                }
            }

            return updateMachineList.ToList();
        }

        /// <summary>
        /// Runs the checks in a fixed order: status, model match, serial confirmation, tray-change
        /// detection and machine-setting save, printing state, then the media fetch. Failures
        /// before the save report no tray change. Failures after it carry the computed flag.
        /// </summary>
        private GetMachineMeidaResult ConnectToMachineAndGetMedia(MachineSetting machine)
        {
            IMachineService myMachine = new MachineServiceFactory().Create(machine);
            var result = myMachine.GetMachineInfo();
            if (result.StatusCode != Constants.ErrorCodeDef.Success)
            {
                log.Warn(string.Format("Failed to get machine info. [{0}]", result.StatusCode));
                LogicUtils.ShowConnectError(SiteCode.SyncMediaCatalogs, result.StatusCode);
                return GetMachineMeidaResult.CreateErrorResult(false);
            }

            var info = result.Information;

            // 型式確認
            if (!machine.IsSameTypeAndModel(info.MachineType, info.MachineModel))
            {
                this.DialogService.ShowErrorDialog(SiteCode.SyncMediaCatalogs, "MSG_0056_DifferentModel");
                return GetMachineMeidaResult.CreateErrorResult(false);
            }

            // SN差分チェック
            if (machine.SerialNumber != info.DeviceDescription?.SerialNumber)
            {
                if (!DialogService.ShowYesNoDialog("MSG_0057_DifferentMachine"))
                {
                    return GetMachineMeidaResult.CreateErrorResult(false);
                }
            }

            //【機械マスタに反映する】
            var hasChanageTraySetting = LogicUtils.HasChangedMachineTraySetting(info, machine); // 登録前と登録後でトレイ仕様が変更されたか -> 変わったら未登録に戻す
            info.ExportToMachineSetting(machine);
            this.MachineRepository.Update(machine);

            // 印刷中は同期できない
            if (info.IsPrinting)
            {
                this.DialogService.ShowErrorDialog(SiteCode.SyncMediaCatalogs, "MSG_175_FailedToUpdateToMachine_Printing");
                return GetMachineMeidaResult.CreateErrorResult(hasChanageTraySetting);
            }

            var mediaListResult = myMachine.GetMediaList();
            if (mediaListResult.StatusCode != Constants.ErrorCodeDef.Success)
            {
                log.Warn(string.Format("Failed to get media from machine. [{0}]", mediaListResult.StatusCode));
                LogicUtils.ShowConnectError(SiteCode.SyncMediaCatalogs, mediaListResult.StatusCode);
                return GetMachineMeidaResult.CreateErrorResult(hasChanageTraySetting);
            }

            return new GetMachineMeidaResult()
            {
                Status = true,
                MeidaList = mediaListResult.MediaList.ToList(),
                HasChanageMachineTraySetting = hasChanageTraySetting
            };
        }

        /// <summary>
        /// The error result holds an empty list rather than null, so a failed fetch can still be
        /// enumerated.
        /// </summary>
        private class GetMachineMeidaResult
        {
            public bool Status { get; set; }
            public IList<CustomMedia> MeidaList { get; set; }
            public bool HasChanageMachineTraySetting { get; set; }

            public static GetMachineMeidaResult CreateErrorResult(bool hasChangeMachineTraySetting)
            {
                return new GetMachineMeidaResult()
                {
                    Status = false,
                    MeidaList = new List<CustomMedia>(),
                    HasChanageMachineTraySetting = hasChangeMachineTraySetting,
                };
            }
        }

        /// <summary>
        /// A snapshot of the local medium is taken first. All values are then copied from the
        /// machine medium, and identity plus local-only fields are restored from the snapshot. The
        /// result has machine content with local identity.
        /// </summary>
        private void ReflectMediaChanges(CustomMedia fromMedia, CustomMedia toMedia)
        {
            var clone = (CustomMedia)toMedia.Clone();
            toMedia.Copy(fromMedia, false);
            toMedia.Guid = clone.Guid;
            toMedia.Id = clone.Id;
            toMedia.SynchState = clone.SynchState;
            toMedia.MachineGuid = clone.MachineGuid;
            toMedia.State = clone.State;
            toMedia.DeviceSerialNumber = clone.DeviceSerialNumber;
            toMedia.Vendor = clone.Vendor;
            toMedia.MqpComment = clone.MqpComment;
            toMedia.MqpFileVersion = clone.MqpFileVersion;
            toMedia.MQPDataVersion = clone.MQPDataVersion;
            toMedia.PrintControl.PaperSeriaNumber = clone.PrintControl.PaperSeriaNumber;
            toMedia.PrintControl.MediaName = clone.PrintControl.MediaName;
            toMedia.PrintControl.SettingStateInfo = clone.PrintControl.SettingStateInfo;
            toMedia.UserSpecific1 = clone.UserSpecific1;
            toMedia.UserSpecific2 = clone.UserSpecific2;

            //-----------
            // 黒ルーレット補正値
            //-----------
            if (toMedia is KurofuneMedia && fromMedia is KurofuneMedia)
            {
                var equaled = fromMedia as KurofuneMedia;
                var target = toMedia as KurofuneMedia;
                // Applies when the machine's registration values agree. Simplex, duplex-front and
                // tumble-front must match for X and for Y, and duplex-back must match tumble-back
                // for X and for Y. Example: all front X values equal 2 and all front Y values
                // equal -1, so the front-side values become 2 and -1.
                if (equaled.MediaPrintRegistrationSimplexX == equaled.MediaPrintRegistrationDuplexFrontX
                    && equaled.MediaPrintRegistrationDuplexFrontX == equaled.MediaPrintRegistrationTumbleFrontX
                    && equaled.MediaPrintRegistrationSimplexY == equaled.MediaPrintRegistrationDuplexFrontY
                    && equaled.MediaPrintRegistrationDuplexFrontY == equaled.MediaPrintRegistrationTumbleFrontY
                    && equaled.MediaPrintRegistrationDuplexBackX == equaled.MediaPrintRegistrationTumbleBackX
                    && equaled.MediaPrintRegistrationDuplexBackY == equaled.MediaPrintRegistrationTumbleBackY)
                {
                    // Szが未設定の場合は、Xの値を流用する
                    target.FrontSideAcrossFeedDirection = equaled.MediaPrintRegistrationSimplexX;
                    target.FrontSideFeedDirection = equaled.MediaPrintRegistrationSimplexY;
                    target.BackSideAcrossFeedDirection = equaled.MediaPrintRegistrationDuplexBackX;
                    target.BackSideFeedDirection = equaled.MediaPrintRegistrationTumbleBackY;
                }
                else
                {
                    // The registration values disagree, so the four side values from the local
                    // snapshot are kept instead of being derived.
                    var existing = clone as KurofuneMedia;
                    target.FrontSideAcrossFeedDirection = existing.FrontSideAcrossFeedDirection;
                    target.FrontSideFeedDirection = existing.FrontSideFeedDirection;
                    target.BackSideAcrossFeedDirection = existing.BackSideAcrossFeedDirection;
                    target.BackSideFeedDirection = existing.BackSideFeedDirection;
                }
            }
        }

        /// <summary>
        /// Can only be built through Failure or Success, and both always set non-null lists.
        /// Success copies the given sequences into new lists.
        /// </summary>
        private class UpdateMachineMediaResult
        {
            public bool Status { get; private set; }
            private List<CustomMedia> _sizeChangedMediaList;
            public IEnumerable<CustomMedia> SizeChangedMediaList
            {
                get
                {
                    return _sizeChangedMediaList;
                }
            }
            private List<PropertyInitializedMediaInfo> _propList;
            public IEnumerable<PropertyInitializedMediaInfo> InitializedProperties
            {
                get
                {
                    // A read-only wrapper, so callers cannot change the collected property list
                    // through this property.
                    return _propList.AsReadOnly();
                }
            }

            public bool HasInitializedProperties
            {
                get
                {
                    // True only if at least one entry reports initialized properties. The list can
                    // also hold entries that report none.
                    return _propList.Any(x => x.HasInitializedProperties);
                }
            }

            private UpdateMachineMediaResult()
            {
            }

            public static UpdateMachineMediaResult Failure()
            {
                return new UpdateMachineMediaResult()
                {
                    Status = false,
                    _propList = new List<PropertyInitializedMediaInfo>(),
                    _sizeChangedMediaList = new List<CustomMedia>()
                };
            }
            public static UpdateMachineMediaResult Success(IEnumerable<PropertyInitializedMediaInfo> initializedList, IEnumerable<CustomMedia> paperSizeChangedMediaList)
            {
                return new UpdateMachineMediaResult()
                {
                    Status = true,
                    _propList = initializedList == null ? new List<PropertyInitializedMediaInfo>() : new List<PropertyInitializedMediaInfo>(initializedList),
                    _sizeChangedMediaList = paperSizeChangedMediaList == null ? new List<CustomMedia>() : new List<CustomMedia>(paperSizeChangedMediaList)
                };
            }
        }
    }
}
