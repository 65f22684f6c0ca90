/*
 * Takes a snapshot of a custom paper on a printer through the Gw API so that later changes can be
 * rolled back. The constructor connects with the machine's host and credentials. If the paper
 * exists, it reads "custom_" plus the given id together with its advanced items. It also records
 * each input tray whose paper type contains that prefix. Restore unassigns the paper from its
 * current trays, then either deletes it (no snapshot was found) or writes the snapshot back, and
 * finally reapplies the recorded tray assignments. Each step turns a GwApiException into a status
 * code, and the sequence stops at the first code that is not SUCCESS.
 */
using Com.Ralvirix.Obdavia.GwApi.ApiProviders.AdvancedInfo;
using Com.Ralvirix.Obdavia.GwApi.ApiProviders.SettingsInfo;
using Com.Ralvirix.Obdavia.GwApi.ApiProviders.trays;
using Com.Ralvirix.Obdavia.GwApi.JsonTypes.Enums;
using Com.Ralvirix.Obdavia.Model.Media;
using Com.Ralvirix.Obdavia.Model.Setting;
using System;
using System.Collections.Generic;
using System.Linq;
using Com.Ralvirix.Obdavia.Machine;
using Com.Ralvirix.Obdavia.Utility;
using Constants = Com.Ralvirix.Obdavia.Utility.Constants;

namespace Com.Ralvirix.Obdavia.Gw
{
    public class GwMediaRestorer : IRegistrationRestorer
    {
        /// <summary>
        /// Added to ids when calling the API and removed when recording trays: id "12" is requested
        /// as "custom_12".
        /// </summary>
        private const string PrefixCustomPaperId = "custom_";

        private GwApi.IApiProvidersManager _apiProviders;
        /// <summary>
        /// Snapshot taken at construction; null when no id was given or the API reported the paper
        /// as not found.
        /// </summary>
        private CustomPaperPayload _restoreMediaData;
        /// <summary>
        /// Advanced items of the snapshot, already mapped to the modify payload so that
        /// RestoreApplyMedia can send them back; set only when a snapshot exists.
        /// </summary>
        private AdvancedInfoRequestPayload<ModifyAdvancedItemsPayload> _restoreMediaItems;
        /// <summary>
        /// Pairs of tray name and unprefixed paper id, filled once at construction.
        /// </summary>
        private List<TrayAssignData> _trayAssignList = new List<TrayAssignData>();

        /// <summary>
        /// Stays true unless a snapshot was found; true makes Restore delete the paper instead of
        /// rolling it back.
        /// </summary>
        private bool _isNewMedia = true;

        /// <summary>
        /// All reads happen here, so the printer state captured is the state at the moment the
        /// object is created.
        /// </summary>
        public GwMediaRestorer(MachineSetting machine, string mediaId)
        {
            SetApiProvider(machine);
            SetRestoreData(machine, mediaId);
        }
        

        public RestoredMediaResult Restore(CustomMedia media)
        {
            var result = new RestoredMediaResult { StatusCode = Constants.ErrorCodeDef.SUCCESS };

            // Require
            if (media == null || string.IsNullOrEmpty(media.CustomPaperId))
            {
                log.Error("CustomPaperId is wrong.");
                result.StatusCode = Constants.ErrorCodeDef.UNKNOWN;
                return result;
            }

            // Unasign Media
            result = UnAssignCustomPaperToTrays(media.CustomPaperId);
            if (result.StatusCode != Constants.ErrorCodeDef.SUCCESS)
                return result;

            // Call delete / Update
            if (_isNewMedia)
                result = DeleteApplyMedia(media.CustomPaperId);
            else
                result = RestoreApplyMedia();

            if (result.StatusCode != Constants.ErrorCodeDef.SUCCESS)
                return result;

            // Assign Tray
            result = RestoreAssignTrays();

            return result;
        }

        /// <summary>
        /// Reapplies only the tray assignments recorded at construction and leaves the paper itself
        /// as it is.
        /// </summary>
        public RestoredMediaResult RestoreTrayAssign()
        {
            var result = new RestoredMediaResult { StatusCode = Constants.ErrorCodeDef.SUCCESS };
            return RestoreAssignTrays();
        }

        private void SetApiProvider(MachineSetting machine)
        {
            var connectionInfo = new GwApi.ConnectionInfo(
                machine.PrinterConnectionSettings.HostName,
                machine.PrinterConnectionSettings.UserName,
                machine.PrinterConnectionSettings.Password);
            _apiProviders = new GwApi.ApiProvidersManager(connectionInfo);
        }

        private void SetRestoreData(MachineSetting machine, string mediaId)
        {
            _restoreMediaData = null;

            if (mediaId != null)
            {
                SetRestoreMediaData(mediaId);

                if (_restoreMediaData != null)
                {
                    SetRestoreMediaItems(machine);
                    _isNewMedia = false;
                }
            }

            // Runs whether or not a snapshot exists, so both the delete path and the rollback path
            // reapply tray assignments.
            SetRestoreAssignTrays(machine);
        }

        private void SetRestoreMediaData(string mediaId)
        {

            try
            {
                // Only the not-found exception is caught here; any other API exception propagates
                // out of the constructor.
                _restoreMediaData = _apiProviders.SettingsInfoApi.GetCustomPaper(PrefixCustomPaperId + mediaId);
            }
            catch (GwApi.GwNotFoundException)
            {
                _restoreMediaData = null;
            }
        }

        private void SetRestoreMediaItems(MachineSetting machine)
        {
            var mapper = new GwMediaMapper();
            var gwAdvancedItems = _apiProviders.AdvancedInfoApi.GetAdvancedInfo(_restoreMediaData.CustomPaperId, machine.AdvancedInfoMax);
            _restoreMediaItems = mapper.GetAdvancedItemsPayloadToAdvancedInfoEngineItems(_restoreMediaData.CustomPaperId, gwAdvancedItems);
        }

        private void SetRestoreAssignTrays(MachineSetting machine)
        {
            var gwRestoredTrayItems = _apiProviders.TraysApi.GetTrays().InputTrays;
            var trays = gwRestoredTrayItems.Where(x => x.PaperTypeDetail != null);
            foreach (var tray in trays)
            {
                var customPaperId = tray.PaperTypeDetail.Type;
                // Contains matches the prefix anywhere in the type, and Replace removes every
                // occurrence, so "custom_12" is recorded as "12".
                if (!String.IsNullOrEmpty(customPaperId) && customPaperId.Contains(PrefixCustomPaperId))
                {
                    var data = new TrayAssignData
                    {
                        Tray = tray.Name,
                        CustomPaperID = customPaperId.Replace(PrefixCustomPaperId, String.Empty)
                    };
                    _trayAssignList.Add(data);
                }
            }
        }

        private RestoredMediaResult UnAssignCustomPaperToTrays(string customPaperId)
        {
            var result = new RestoredMediaResult { StatusCode = Constants.ErrorCodeDef.SUCCESS };

            try
            {
                // A fresh read, so the trays freed are the ones currently holding the paper, not
                // the ones in the snapshot.
                List<MediaTray> trays = _apiProviders.SettingsInfoApi.GetCustomPaper(PrefixCustomPaperId + customPaperId).Tray;
                if (trays != null)
                {
                    foreach (MediaTray var in trays)
                    {
                        _apiProviders.SettingsInfoApi.UnAssignCustomPaperToTray(var, false);
                    }
                }

                return result;
            }
            catch (GwApi.GwApiException e)
            {
                log.Warn("", e);
                result.StatusCode = GwExceptionHandler.ToErrorCode(e);
                return result;
            }
        }

        private RestoredMediaResult DeleteApplyMedia(string customPaperId)
        {
            var result = new RestoredMediaResult {StatusCode = Constants.ErrorCodeDef.SUCCESS};

            log.Info("delete custom paper");
            try
            {
                _apiProviders.SettingsInfoApi.DeleteCustomPaper(PrefixCustomPaperId + customPaperId, false);
                return result;
            }
            catch (GwApi.GwApiException e)
            {
                log.Warn("", e);
                result.StatusCode = GwExceptionHandler.ToErrorCode(e);
                return result;
            }
        }

        private RestoredMediaResult RestoreApplyMedia()
        {
            var result = new RestoredMediaResult {StatusCode = Constants.ErrorCodeDef.SUCCESS};

            // The tray list is copied before Tray is cleared on the payload; the update is sent
            // without trays, and the copied trays are assigned one by one afterwards.
            List<MediaTray> trays = _restoreMediaData.Tray == null
                ? null
                : new List<MediaTray>(_restoreMediaData.Tray);
            _restoreMediaData.Tray = null;
            log.Info("rollback custom paper");
            try
            {
                // The snapshot is changed in place, and its Tray stays null, so a second call
                // would find no trays to reassign.
                toModifiedCustomPaperPayload(_restoreMediaData);
                _apiProviders.SettingsInfoApi.UpdateCustomPaper(_restoreMediaData, true);
                _apiProviders.AdvancedInfoApi.ModifyAdvancedInfo(_restoreMediaItems);

                if (trays != null && trays.Count > 0)
                {
                    foreach (MediaTray var in trays)
                    {
                        _apiProviders.SettingsInfoApi.AssignCustomPaperToTray(_restoreMediaData.CustomPaperId, var, false);
                    }
                }

                return result;
            }
            catch (GwApi.GwApiException e)
            {
                log.Warn("", e);
                result.StatusCode = GwExceptionHandler.ToErrorCode(e);
                return result;
            }
        }

        private RestoredMediaResult RestoreAssignTrays()
        {
            var result = new RestoredMediaResult { StatusCode = Constants.ErrorCodeDef.SUCCESS };
            try
            {
                foreach (var assignList in _trayAssignList)
                {
                    // The lookup is keyed by tray name, and the ?. makes a null result count as
                    // different; the tray is assigned only when the reported id is not the
                    // prefixed id.
                    if (_apiProviders.SettingsInfoApi.GetCustomPaper(assignList.Tray)?.CustomPaperId != PrefixCustomPaperId + assignList.CustomPaperID)
                    {
                        _apiProviders.SettingsInfoApi.AssignCustomPaperToTray(PrefixCustomPaperId + assignList.CustomPaperID, assignList.Tray, false);
                    }
                }

                return result;
            }
            catch (GwApi.GwApiException e)
            {
                log.Warn("", e);
                result.StatusCode = GwExceptionHandler.ToErrorCode(e);
                return result;
            }
        }

        private void toModifiedCustomPaperPayload(CustomPaperPayload catalog)
        {
            //GET時に必要なく、PUT時に不可になるパラメータを削除
            if (catalog.Icon == null || catalog.Icon == Icon.CustomPaper)
            {
                // Product and maker names are dropped when the icon is missing or is the
                // custom-paper icon.
                catalog.ProductName = null;
                catalog.MakerName = null;
            }
            if (catalog.SizeName != SizeName.CustomSize && catalog.SizeName != SizeName.CustomLandscape)
            {
                // Free main and sub dimensions are kept only for custom and custom landscape
                // sizes.
                catalog.FreeMain = null;
                catalog.FreeSub = null;
            }
        }

        private static log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
    }
}
