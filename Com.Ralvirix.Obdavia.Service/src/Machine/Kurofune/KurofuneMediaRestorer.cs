/*
 * Rolls a device back after a custom media has been tried out. At construction it records the tray
 * assignments of a media list and one original media. Restore then unassigns the tried media's
 * trays, reapplies the recorded assignments, and either deletes the tried media, overwrites it
 * with the original, or re-adds the original and deletes the tried one. All requests in one
 * Restore call share a single GUID sender id, and every step stops the sequence on the first
 * non-NONE status and returns that status. Tray assignments whose media name equals the original's
 * PaperNameId are reapplied only at the very end, after the original media has been written back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Com.Ralvirix.Obdavia.Machine;
using Com.Ralvirix.Obdavia.Model.Enums;
using Com.Ralvirix.Obdavia.Model.Kurofune.Constants;
using Com.Ralvirix.Obdavia.Model.Media;
using Com.Ralvirix.Obdavia.Model.Setting;
using Com.Ralvirix.Obdavia.Service.Net.Device;
using Com.Ralvirix.Obdavia.Service.Net.Device.Kurofune;
using Com.Ralvirix.Obdavia.Service.Net.Device.Kurofune.Request;
using Com.Ralvirix.Obdavia.Service.Net.Device.Kurofune.Response;
using Com.Ralvirix.Obdavia.Utility;
using Com.Ralvirix.Obdavia.Utility.Constants;
using TrayAssign = Com.Ralvirix.Obdavia.Model.Setting.TrayAssign;

namespace Com.Ralvirix.Obdavia.Service.Machine.Kurofune
{
    public class KurofuneMediaRestorer : IRegistrationRestorer
    {
        /// <summary>
        /// Original media to write back. When it is null, Restore's only media change is deleting
        /// the tried media.
        /// </summary>
        private KurofuneMedia _restoreMedia;
        private KurofuneService _krService;
        /// <summary>
        /// Tray-to-media pairs filled only by the constructor. Both tray restore steps read this
        /// list and neither changes it.
        /// </summary>
        private List<TrayAssign> _trayAssignList = new List<TrayAssign>();

        private static log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Makes no device calls. It only creates the service for the machine's DFE host name and
        /// records the tray snapshot.
        /// </summary>
        public KurofuneMediaRestorer(MachineSetting machine, IEnumerable<CustomMedia> mediaList, KurofuneMedia firstMedia)
        {
            setKurofuneService(machine);
            setRestoreData(mediaList, firstMedia);
        }

        /// <summary>
        /// Returns NONE only when every step succeeded. A null media, or one with an empty
        /// PaperNameId, gets ERR_UNKNOWN before any request is sent.
        /// </summary>
        public RestoredMediaResult Restore(CustomMedia media)
        {
            RestoredMediaResult result = new RestoredMediaResult();
            if (media == null || string.IsNullOrEmpty(media.PaperNameId))
            {
                log.Error("PaperNameId is wrong.");
                result.StatusCode = ErrorCodeDef.ERR_UNKNOWN;
                return result;
            }

            // One sender id ties together every request of this restore.
            string senderId = Guid.NewGuid().ToString();
            result = unAssignCustomPaperToTrays(senderId, media);
            if (result.StatusCode != ErrorCodeDef.NONE)
            {
                return result;
            }

            // Reapplies the snapshot before the media itself is touched, leaving out the trays
            // assigned to the original media.
            result = restoreAssignTrays(senderId);
            if (result.StatusCode != ErrorCodeDef.NONE)
            {
                return result;
            }

            // Without an original media, deleting the tried media by PaperNameId is the only media
            // change.
            if (_restoreMedia == null)
            {
                result = deleteApplyMedia(media.PaperNameId, senderId);
                if (result.StatusCode != ErrorCodeDef.NONE)
                {
                    return result;
                }
            }
            else if (_restoreMedia.PrintControl.UserRegisName.CompareTo(media.PrintControl.UserRegisName) == 0)
            {
                // The UserRegisName matches the original's, since CompareTo gives 0. The entry is
                // therefore overwritten in place by a complete update instead of being deleted.
                result = updateApplyMedia(media, senderId);
                if (result.StatusCode != ErrorCodeDef.NONE)
                {
                    return result;
                }
            }
            else
            {
                // The names differ, so the original is written back by an incremental update
                // before the tried media is deleted. If that write fails, the delete is not
                // attempted.
                result = restoreApplyMedia(senderId);
                if (result.StatusCode != ErrorCodeDef.NONE)
                {
                    return result;
                }

                result = deleteApplyMedia(media.PaperNameId, senderId);
                if (result.StatusCode != ErrorCodeDef.NONE)
                {
                    return result;
                }
            }

            // Runs last and only when there is an original media. It assigns the trays that
            // restoreAssignTrays skipped.
            if (_restoreMedia != null)
            {
                result = restoreAssignTraysToEditMedia(senderId, media);
            }
            
            return result;
        }

        /// <summary>
        /// Only reapplies the snapshot tray assignments under its own sender id. It does not
        /// unassign trays or change any media.
        /// </summary>
        public RestoredMediaResult RestoreTrayAssign()
        {
            RestoredMediaResult result = new RestoredMediaResult();
            string senderId = Guid.NewGuid().ToString();
            return restoreAssignTrays(senderId);
        }

        private void setKurofuneService(MachineSetting machine)
        {
            KurofuneConnectInfo connectInfo = new KurofuneConnectInfo(machine.DfeConnectionSettings.HostName);
            this._krService = DeviceConnectorFactory.CreateKurofuneService(connectInfo);
        }

        private void setRestoreData(IEnumerable<CustomMedia> mediaList, KurofuneMedia firstMedia)
        {
            _restoreMedia = firstMedia;
            setRestoreAssignTrays(mediaList);
        }

        /// <summary>
        /// Builds a media list request under a fresh GUID sender id and asks the device for its
        /// medias of the given type and model.
        /// </summary>
        private MediaListResponseParams getDeviceMedias(MachineType type, MachineModel model)
        {
            MediaListRequestParams requestParams = new MediaListRequestParams(_krService.GetConnector(), Guid.NewGuid().ToString());
            return _krService.GetMedias(requestParams, type, model);
        }

        /// <summary>
        /// Adds one entry per tray from GetTrayList for each media, named by that media's
        /// UserRegisName. A media with two trays gives two entries.
        /// </summary>
        private void setRestoreAssignTrays(IEnumerable<CustomMedia> mediaList)
        {
            foreach (CustomMedia media in mediaList)
            {
                foreach (string tray in media.GetTrayList())
                {
                    TrayAssign trayAssign = new TrayAssign();
                    trayAssign.MediaName = media.PrintControl.UserRegisName;
                    trayAssign.TrayNumber = tray;
                    _trayAssignList.Add(trayAssign);
                }
            }
        }

        /// <summary>
        /// Each character of TrayList is one tray number, so "13" unassigns trays "1" and "3". One
        /// request object is reused, with only TrayNumber changing. A null TrayList returns NONE
        /// without sending anything. At the first failing tray, every error message id is logged
        /// and the loop stops with that status.
        /// </summary>
        private RestoredMediaResult unAssignCustomPaperToTrays(string senderId, CustomMedia media)
        {
            RestoredMediaResult result = new RestoredMediaResult();
            result.StatusCode = ErrorCodeDef.NONE;

            TrayUnAssignRequestParams requestParams = new TrayUnAssignRequestParams(_krService.GetConnector(), senderId);
            if (media.TrayList == null)
            {
                return result;
            }

            foreach (char tray in media.TrayList)
            {
                requestParams.TrayNumber = tray.ToString();

                log.Info("UnAssign used tray out-off tested media catalog");
                TrayUnAssignResponseParams response = _krService.UnAssignTrayInfo(requestParams);
                result.StatusCode = response.ErrorCode;
                if (response.ErrorCode != ErrorCodeDef.NONE)
                {
                    foreach (ErrorMessage error in response.Errors)
                    {
                        log.Error("Unassing tray which assigned when print error: " + error.MessageId);
                    }
                    return result;
                }
            }

            return result;
        }

        /// <summary>
        /// Deletes exactly one media, identified by paperNameId, and returns the device's status
        /// code.
        /// </summary>
        private RestoredMediaResult deleteApplyMedia(string paperNameId, string senderId)
        {
            RestoredMediaResult result = new RestoredMediaResult();
            result.StatusCode = ErrorCodeDef.NONE;
            log.Info("Delete Committed new media catalog out-off machine");
            MediaDeleteRequestParams requestParams = new MediaDeleteRequestParams(_krService.GetConnector(), senderId);
            requestParams.MediaList = new List<string>() { paperNameId };
            MediaModifyResponseParams response = _krService.DeleteMedias(requestParams);
            result.StatusCode = response.ErrorCode;
            return result;
        }

        /// <summary>
        /// Writes _restoreMedia back using the Incremental update method.
        /// </summary>
        private RestoredMediaResult restoreApplyMedia(string senderId)
        {
            RestoredMediaResult result = new RestoredMediaResult();
            result.StatusCode = ErrorCodeDef.NONE;

            MediaModifyRequestParams requestParams = new MediaModifyRequestParams(_krService.GetConnector(), senderId);
            requestParams.MediaList = new List<KurofuneMedia>() { _restoreMedia };
            requestParams.UpdateMethod = KurofuneUpdateMethodName.GetKurofuneUpdateMethodName(KurofuneUpdateMethod.Incremental);
            MediaModifyResponseParams response = _krService.MofifyMedias(requestParams);
            result.StatusCode = response.ErrorCode;
            return result;
        }

        /// <summary>
        /// Writes _restoreMedia over the existing entry using the Complete update method.
        /// </summary>
        private RestoredMediaResult updateApplyMedia(CustomMedia media, string senderId)
        {
            RestoredMediaResult result = new RestoredMediaResult();
            result.StatusCode = ErrorCodeDef.NONE;

            MediaModifyRequestParams requestParams = new MediaModifyRequestParams(_krService.GetConnector(), senderId);
            requestParams.MediaList = new List<KurofuneMedia>() { _restoreMedia };
            requestParams.UpdateMethod = KurofuneUpdateMethodName.GetKurofuneUpdateMethodName(KurofuneUpdateMethod.Complete);

            //edit media has same engine select
            KurofuneCommon common = new KurofuneCommon();
            // media as KurofuneMedia yields null when media is another CustomMedia type. The
            // comparison result is sent as EngineDataIsNotChanged.
            requestParams.EngineDataIsNotChanged = common.IsSameEngineProperties(_restoreMedia, media as KurofuneMedia);

            MediaModifyResponseParams response = _krService.MofifyMedias(requestParams);

            result.StatusCode = response.ErrorCode;
            return result;
        }

        /// <summary>
        /// Skips entries with a null or empty MediaName, and entries whose MediaName equals
        /// _restoreMedia.PaperNameId, which restoreAssignTraysToEditMedia handles later. Stops at
        /// the first failing assignment, so entries after it are not sent.
        /// </summary>
        private RestoredMediaResult restoreAssignTrays(string senderId)
        {
            RestoredMediaResult result = new RestoredMediaResult();
            result.StatusCode = ErrorCodeDef.NONE;

            log.Info("Rollback to raw media of tray");
            TrayAssignRequestParams requestParams = new TrayAssignRequestParams(_krService.GetConnector(), senderId);

            //Restore only media name isn't empty.
            foreach (var trayInfo in _trayAssignList.Where(x => !string.IsNullOrEmpty(x.MediaName)).ToList())
            {
                if (_restoreMedia != null && trayInfo.MediaName == _restoreMedia.PaperNameId)
                {
                    continue;
                }
                // The same request object is reused, with only the catalog name and tray number
                // changing per entry.
                requestParams.PaperCatalog = trayInfo.MediaName;
                requestParams.TrayNumber = trayInfo.TrayNumber;
                TrayAssignResponseParams response = _krService.AssignTrayInfo(requestParams);
                result.StatusCode = response.ErrorCode;
                if (response.ErrorCode != ErrorCodeDef.NONE)
                {
                    return result;
                }
            }

            return result;
        }

        /// <summary>
        /// Uses the opposite of restoreAssignTrays' filter: only entries whose MediaName equals
        /// _restoreMedia.PaperNameId. Restore calls it only after checking that _restoreMedia is
        /// not null.
        /// </summary>
        private RestoredMediaResult restoreAssignTraysToEditMedia(string senderId, CustomMedia media)
        {
            RestoredMediaResult result = new RestoredMediaResult();
            result.StatusCode = ErrorCodeDef.NONE;

            log.Info("Rollback to raw media of tray");
            TrayAssignRequestParams requestParams = new TrayAssignRequestParams(_krService.GetConnector(), senderId);

            foreach (var trayInfo in _trayAssignList.Where(x => x.MediaName == _restoreMedia.PaperNameId).ToList())
            {
                requestParams.PaperCatalog = trayInfo.MediaName;
                requestParams.TrayNumber = trayInfo.TrayNumber;
                TrayAssignResponseParams response = _krService.AssignTrayInfo(requestParams);
                result.StatusCode = response.ErrorCode;
                if (response.ErrorCode != ErrorCodeDef.NONE)
                {
                    return result;
                }
            }

            return result;
        }
    }
}
