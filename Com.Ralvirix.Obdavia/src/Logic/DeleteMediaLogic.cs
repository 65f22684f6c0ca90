/*
 * Deletes a batch of media entries, sorting them into master media (anything that is not a
 * CustomMedia), custom media with SynchState false, and custom media with SynchState true. The
 * first two groups are removed only through LocalFileService. Synced items are grouped by the
 * machine whose GUID they carry, deleted on that machine one by one after connection, model,
 * serial and printing checks, and then removed locally. Each stage returns at its first failure.
 * The result lists every item deleted so far. The dialog service and repository are created lazily
 * but can be replaced through the setters.
 */
using Com.Ralvirix.Obdavia.Machine;
using Com.Ralvirix.Obdavia.Model.Machine;
using Com.Ralvirix.Obdavia.Model.Media;
using Com.Ralvirix.Obdavia.Model.Setting;
using Com.Ralvirix.Obdavia.Service;
using Com.Ralvirix.Obdavia.Service.Local;
using Com.Ralvirix.Obdavia.Service.Machine;
using Com.Ralvirix.Obdavia.Service.Repositories.Machines;
using log4net;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Com.Ralvirix.Obdavia.Logic
{
    public class DeleteMediaLogic
    {
        /// <summary>
        ///     log
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(typeof(DeleteMediaLogic));

        /// <summary>
        ///     DialogService
        /// </summary>
        private static IDialogService _dialogService;

        /// <summary>
        ///     MachineRepository
        /// </summary>
        private IMachineRepository _machineRepository;

        /// <summary>
        ///     Gets or sets the data access object for <see cref="Com.Ralvirix.Obdavia.Service.IDialogService" />.
        /// </summary>
        public IDialogService DialogService
        {
            // The backing field is static, so a DialogService set or created through any instance
            // is the one every instance uses.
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
                // Assigning null makes the next read create a fresh default DialogService.
                _dialogService = value;
            }
        }

        /// <summary>
        ///     Gets or sets the data access object for <see cref="Com.Ralvirix.Obdavia.Model.Machine.IMachineRepository" />.
        /// </summary>
        public IMachineRepository MachineRepository
        {
            get
            {
                if (_machineRepository == null)
                {
                    // Unlike the dialog service, this field belongs to the instance, so each
                    // instance fetches or receives its own repository reference.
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
        ///    Delete Media List
        /// </summary>
        /// <param name="mediaList">Delete media list</param>
        /// <returns>Delete Result</returns>
        public DeleteMediaResult Delete(IEnumerable<Media> mediaList)
        {
            // A null or empty input counts as success with an empty deleted list, and nothing is
            // logged or shown.
            if (mediaList == null || mediaList.Count() == 0)
            {
                return new DeleteMediaResult(true, new List<Media>());
            }
            log.Info(string.Format("Delete medias. Count = {0}", mediaList.Count()));
            List<Media> masterList = new List<Media>();
            List<CustomMedia> customSyncList = new List<CustomMedia>();
            List<CustomMedia> customNotSyncList = new List<CustomMedia>();
            foreach (var media in mediaList)
            {
                // Any item that is not a CustomMedia is treated as master media. A custom item
                // with SynchState true also exists on a machine and so takes the device path.
                var customMedia = media as CustomMedia;
                if (customMedia == null)
                {
                    masterList.Add(media);
                }
                else if (customMedia.SynchState)
                {
                    customSyncList.Add(customMedia);
                }
                else
                {
                    customNotSyncList.Add(customMedia);
                }
            }

            // The stages run in a fixed order: master, then local-only custom, then synced custom.
            // If the master delete throws, no custom media are touched and the returned list is
            // empty.
            var resultList = new List<Media>();
            if (masterList.Count > 0)
            {
                var ret = DeleteMasterMeidaFromLocal(masterList);
                resultList.AddRange(ret.DeleteSucessMediaList);
                // On failure DeleteMasterMeidaFromLocal reports no deleted items, so resultList
                // gains nothing from this stage.
                if (!ret.AllSuccess)
                {
                    DialogService.ShowErrorDialog(SiteCode.DeleteMediaCatalog, "MSG_0067_MediaCatalogDeleteFailed");
                    return new DeleteMediaResult(false, resultList);
                }
            }

            if (customNotSyncList.Count > 0)
            {
                // Local custom deletion keeps going across machines after one fails, so the groups
                // that did succeed are still added even when AllSuccess is false.
                var ret = DeleteCustomMediaFromLocal(customNotSyncList);
                resultList.AddRange(ret.DeleteSucessMediaList);
                if (!ret.AllSuccess)
                {
                    DialogService.ShowErrorDialog(SiteCode.DeleteMediaCatalog, "MSG_0067_MediaCatalogDeleteFailed");
                    return new DeleteMediaResult(false, resultList);
                }
            }

            // With nothing synced there is no machine work, so the items collected so far are
            // returned as a full success.
            if (customSyncList.Count == 0)
            {
                return new DeleteMediaResult(true, resultList);
            }

            // The sync stage shows its own dialogs, so here only its success flag and list are
            // carried into the overall result.
            var deleteSyncResult = DeleteSyncCustomMediaFromMachineAndLocal(customSyncList);
            resultList.AddRange(deleteSyncResult.DeleteSucessMediaList);
            return new DeleteMediaResult(deleteSyncResult.AllSuccess, resultList);
        }

        /// <summary>
        ///     Delete the custome media(using for the machine)
        /// </summary>
        /// <param name="customSyncList">custom meida list</param>
        /// <returns>delete result</returns>
        private DeleteMediaResult DeleteSyncCustomMediaFromMachineAndLocal(List<CustomMedia> customSyncList)
        {
            // For each machine the device delete runs first, and only the items the device
            // accepted are then removed from local files.
            List<Media> resultList = new List<Media>();
            var customMediaDic = DivideMediaIntoMachineGroup(customSyncList);
            foreach (var machine in customMediaDic.Keys)
            {
                // A failed device run can still return items deleted before the failure. These are
                // removed locally before stopping, so local data keeps matching the device.
                SyncDeleteResult deleteResult = DeleteCustomMediaFromMachine(machine, customMediaDic[machine]);
                if (deleteResult.SuccessMediaList.Count > 0)
                {
                    try
                    {
                        LocalFileService.GetInstance().DeleteCustomMedia(deleteResult.SuccessMediaList, machine);
                        resultList.AddRange(deleteResult.SuccessMediaList);
                    }
                    catch (Exception e)
                    {
                        log.Error("Failed to delte custom media", e);
                        DialogService.ShowErrorDialog(SiteCode.DeleteMediaCatalog, "MSG_0067_MediaCatalogDeleteFailed");
                        return new DeleteMediaResult(false, resultList);
                    }
                }
                // The first machine that fails ends the loop, and any machine groups not yet
                // reached are left untouched.
                if (!deleteResult.Status)
                {
                    return new DeleteMediaResult(false, resultList);
                }
            }
            return new DeleteMediaResult(true, resultList);
        }

        /// <summary>
        ///     sync custom delete result
        /// </summary>
        private class SyncDeleteResult
        {
            public SyncDeleteResult(bool status, List<CustomMedia> successMediaList)
            {
                Status = status;
                // A null list is replaced by an empty one, so callers can read
                // SuccessMediaList.Count without a null check.
                SuccessMediaList = successMediaList == null ? new List<CustomMedia>() : successMediaList;
            }
            /// <summary>
            ///     execute sucess or faild
            /// </summary>
            public bool Status { get; private set; }
            /// <summary>
            ///     success delete media list
            /// </summary>
            public List<CustomMedia> SuccessMediaList { get; private set; }
        }

        /// <summary>
        ///     delete custom media
        /// </summary>
        /// <param name="mediaList">custom media list</param>
        /// <returns>sync delete result</returns>
        private SyncDeleteResult DeleteCustomMediaFromMachine(MachineSetting machine, List<CustomMedia> mediaList)
        {
            // An empty list succeeds without opening a connection to the machine.
            if (mediaList.Count == 0)
            {
                return new SyncDeleteResult(true, mediaList);
            }
            // A new service is created for each call, and the machine info query doubles as the
            // connection test. Any status other than ErrorCodeDef.Any is reported as a connection
            // error.
            IMachineService machineService = new MachineServiceFactory().Create(machine);
            MachineInfoResult ret = machineService.GetMachineInfo();
            if (ret.StatusCode != Utility.Constants.ErrorCodeDef.Any)
            {
                LogicUtils.ShowConnectError(SiteCode.DeleteMediaCatalog, ret.StatusCode);
                return new SyncDeleteResult(false, null);
            }
            var imformation = ret.Information;
            // A type or model mismatch is a hard stop, while a serial-number mismatch only asks
            // the user and continues on yes.
            if (!machine.IsSameTypeAndModel(imformation.MachineType, imformation.MachineModel))
            {
                DialogService.ShowErrorDialog(SiteCode.DeleteMediaCatalog, "MSG_0056_DifferentModel");
                return new SyncDeleteResult(false, null);
            }
            // A missing DeviceDescription yields a null serial, which triggers the prompt unless
            // the stored serial is also null.
            if (machine.SerialNumber != imformation.DeviceDescription?.SerialNumber)
            {
                if (!DialogService.ShowYesNoDialog("MSG_0057_DifferentMachine"))
                {
                    return new SyncDeleteResult(false, null);
                }
            }

            // Device info is written into the setting and saved before the printing check, so the
            // setting is refreshed even when deletion is then refused. A failed save is only
            // logged.
            imformation.ExportToMachineSetting(machine);
            try
            {
                MachineRepository.Update(machine);
            }
            catch (Exception e)
            {
                log.Error("Failed to update machine setting.", e);
            }

            if (imformation.IsPrinting)
            {
                DialogService.ShowErrorDialog(SiteCode.DeleteMediaCatalog, "MSG_175_FailedToUpdateToMachine_Printing");
                return new SyncDeleteResult(false, null);
            }

            // This sorts the list in place by descending Id. For example, Ids 3, 7, 5 become 7, 5,
            // 3. The list is the one held in the caller's grouping dictionary, so that dictionary
            // sees the new order.
            mediaList.Sort((x, y) =>
            {
                if (x.Id > y.Id)
                {
                    return -1;
                }
                else if (x.Id == y.Id)
                {
                    return 0;
                }
                return 1;
            });

            // call api to delete media
            var resultList = new List<CustomMedia>();
            foreach (var media in mediaList)
            {
                // Each item goes to the machine in its own call. An ApplicationBusy status is
                // counted as success, so that item is added and later deleted locally.
                var deleteResult = machineService.DeleteMedia(new List<CustomMedia> { media });
                if (deleteResult.StatusCode != Utility.Constants.ErrorCodeDef.Any && deleteResult.StatusCode != Utility.Constants.ErrorCodeDef.ApplicationBusy)
                {
                    log.Warn(string.Format("failed to delete media on machine [{0}] ({1})", deleteResult.StatusCode, media.PrintControl?.UserRegisName));
                    LogicUtils.ShowDeleteError(SiteCode.DeleteMediaCatalog, deleteResult.StatusCode);
                    // Only items before the failing one are returned, so the caller deletes
                    // exactly those locally.
                    return new SyncDeleteResult(false, resultList);
                }
                resultList.Add(media);
            }
            return new SyncDeleteResult(true, resultList);
        }

        /// <summary>
        ///     delete the master media from local
        /// </summary>
        /// <param name="masterList">the master paper list</param>
        /// <returns>the master media result</returns>
        private DeleteMediaResult DeleteMasterMeidaFromLocal(List<Media> masterList)
        {
            try
            {
                // The whole list is deleted in one call. Any exception marks the batch failed with
                // an empty success list, whatever the call may already have removed.
                LocalFileService.GetInstance().DeleteMasterMedia(masterList);
                return new DeleteMediaResult(true, masterList);
            }
            catch (Exception e)
            {
                log.Error("failed to delete master paper information", e);
                return new DeleteMediaResult(false, new List<Media>());
            }
        }

        /// <summary>
        ///     delete the custom media from local
        /// </summary>
        /// <param name="customList">the custom media list</param>
        /// <returns>sucess or failed </returns>
        private DeleteMediaResult DeleteCustomMediaFromLocal(List<CustomMedia> customList)
        {
            // Items whose machine GUID is not in the repository are left out of the groups and
            // only logged. They are never deleted or reported, yet isSuccess stays true.
            Dictionary<MachineSetting, List<CustomMedia>> divideByMachine = DivideMediaIntoMachineGroup(customList);
            bool isSuccess = true;
            List<Media> resultList = new List<Media>();
            //search by machine
            foreach (var machine in divideByMachine.Keys)
            {
                try
                {
                    LocalFileService.GetInstance().DeleteCustomMedia(divideByMachine[machine], machine);
                    resultList.AddRange(divideByMachine[machine]);
                }
                catch (Exception e)
                {
                    log.Error("Failed to delete custom media", e);
                    isSuccess = false;
                }
            }
            return new DeleteMediaResult(isSuccess, resultList);
        }

        /// <summary>
        ///     divide custom media into machine
        /// </summary>
        /// <param name="deleteMediaList">the delete custom media list</param>
        /// <returns>divide result</returns>
        private Dictionary<MachineSetting, List<CustomMedia>> DivideMediaIntoMachineGroup(List<CustomMedia> deleteMediaList)
        {
            // All machines are reloaded from the repository on every call and indexed by Guid for
            // the per-item lookup.
            Dictionary<string, MachineSetting> machines = ConvertMachineListToDictionary(MachineRepository.GetAll());

            Dictionary<MachineSetting, List<CustomMedia>> customMediaDic = new Dictionary<MachineSetting, List<CustomMedia>>();

            foreach (var media in deleteMediaList)
            {
                if (machines.ContainsKey(media.MachineGuid))
                {
                    var machine = machines[media.MachineGuid];
                    // The setting is used as a dictionary key. Every item with the same GUID gets
                    // the same instance from the lookup, so those items end up in one group.
                    if (!customMediaDic.ContainsKey(machine))
                    {
                        customMediaDic[machine] = new List<CustomMedia>();
                    }
                    customMediaDic[machine].Add(media);
                }
                else
                {
                    // The item is dropped here, so callers see fewer items in the groups than they
                    // passed in.
                    log.Warn(string.Format("Lost custom media, machine not found [mediaGuid={0}, machineGuid={1}", media.Guid, media.MachineGuid));
                }
            }
            return customMediaDic;
        }

        /// <summary>
        ///     Convert machine list to dictionary
        /// </summary>
        /// <param name="machines">custom media list</param>
        /// <returns>machine dictionary</returns>
        private Dictionary<string, MachineSetting> ConvertMachineListToDictionary(IEnumerable<MachineSetting> machines)
        {
            Dictionary<string, MachineSetting> dict = new Dictionary<string, MachineSetting>();
            foreach (var value in machines)
            {
                // Assigning through the indexer means a duplicate Guid overwrites the earlier
                // entry instead of throwing, so the last setting with that Guid wins.
                dict[value.Guid] = value;
            }
            return dict;
        }
    }
}
