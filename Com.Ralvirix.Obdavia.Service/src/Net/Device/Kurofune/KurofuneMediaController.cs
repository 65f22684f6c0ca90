/*
 * Runs media add, list, edit and delete jobs for a Kurofune device, each on its own background
 * thread, through the KurofuneService given at construction. Each public entry point checks its
 * inputs, builds a request whose SenderId is a new GUID, starts a thread with an AsynParam
 * carrying that request and the caller's callback, and returns the thread's managed id, or -1 if
 * it could not start. The workers handle one media or guid at a time. They send per-item requests,
 * assign or release trays through TrayAssign, and report results through the callback, usually
 * once per item. A user cancel makes a worker return without a further callback. Device list reads
 * use the constructor's machine type and model, except in the edit path, which uses each media's
 * own Machine and MachineModel.
 */
using Com.Ralvirix.Obdavia.Model.Engine;
using Com.Ralvirix.Obdavia.Model.Enums;
using Com.Ralvirix.Obdavia.Model.Kurofune.Constants;
using Com.Ralvirix.Obdavia.Model.Media;
using Com.Ralvirix.Obdavia.Service.Net.Device.Kurofune.Request;
using Com.Ralvirix.Obdavia.Service.Net.Device.Kurofune.Response;
using Com.Ralvirix.Obdavia.Utility;
using Com.Ralvirix.Obdavia.Utility.Constants;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using ApplicationException = Com.Ralvirix.Obdavia.Utility.ApplicationException;

namespace Com.Ralvirix.Obdavia.Service.Net.Device.Kurofune
{
    /// <summary>
    /// Uses the service both as the base-class argument and as kfService. All device traffic in the
    /// workers goes through kfService and its GetConnector().
    /// </summary>
    public class KurofuneMediaController : MediaController
    {
        #region Member Fields

        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(typeof(KurofuneMediaController));

        /// <summary>
        /// Every request and response in this class is built from this service's connector, and
        /// Cancel forwards thread ids to it.
        /// </summary>
        KurofuneService kfService;
        /// <summary>
        /// Used, with _machineModel, only by the device list reads in EditPaperSize and
        /// OnGetMedias. OnUpdateMedias reads with each media's own machine values instead.
        /// </summary>
        private MachineType _machineType;
        private MachineModel _machineModel;
        /// <summary>
        /// Used only in OnUpdateMedias, to compare engine properties between the device's media and
        /// the edited one.
        /// </summary>
        private KurofuneCommon _common;

        #endregion

        #region Constructor
        public KurofuneMediaController(KurofuneService service, MachineType machineType, MachineModel model) : base(service)
        {
            this._machineType = machineType;
            this._machineModel = model;
            this.kfService = service;

            _common = new KurofuneCommon();

        }
        #endregion

        #region Public Methods

        /// <summary>
        /// 行情纸张添加指令执行者
        /// </summary>
        /// <param name="mediaList">传入添加的纸张对象列表</param>
        /// <param name="readEndCallback">传入任务结束的回调方法</param>
        /// <returns>任务线程ID</returns>
        public override int add(List<CustomMedia> mediaList, ResponseReceiveCompleted readEndCallback)
        {
            using (dev.LogMethod(log, "add"))
            {
                // A null or empty list, or a missing callback, is rejected before any thread
                // starts, so the callback is never called for it.
                if (mediaList == null || mediaList.Count == 0 || readEndCallback == null)
                {
                    log.Error("Input param incorrect");
                    return -1;
                }

                try
                {
                    //生成请求对象
                    MediaModifyRequestParams request = new MediaModifyRequestParams(this.kfService.GetConnector(), Guid.NewGuid().ToString());
                    request.MediaList = new List<KurofuneMedia>();
                    // Each item that is a KurofuneMedia is cloned, and SubmitChangedEngineItems is
                    // called on the clone, which is what goes into the request. Items of any other
                    // type are logged by UserRegisName and dropped without an error to the caller.
                    foreach (var item in mediaList)
                    {
                        if (item is KurofuneMedia)
                        {
                            var media = item.Clone() as KurofuneMedia;
                            media.SubmitChangedEngineItems();
                            request.MediaList.Add(media);
                        }
                        else
                        {
                            log.Error(string.Format("Media {0} is not instance of KurofuneMedia", item.PrintControl.UserRegisName));
                        }
                    }

                    // If every item was dropped, nothing is sent and -1 is returned, the same as
                    // bad input.
                    if (request.MediaList.Count == 0)
                    {
                        log.Error("Not has instance of KurofuneMedia");
                        return -1;
                    }

                    // AsynParam is the only thing passed to the worker thread. It carries the
                    // request whose SenderId all per-media requests reuse, plus the callback the
                    // worker reports through.
                    AsynParam asynParam = new AsynParam(request, null, readEndCallback, null);
                    ParameterizedThreadStart ts = new ParameterizedThreadStart(OnAddMedias);
                    Thread thread = new Thread(ts);
                    thread.Start(asynParam);
                    // This id is what callers pass back to Cancel as its threadId argument.
                    return thread.ManagedThreadId;
                }
                catch (Exception ex)
                {
                    log.Error(ex);
                    return -1;
                }
            }
        }

        private void OnAddMedias(object param)
        {
            using (dev.LogMethod(log, "OnAddMedias"))
            {
                var asynParam = (AsynParam)param;
                var request = (MediaModifyRequestParams)asynParam.RequestParam;

                try
                {
                    var response = new MediaModifyResponseParams(this.kfService.GetConnector());

                    foreach (var newMedia in request.MediaList)
                    {
                        // The media's tray list is split. The first tray goes with the create
                        // request as TrayNumber, and the rest are assigned afterwards through
                        // TrayAssign. Example: trays ["1","3","4"] send TrayNumber "1", then
                        // assign ["3","4"].
                        var assiginTrays = newMedia.GetTrayList().ToList();

                        // Each media is created by its own request with the Complete update
                        // method, under the batch's SenderId.
                        var addRequest = new MediaModifyRequestParams(this.kfService.GetConnector(), request.SenderId);
                        addRequest.UpdateMethod = KurofuneUpdateMethodName.GetKurofuneUpdateMethodName(KurofuneUpdateMethod.Complete);
                        addRequest.MediaList = new List<KurofuneMedia>();
                        addRequest.MediaList.Add(newMedia);
                        if (assiginTrays.Count > 0)
                        {
                            addRequest.TrayNumber = assiginTrays[0];
                            assiginTrays.RemoveAt(0);
                        }

                        // 添加媒介
                        log.Info("Add new media to machine");

                        var responseOne = this.kfService.MofifyMedias(addRequest);
                        // Stamping the guid lets the callback tie this result to the media it came
                        // from.
                        responseOne.MediaGuid = newMedia.Guid;
                        // Errors are handled in order. A cancel stops quietly, an
                        // unsupported-character name is rethrown with its own id, and a
                        // not-assigned-to-tray error gets one reassignment attempt. Anything else
                        // is thrown. A throw ends the loop, so later media in the list are never
                        // sent.
                        if (responseOne.ErrorCode != ErrorCodeDef.NO_ERROR)
                        {
                            if (ResponseErrorChecker.IsCancelError(responseOne))
                            {
                                log.Info("User cancel");
                                return;
                            }

                            if (ResponseErrorChecker.IsNameContainsUnsupportedCharError(responseOne))
                            {
                                responseOne.Errors = new List<ErrorMessage> { new ErrorMessage { MessageId = DeviceErrorConstants.ERROR_NAME_CONTAINS_UNSUPPORTED_CHAR } };
                                throw new ApplicationException(responseOne.ErrorCode, responseOne.Errors);
                            }

                            // RetryTrayAssign returns an error list for the given tray. A null
                            // list means the retry worked, and the media goes on to its remaining
                            // trays and the size check as if the create had succeeded.
                            if (ResponseErrorChecker.IsMediaNotAssignedToTrayError(responseOne))
                            {
                                // 如果是当前media已经被分配到别的托盘,需要重新分配
                                responseOne.Errors = this.kfService.RetryTrayAssign(newMedia.PrintControl.UserRegisName, addRequest.TrayNumber, request.SenderId);
                                if (responseOne.Errors != null)
                                {
                                    // This checks responseOne after its Errors were replaced by
                                    // the retry's result, so a cancel during the retry is what it
                                    // detects.
                                    if (ResponseErrorChecker.IsCancelError(responseOne))
                                    {
                                        log.Info("User cancel");
                                        return;
                                    }

                                    responseOne.Errors = new List<ErrorMessage> { new ErrorMessage { MessageId = DeviceErrorConstants.ERROR_MEDIA_NOT_ASSIGNED_TO_TRAY } };
                                    throw new ApplicationException(responseOne.ErrorCode, responseOne.Errors);
                                }
                            }
                            else
                            {
                                // A count-over error is replaced by a single
                                // ERROR_DEVICE_MEDIA_COUNT_OVER id. Any other error keeps the
                                // device's own error list in the exception.
                                if (ResponseErrorChecker.IsCountOverError(responseOne))
                                {
                                    responseOne.Errors = new List<ErrorMessage> { new ErrorMessage { MessageId = DeviceErrorConstants.ERROR_DEVICE_MEDIA_COUNT_OVER } };
                                }
                                throw new ApplicationException(responseOne.ErrorCode, responseOne.Errors);
                            }
                        }

                        // Runs only when the media listed more than one tray, because the first
                        // tray already went with the create request.
                        if (assiginTrays.Count > 0)
                        {
                            // 休息2秒
                            System.Threading.Thread.Sleep(2000);
                            // 分配媒介
                            log.Info("Assign tray to created media");
                            var trayAssign = new TrayAssign(this.kfService, request.SenderId);
                            // A cancel here stops the worker. Media already reported keep their
                            // results, and the rest of the list is not sent.
                            if (trayAssign.Assign(newMedia.PrintControl.UserRegisName, assiginTrays) == TrayAssignResult.Cancel)
                            {
                                log.Info("Uer cancel");
                                return;
                            }
                        }

                        // Tells the caller whether the device stored this media's size as
                        // Custom_SizeNotSpecified. This costs a full media list read for the four
                        // sizes EditPaperSize checks.
                        responseOne.NeedUpdateToCustomSize = EditPaperSize(newMedia.PrintControl.UserRegisName, (PaperSize)newMedia.PrintControl.PaperSizeCode, request.SenderId);

                        // One callback per media that got through creation and tray assignment, so
                        // a list of three gives up to three success callbacks.
                        asynParam.Callback(responseOne);
                    }
                }
                catch (ApplicationException appException)
                {
                    // This error response has no MediaGuid set, so the caller cannot tell from it
                    // which media failed.
                    var response = new MediaModifyResponseParams(this.kfService.GetConnector());
                    response.Errors = appException.Errors;

                    List<string> errorIds = new List<string>();
                    foreach (var item in appException.Errors)
                    {
                        errorIds.Add(item.MessageId);
                    }
                    // Logs only the message ids, comma-joined, for example "idA,idB".
                    log.Error("Add paper setting failed. Message ID: " + string.Join(",", errorIds.ToArray()));

                    asynParam.Callback(response);
                }
                catch (Exception ex)
                {
                    // Any other exception, including a failed cast of the thread argument's
                    // contents, is reported as a single ERROR_UNKNOWN id.
                    log.Error(ex);
                    var response = new MediaModifyResponseParams(this.kfService.GetConnector());
                    response.Errors = new List<ErrorMessage> { new ErrorMessage { MessageId = ServerErrorConstants.ERROR_UNKNOWN } };
                    asynParam.Callback(response);
                }
            }
        }

        /// <summary>
        /// The result is true only when the requested size is one of the four listed sizes and the
        /// device now reports that media's size as Custom_SizeNotSpecified. A failed list read, a missing entry
        /// or any other size gives false.
        /// </summary>
        private bool EditPaperSize(string paperCatalogName, PaperSize obdaviaSize, string senderId)
        {
            // Returns false before any device read when the requested size is already
            // Custom_SizeNotSpecified.
            if (obdaviaSize == PaperSize.Custom_SizeNotSpecified)
            {
                return false;
            }

            // Any size outside these four returns false without contacting the device.
            if (!new List<PaperSize>() { PaperSize.Size20x30, PaperSize.UserDefineSize, PaperSize.LetterwLE, PaperSize.Indeterminate }.Any(x => x == obdaviaSize))
            {
                return false;
            }

            // A fresh list read under the caller's sender id and the controller's machine type and
            // model. IsInfo is left at its default here.
            var mediaListRequest = new MediaListRequestParams(this.kfService.GetConnector(), senderId);
            var response = this.kfService.GetMedias(mediaListRequest, this._machineType, this._machineModel);
            if (response.ErrorCode != ErrorCodeDef.NO_ERROR)
            {
                log.Warn("Get medias failed");
                return false;
            }

            // Matches the media by UserRegisName and takes the first match. Example: a request for
            // Size20x30 whose device entry now reports Custom_SizeNotSpecified gives true.
            var newMediaData = response.MediaList.Find(x => x.PrintControl.UserRegisName == paperCatalogName);
            if (newMediaData != null && newMediaData.PrintControl.PaperSizeCode == (uint)PaperSize.Custom_SizeNotSpecified)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        public override void Cancel(int threadId)
        {
            // threadId is the value returned by add, getList, remove or set. The service does the
            // actual cancelling.
            this.kfService.Cancel(threadId);
        }

        /// <summary>
        /// 获取MediaID对应的媒介列表
        /// </summary>
        /// <param name="mediaIdList">传入媒介ID对象列表</param>
        /// <param name="readEndCallback">传入任务结束的回调方法</param>
        /// <returns>任务线程ID</returns>
        public override int getList(List<string> mediaIdList, ResponseReceiveCompleted readEndCallback)
        {
            using (dev.LogMethod(log, "getList"))
            {
                // Only the callback is checked. The worker builds its request from a new GUID and
                // ignores mediaIdList.
                if (readEndCallback == null)
                {
                    log.Error("Input param incorrect");
                    return -1;
                }

                try
                {
                    //生成请求对象
                    var request = new MediaListRequestParams(this.kfService.GetConnector(), Guid.NewGuid().ToString());

                    // The list request goes to OnGetMedias on a new thread, and its managed id is
                    // returned as the job handle.
                    var asynParam = new AsynParam(request, null, readEndCallback, null);
                    ParameterizedThreadStart ts = new ParameterizedThreadStart(OnGetMedias);
                    Thread thread = new Thread(ts);
                    thread.Start(asynParam);
                    return thread.ManagedThreadId;
                }
                catch (Exception ex)
                {
                    log.Error(ex);
                    return -1;
                }
            }
        }

        private void OnGetMedias(object param)
        {
            using (dev.LogMethod(log, "OnGetMedias"))
            {
                var asynParam = (AsynParam)param;

                var response = new MediaListResponseParams(this.kfService.GetConnector());

                // OnGetMedias is the only read that sets IsInfo. The reads in EditPaperSize and
                // OnUpdateMedias leave it at its default.
                var request = (MediaListRequestParams)asynParam.RequestParam;
                request.IsInfo = true;
                response = this.kfService.GetMedias(request, this._machineType, this._machineModel);

                // Success here is judged by the Errors list, not by ErrorCode. A non-empty list
                // with the connection-canceled id returns without any callback. Any other errors
                // are logged and passed back through the callback.
                if (response.Errors != null && response.Errors.Count > 0)
                {
                    var cancelError = response.Errors.Find(x => x.MessageId == ServerErrorConstants.ERROR_CONNECTION_CANCELED);
                    if (cancelError == null)
                    {
                        List<string> errorIds = new List<string>();
                        foreach (var item in response.Errors)
                        {
                            errorIds.Add(item.MessageId);
                        }
                        log.Error("Get paper setting failed. Message ID: " + string.Join(",", errorIds.ToArray()));

                        asynParam.Callback(response);
                        return;
                    }
                    else
                    {
                        log.Info("User cancel");
                        return;
                    }
                }

                // With no errors, the full device list response reaches the caller in one
                // callback.
                asynParam.Callback(response);
            }
        }
        /// <summary>
        /// 删除操作命令的执行者
        /// </summary>
        /// <param name="mediaIdList">传入媒介guid数组</param>
        /// <param name="readEndCallback">传入任务结束的回调方法</param>
        /// <returns>任务线程ID</returns>
        public override int remove(List<string> mediaIdList, ResponseReceiveCompleted readEndCallback)
        {
            using (dev.LogMethod(log, "remove"))
            {
                // A null list or callback is rejected. An empty list still starts a thread, but
                // the loop sends nothing and the callback is never called.
                if (mediaIdList == null || readEndCallback == null)
                {
                    log.Error("Input param incorrect");
                    return -1;
                }

                try
                {
                    var request = new MediaDeleteRequestParams(this.kfService.GetConnector(), Guid.NewGuid().ToString());
                    request.MediaList = mediaIdList;

                    var asynParam = new AsynParam(request, null, readEndCallback, null);
                    ParameterizedThreadStart ts = new ParameterizedThreadStart(OnRemoveMedias);
                    Thread thread = new Thread(ts);
                    thread.Start(asynParam);
                    return thread.ManagedThreadId;
                }
                catch (Exception ex)
                {
                    log.Error(ex);
                    return -1;
                }
            }
        }

        private void OnRemoveMedias(object obj)
        {
            using (dev.LogMethod(log, "OnRemoveMedias"))
            {
                AsynParam param = (AsynParam)obj;
                MediaDeleteRequestParams request = param.RequestParam as MediaDeleteRequestParams;

                MediaModifyResponseParams response = null;
                // Each guid is deleted by its own request under the shared SenderId, and MediaGuid
                // is stamped so each callback names its media.
                foreach (var guid in request.MediaList)
                {
                    var singleMediaRequest = new MediaDeleteRequestParams(this.kfService.GetConnector(), request.SenderId);
                    singleMediaRequest.MediaList = new List<string>();
                    singleMediaRequest.MediaList.Add(guid);

                    response = this.kfService.DeleteMedias(singleMediaRequest);
                    response.MediaGuid = guid;

                    // A cancel among the errors stops the loop without a callback. Other errors go
                    // through the comment-text mapping below before being reported.
                    if (response.Errors != null && response.Errors.Count > 0)
                    {
                        var cancelError = response.Errors.Find(x => x.MessageId == ServerErrorConstants.ERROR_CONNECTION_CANCELED);
                        if (cancelError == null)
                        {
                            foreach (var item in response.Errors)
                            {
                                log.Error("ErrorId: " + item.MessageId);
                            }

                            // Only invalid-resource-parameter errors that carry a comment are
                            // remapped, matched ignoring case. "Media is currently loaded in a
                            // tray" becomes ERROR_DELETE_TRAY_ASSINGED_MEDIA. Both "not found"
                            // texts clear Errors, so an already-missing media counts as deleted
                            // and the loop goes on. Any other text keeps the device errors.
                            if (response.Errors.Any(x => x.MessageId == KurofuneErrorConstants.error_invalid_resource_parameters)
                                && !string.IsNullOrEmpty(response.CommentDescription))
                            {
                                if (response.CommentDescription.IndexOf("Remove paper: media is currently loaded in a tray", StringComparison.OrdinalIgnoreCase) >= 0)
                                {
                                    response.Errors = new List<ErrorMessage> { new ErrorMessage { MessageId = DeviceErrorConstants.ERROR_DELETE_TRAY_ASSINGED_MEDIA } };
                                }
                                else if (response.CommentDescription.IndexOf("Remove paper: media was not found", StringComparison.OrdinalIgnoreCase) >= 0)
                                {
                                    response.Errors = null;
                                }
                                else if (response.CommentDescription.IndexOf("Remove resource: resource not found.", StringComparison.OrdinalIgnoreCase) >= 0)
                                {
                                    response.Errors = null;
                                }
                            }

                            // A delete that still has errors is reported and stops the loop. Later
                            // guids in the list are never sent.
                            param.Callback(response);
                            if (response.Errors != null)
                            {
                                return;
                            }
                        }
                        else
                        {
                            log.Error("User cancel");
                            return;
                        }
                    }
                    else
                    {
                        // A clean delete is reported, and the loop moves on to the next guid.
                        param.Callback(response);
                    }
                }
            }
        }
        /// <summary>
        /// 行情纸张编辑指令执行者
        /// </summary>
        /// <param name="mediaList">传入纸张对象列表</param>
        /// <param name="readEndCallback">传入任务结束回调方法</param>
        /// <returns>返回线程ID</returns>
        public override int set(List<CustomMedia> mediaList, ResponseReceiveCompleted readEndCallback)
        {
            using (dev.LogMethod(log, "set"))
            {
                // The same input rules as add: a null or empty list, or no callback, returns -1
                // without a thread.
                if (mediaList == null || mediaList.Count == 0 || readEndCallback == null)
                {
                    log.Error("Input param incorrect");
                    return -1;
                }

                try
                {
                    //生成请求对象
                    MediaModifyRequestParams request = new MediaModifyRequestParams(this.kfService.GetConnector(), Guid.NewGuid().ToString());
                    // The worker builds its own per-media requests and does not send this one.
                    // Only its MediaList and SenderId are read there.
                    request.UpdateMethod = KurofuneUpdateMethodName.GetKurofuneUpdateMethodName(KurofuneUpdateMethod.Incremental);
                    request.MediaList = new List<KurofuneMedia>();
                    foreach (var item in mediaList)
                    {
                        // Each item is cloned first. SubmitChangedEngineItems runs on the clone
                        // only if it is a KurofuneMedia, and other types are logged and dropped.
                        var tmp = (CustomMedia)item.Clone();
                        if (tmp is KurofuneMedia)
                        {
                            KurofuneMedia kfMedia = tmp as KurofuneMedia;
                            kfMedia.SubmitChangedEngineItems();
                            request.MediaList.Add(kfMedia);
                        }
                        else
                        {
                            log.Error("Is not instance of KurofuneMedia");
                        }
                    }

                    // If no KurofuneMedia remained, nothing is sent and -1 is returned.
                    if (request.MediaList.Count == 0)
                    {
                        log.Error("Incorrected input parameter");
                        return -1;
                    }

                    AsynParam asynParam = new AsynParam(request, null, readEndCallback, null);
                    ParameterizedThreadStart ts = new ParameterizedThreadStart(OnUpdateMedias);
                    Thread thread = new Thread(ts);
                    thread.Start(asynParam);
                    return thread.ManagedThreadId;
                }
                catch (Exception ex)
                {
                    log.Error(ex);
                    return -1;
                }
            }
        }

        private void OnUpdateMedias(object param)
        {
            using (dev.LogMethod(log, "OnUpdateMedias"))
            {
                AsynParam asynParam = (AsynParam)param;
                MediaModifyRequestParams request = (MediaModifyRequestParams)asynParam.RequestParam;

                try
                {
                    foreach (KurofuneMedia node in request.MediaList)
                    {
                        //获取已经下发的媒介
                        var requestGet = new MediaListRequestParams(this.kfService.GetConnector(), request.SenderId);

                        // The device's current list is read again for every media, using that
                        // media's own Machine and MachineModel, so each edit compares against
                        // fresh device state.
                        MediaListResponseParams deviceMediaLst = this.kfService.GetMedias(requestGet, node.Machine, node.MachineModel);
                        // A cancel returns quietly. Any other failure throws with node.Guid, and
                        // the catch below turns that into the callback's MediaGuid by reading the
                        // exception's Message.
                        if (deviceMediaLst.ErrorCode != ErrorCodeDef.NO_ERROR)
                        {
                            var cancelError = deviceMediaLst.Errors.Find(x => x.MessageId == ServerErrorConstants.ERROR_CONNECTION_CANCELED);
                            if (cancelError == null)
                            {
                                throw new ApplicationException(deviceMediaLst.ErrorCode, deviceMediaLst.Errors, node.Guid);
                            }
                            else
                            {
                                log.Info("User cancel");
                                return;
                            }
                        }

                        KurofuneMedia deviceNode = null;
                        var needUnassignMediaFromTrays = false;

                        //查找当前设备上对应的媒介
                        deviceNode = deviceMediaLst.MediaList == null ? null : deviceMediaLst.MediaList.Find(x => x.PrintControl.UserRegisName == node.PrintControl.UserRegisName);

                        if (deviceNode == null)
                        {
                            var errors = new List<ErrorMessage> { new ErrorMessage { MessageId = DeviceErrorConstants.ERROR_MEDIA_NOT_EXIST } };
                            throw new ApplicationException(ErrorCodeDef.OtherError, errors, node.Guid);
                        }

                        List<string> deviceTrays = deviceNode.GetTrayList().ToList();  // 设备上分配的Tray
                        // Trays are released first only when the device media is on a tray and its
                        // paper settings differ from the edit according to ComparePaperSettings.
                        needUnassignMediaFromTrays = deviceNode.IsAssignedToTray && !deviceNode.PrintControl.ComparePaperSettings(node.PrintControl);

                        log.Info(string.Format("needUnassignMediaFromTrays = {0}", needUnassignMediaFromTrays));

                        if (needUnassignMediaFromTrays)
                        {
                            log.Info(string.Format("release media from trays before updating media [{0}]", string.Join(",", deviceTrays)));

                            // Tray需要反分配( Tray上分配的媒介状态发生了变更 ）
                            var trayAssignment = new TrayAssign(this.kfService, request.SenderId);
                            if (trayAssignment.Unassign(deviceTrays) == TrayAssignResult.Cancel)
                            {
                                log.Info("User cancel");
                                return; // user cancel，no need process further
                            }
                            // Clearing deviceTrays makes the diffs below treat every target tray
                            // as new. Example: device ["1","2"], target ["2","3"] gives assign
                            // ["2","3"] and release nothing. Without the early release, it would
                            // assign ["3"] and release ["1"].
                            deviceTrays.Clear();
                        }

                        // The flag is true when IsSameEngineProperties returns true, which is
                        // logged as unchanged. In that case the modify request is marked
                        // EngineDataIsNotChanged.
                        var needUpdateEngineData = this._common.IsSameEngineProperties(deviceNode, node);

                        string msg = needUpdateEngineData ? "Engine data is not changed" : "Engine data is changed";
                        log.Info(msg);

                        List<string> targetTrays = node.GetTrayList().ToList();  // 工具期望分配的Tray
                        // Trays the edit wants that the device media does not already have, kept
                        // in target order.
                        List<string> trayIdxsToAssign = targetTrays.FindAll(x => !deviceTrays.Any(y => y == x)); // 需要新分配的Tray索引列表

                        // These tool-side fields are copied onto the device copy before the Equals
                        // test, so a difference in them alone never causes a modify request. Only
                        // the remaining fields decide whether one is sent.
                        deviceNode.PrintControl.MediaName = node.PrintControl.MediaName;
                        deviceNode.Vendor = node.Vendor;
                        deviceNode.TrayList = node.TrayList;
                        deviceNode.UserSpecific1 = node.UserSpecific1;
                        deviceNode.UserSpecific2 = node.UserSpecific2;
                        deviceNode.SynchState = node.SynchState;

                        //提交编辑指令
                        if (!node.Equals(deviceNode))
                        {
                            //生成请求对象
                            var requestInherit = new MediaModifyRequestParams(this.kfService.GetConnector(), request.SenderId);
                            requestInherit.UpdateMethod = KurofuneUpdateMethodName.GetKurofuneUpdateMethodName(KurofuneUpdateMethod.Incremental);

                            // This is only set when the engine properties compared as the same.
                            if (needUpdateEngineData)
                            {
                                requestInherit.EngineDataIsNotChanged = true;
                            }

                            requestInherit.MediaList = new List<KurofuneMedia> { node };

                            // As in add, the first new tray goes with the modify request. If no
                            // request is sent, all new trays are left to the TrayAssign step
                            // below.
                            if (trayIdxsToAssign.Count > 0)
                            {
                                requestInherit.TrayNumber = trayIdxsToAssign[0];
                                trayIdxsToAssign.RemoveAt(0);
                            }

                            log.Info("Send updated media info to machine");
                            var tmp = this.kfService.MofifyMedias(requestInherit);
                            if (tmp.ErrorCode != ErrorCodeDef.NO_ERROR)
                            {
                                // A not-assigned-to-tray error gets one RetryTrayAssign. A null
                                // result lets processing go on. A failed retry throws without a
                                // guid, so that callback's MediaGuid comes only from the
                                // exception's Message.
                                if (ResponseErrorChecker.IsMediaNotAssignedToTrayError(tmp))
                                {
                                    // 如果是当前media已经被分配到别的托盘,需要重新分配
                                    tmp.Errors = this.kfService.RetryTrayAssign(node.PrintControl.UserRegisName, requestInherit.TrayNumber, request.SenderId);
                                    if (tmp.Errors != null)
                                    {
                                        if (ResponseErrorChecker.IsCancelError(tmp))
                                        {
                                            log.Info("User cancel");
                                            return;
                                        }
                                        tmp.Errors = new List<ErrorMessage> { new ErrorMessage { MessageId = DeviceErrorConstants.ERROR_MEDIA_NOT_ASSIGNED_TO_TRAY } };
                                        throw new ApplicationException(tmp.ErrorCode, tmp.Errors);
                                    }
                                }
                                else
                                {
                                    // Any other modify error stops quietly on a cancel, or else
                                    // throws tagged with this media's guid.
                                    if (ResponseErrorChecker.IsCancelError(tmp))
                                    {
                                        log.Info("User cancel");
                                        return;
                                    }
                                    throw new ApplicationException(tmp.ErrorCode, tmp.Errors, node.Guid);
                                }
                            }
                        }

                        // Assigns the new trays not already sent with the modify request. A cancel
                        // ends the worker without reporting this media.
                        if (trayIdxsToAssign.Count > 0)
                        {
                            log.Info(string.Format("Assign tray to committed media [{0}]", string.Join(", ", trayIdxsToAssign)));

                            var trayAssignment = new TrayAssign(this.kfService, request.SenderId);
                            if (trayAssignment.Assign(node.PrintControl.UserRegisName, trayIdxsToAssign) == TrayAssignResult.Cancel)
                            {
                                log.Info("User cancel");
                                return; // user cancel，no need process further
                            }
                        }

                        // Trays the device media still holds that the edit no longer lists. This
                        // is empty after a full early release, because deviceTrays was cleared.
                        // Example: device ["1","2"], target ["2"] gives ["1"].
                        List<string> unassignTrayIdxs = deviceTrays.FindAll(x => !targetTrays.Any(y => x == y)); // 需要反分配的Tray索引列表

                        if (unassignTrayIdxs.Count > 0)
                        {
                            log.Info(string.Format("UnAssign tray outoff media[{0}]", string.Join(", ", unassignTrayIdxs)));
                            var trayAssignment = new TrayAssign(this.kfService, request.SenderId);
                            if (trayAssignment.Unassign(unassignTrayIdxs) == TrayAssignResult.Cancel)
                            {
                                log.Info("User cancel");
                                return; // user cancel，no need process further
                            }
                        }

                        // The success response carries only the media guid and the custom-size
                        // flag, one callback per edited media.
                        var response = new MediaModifyResponseParams(this.kfService.GetConnector());
                        response.MediaGuid = node.Guid;
                        response.NeedUpdateToCustomSize = this.EditPaperSize(node.PrintControl.UserRegisName, (PaperSize)node.PrintControl.PaperSizeCode, request.SenderId);

                        asynParam.Callback(response);
                    }
                }
                catch (ApplicationException appException)
                {
                    // Any ApplicationException ends the batch and produces one error callback.
                    // Media already reported keep their success results.
                    var response = new MediaModifyResponseParams(this.kfService.GetConnector());
                    response.MediaGuid = appException.Message;

                    // Errors are copied and logged only when present, so an exception without
                    // errors yields a response with just MediaGuid.
                    if (appException.Errors != null)
                    {
                        response.Errors = appException.Errors;

                        List<string> errorIds = new List<string>();
                        foreach (var item in appException.Errors)
                        {
                            errorIds.Add(item.MessageId);
                        }
                        log.Error("Update media failed! ErrorMessage Id: " + string.Join(",", errorIds.ToArray()));
                    }

                    asynParam.Callback(response);
                }
                catch (Exception ex)
                {
                    // Any unexpected exception is reported as a single ERROR_UNKNOWN id with no
                    // MediaGuid.
                    log.Error(ex);
                    var response = new MediaModifyResponseParams(this.kfService.GetConnector());
                    response.Errors = new List<ErrorMessage> { new ErrorMessage { MessageId = ServerErrorConstants.ERROR_UNKNOWN } };
                    asynParam.Callback(response);
                }
            }
        }

        public override ErrorCodeDef CheckUpdateMedia(string mediaName)
        {
            // Runs synchronously on the caller's thread under a new GUID sender id, and returns
            // only the response's error code.
            log.Info(string.Format("Check media {0} existed or not.", mediaName));
            var res = kfService.CheckUpdateMedia(mediaName, Guid.NewGuid().ToString());
            return res.ErrorCode;
        }

        public override ErrorCodeDef UnassignTrays(IEnumerable<string> trays)
        {
            // Runs synchronously under a new sender id. A cancel maps to ASSIGN_MEDIA_WAS_CANCEL
            // and any other completion to NO_ERROR.
            var trayAssignment = new TrayAssign(this.kfService, Guid.NewGuid().ToString());
            try
            {
                if (trayAssignment.Unassign(trays) == TrayAssignResult.Cancel)
                {
                    return ErrorCodeDef.ASSIGN_MEDIA_WAS_CANCEL;
                }
                else
                {
                    return ErrorCodeDef.NO_ERROR;
                }
            }
            catch (ApplicationException ex)
            {
                // Only ApplicationException is turned into an error code. Any other exception
                // reaches the caller.
                return ex.ErrorCode;
            }
        }

        #endregion
    }
}
