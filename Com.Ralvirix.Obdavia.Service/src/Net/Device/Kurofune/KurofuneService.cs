/*
 * Carries the HTTP exchanges with a Kurofune device. Each public method builds a request and
 * response parameter pair bound to the shared connector, runs it through the base class's
 * synchronous SynSendAndReceive, and casts the result back to the expected response type. Two
 * methods poll rather than send once: RetryTrayAssign retries a tray assignment with fixed waits,
 * and GetPrinterStatus loops on job status until it reaches a stopping state. Both loops read the
 * instance's cancel flag; each clears it on entry, and Cancel sets it. SubmitJobCommand switches
 * isMultiPartData on around its send, so the overridden CreateRequest adds a MIME-Version header
 * only for job submission.
 */
using Com.Ralvirix.Obdavia.Model.Enums;
using Com.Ralvirix.Obdavia.Model.Kurofune.Constants;
using Com.Ralvirix.Obdavia.Service.Net.Device.Kurofune.Request;
using Com.Ralvirix.Obdavia.Service.Net.Device.Kurofune.Response;
using Com.Ralvirix.Obdavia.Service.Net.Request;
using Com.Ralvirix.Obdavia.Utility;
using Com.Ralvirix.Obdavia.Utility.Constants;
using log4net;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading;

namespace Com.Ralvirix.Obdavia.Service.Net.Device.Kurofune
{
    public class KurofuneService : WebServiceBase
    {
        private static ILog log = LogManager.GetLogger(typeof(KurofuneService));
        /// <summary>
        /// Read by CreateRequest; true only while SubmitJobCommand's send is in progress.
        /// </summary>
        private bool isMultiPartData = false;
        /// <summary>
        /// Passed into every request and response parameter object this service creates, and
        /// exposed through GetConnector for callers that build their own requests.
        /// </summary>
        private ITFPSConnectorWrapper tfpsConnector;
        /// <summary>
        /// Shared by RetryTrayAssign and GetPrinterStatus. Because both clear it on entry, a Cancel
        /// issued before either starts has no effect on that run.
        /// </summary>
        private bool cancel = false;

        public KurofuneService(ITFPSConnectorWrapper tfpsConnector, KurofuneConnectInfo connection)
            : base(connection)
        {
            this.tfpsConnector = tfpsConnector;
        }

        public ITFPSConnectorWrapper GetConnector()
        {
            return this.tfpsConnector;
        }

        /// <summary>
        /// Adds "MIME-Version: 1.0" on top of the base request only while isMultiPartData is set.
        /// </summary>
        protected override HttpWebRequest CreateRequest(RequestBaseParams param)
        {
            HttpWebRequest httpRequest = base.CreateRequest(param);

            if (this.isMultiPartData)
            {
                httpRequest.Headers.Add("MIME-Version", "1.0");
            }

            return httpRequest;
        }

        /// <summary>
        /// Returns null on success, a single cancel error if Cancel was called between attempts, or
        /// the Errors of the last attempt after five failures.
        /// </summary>
        public virtual List<ErrorMessage> RetryTrayAssign(string paperCatalogName, string tray, string senderId)
        {
            if (string.IsNullOrEmpty(tray) ||
                string.IsNullOrEmpty(paperCatalogName) ||
                string.IsNullOrEmpty(senderId))
            {
                // Invalid input is rejected with an ERROR_UNKNOWN list before anything is sent.
                return new List<ErrorMessage>() { new ErrorMessage() { MessageId = ServerErrorConstants.ERROR_UNKNOWN } };
            }

            TrayAssignRequestParams trayAssignRequestParams = new TrayAssignRequestParams(tfpsConnector, senderId);
            trayAssignRequestParams.PaperCatalog = paperCatalogName;
            // The tray is trimmed, so " 3 " is sent as "3".
            trayAssignRequestParams.TrayNumber = tray.Trim();
            List<ErrorMessage> errorMessages = null;
            this.cancel = false;

            // Each of the five attempts waits 5 seconds before sending, so a run that never
            // succeeds takes at least 25 seconds plus request time.
            for (int i = 0; i < 5; i++)
            {
                // キャンセル判定
                if (this.cancel)
                {
                    errorMessages = new List<ErrorMessage>() { new ErrorMessage() { MessageId = ServerErrorConstants.ERROR_CONNECTION_CANCELED } };

                    return errorMessages;
                }

                // Wait 5 seconds
                Thread.Sleep(5000);
                TrayAssignResponseParams trayAssignResponse = this.AssignTrayInfo(trayAssignRequestParams);

                if (trayAssignResponse.ErrorCode == Utility.Constants.ErrorCodeDef.SUCCESSFUL)
                {
                    return null;
                }

                // Only the latest attempt's errors are kept; earlier ones are overwritten.
                errorMessages = trayAssignResponse.Errors;
            }

            return errorMessages;
        }

        public virtual MediaListResponseParams GetMedias(MediaListRequestParams requestParam, MachineType machine, MachineModel model)
        {
            using (dev.LogMethod(log, "GetMedias"))
            {
                // A null request returns a response holding ERROR_UNKNOWN instead of sending.
                if (requestParam == null)
                {
                    return new MediaListResponseParams(tfpsConnector)
                    {
                        Errors = new List<ErrorMessage>() { new ErrorMessage() { MessageId = DeviceErrorConstants.ERROR_UNKNOWN } }
                    };
                }

                var response = new MediaListResponseParams(tfpsConnector);
                // Machine, model and the request's IsInfo flag are set on the response object
                // before it is handed to the send.
                response.Machine = machine;
                response.Model = model;
                response.IsLogInfo = requestParam.IsInfo;

                return (MediaListResponseParams)this.SynSendAndReceive(requestParam, response);
            }
        }

        /// <summary>
        /// Sends one existence check for the paper catalog and narrows one failure case to
        /// ERROR_MEDIA_NOT_EXIST; every other result is returned unchanged.
        /// </summary>
        public virtual MediaExistCheckingResponseParams CheckUpdateMedia(string paperCatalogName, string senderId)
        {
            using (dev.LogMethod(log, "CheckUpdateMedia"))
            {
                MediaExistCheckingRequestParams requestParams = new MediaExistCheckingRequestParams(tfpsConnector, senderId);
                requestParams.PaperCatalog = paperCatalogName;
                MediaExistCheckingResponseParams responseParams = (MediaExistCheckingResponseParams)this.SynSendAndReceive(requestParams, new MediaExistCheckingResponseParams(tfpsConnector, senderId));

                // エラーがあるか、かつ「error_invalid_resource_parameters」を含む場合
                if (responseParams.ErrorCode != ErrorCodeDef.SUCCESSFUL)
                {
                    if (responseParams.Errors.Any(x => x.MessageId == KurofuneErrorConstants.error_invalid_resource_parameters))
                    {
                        // コメントは空でない場合　かつ「media not found」を含む場合
                        if (!string.IsNullOrEmpty(responseParams.CommentDescription) &&
                            responseParams.CommentDescription.IndexOf("media not found", System.StringComparison.OrdinalIgnoreCase) >= 0)
                        {
                            // Only when the invalid-resource-parameters error comes with a comment
                            // containing "media not found" (any letter case) are the errors
                            // replaced by this single entry.
                            responseParams.Errors = new List<ErrorMessage>() { new ErrorMessage() { MessageId = DeviceErrorConstants.ERROR_MEDIA_NOT_EXIST } };
                            return responseParams;
                        }
                    }
                }
                return responseParams;
            }
        }

        public virtual JobCancelResponseParams JobCancel(string JobId, string senderId)
        {
            // Sends one cancel request for JobId with no retry, and returns whatever the send
            // produced.
            JobCancelRequestParams requestParams = new JobCancelRequestParams(GetConnector(), JobId, senderId);
            return (JobCancelResponseParams)this.SynSendAndReceive(requestParams, new JobCancelResponseParams(tfpsConnector, senderId, JobId));
        }

        public virtual MediaModifyResponseParams MofifyMedias(MediaModifyRequestParams requestParam)
        {
            using (dev.LogMethod(log, "MofifyMedias"))
            {
                if (requestParam == null)
                {
                    return new MediaModifyResponseParams(tfpsConnector)
                    {
                        Errors = new List<ErrorMessage>() { new ErrorMessage() { MessageId = DeviceErrorConstants.ERROR_UNKNOWN } }
                    };
                }

                return (MediaModifyResponseParams)this.SynSendAndReceive(requestParam, new MediaModifyResponseParams(tfpsConnector));
            }
        }

        /// <summary>
        /// Deletion reuses the media-modify response type, so callers check it the same way as a
        /// modify result.
        /// </summary>
        public virtual MediaModifyResponseParams DeleteMedias(MediaDeleteRequestParams requestParam)
        {
            using (dev.LogMethod(log, "DeleteMedias"))
            {
                if (requestParam == null)
                {
                    return new MediaModifyResponseParams(tfpsConnector)
                    {
                        Errors = new List<ErrorMessage>() { new ErrorMessage() { MessageId = DeviceErrorConstants.ERROR_UNKNOWN } }
                    };
                }

                return (MediaModifyResponseParams)this.SynSendAndReceive(requestParam, new MediaModifyResponseParams(tfpsConnector));
            }
        }

        public virtual SubmitJobResponseParams SubmitJobCommand(SubmitJobRequestParams requestParam)
        {
            using (dev.LogMethod(log, "SubmitJobCommand"))
            {
                if (requestParam == null)
                {
                    return new SubmitJobResponseParams(tfpsConnector, null)
                    {
                        Errors = new List<ErrorMessage>() { new ErrorMessage() { MessageId = DeviceErrorConstants.ERROR_UNKNOWN } }
                    };
                }

                // Must be set before the send because CreateRequest reads it while building this
                // request; it is cleared again once the send returns.
                isMultiPartData = true;
                SubmitJobResponseParams responseParams = (SubmitJobResponseParams)this.SynSendAndReceive(requestParam, new SubmitJobResponseParams(tfpsConnector, requestParam.SenderId));
                isMultiPartData = false;
                return responseParams;
            }
        }

        /// <summary>
        /// Used by KurofuneDeviceCapability after a status query; sends a calibration-list request
        /// under the given sender id.
        /// </summary>
        internal CalibrationResponseParams GetCalibrationInfo(string senderId)
        {
            using (dev.LogMethod(log, "GetCalibrationInfo"))
            {
                CalibrationListRequestParams requestParams = new CalibrationListRequestParams(tfpsConnector, senderId);
                CalibrationResponseParams responseParams = new CalibrationResponseParams(tfpsConnector, senderId);
                return (CalibrationResponseParams)this.SynSendAndReceive(requestParams, responseParams);
            }
        }

        /// <summary>
        /// Polls job status once a second and passes every intermediate response to the callback.
        /// It stops on an error or on the statuses FINISHED, NONE, QUEUED or CANCELED, or on
        /// PRINTING_STOPPED with detail PRINTING_BEGUN. The response it stops on is returned, not
        /// sent to the callback, and a PRINTING_STOPPED result is reported as FINISHED.
        /// </summary>
        public virtual JobStatusResponseParams GetPrinterStatus(JobStatusRequestParams requestParam, ResponseReceiveCompleted readEndCallbak)
        {
            using (dev.LogMethod(log, "GetPrinterStatus"))
            {
                JobStatusResponseParams res = null;

                if (requestParam == null)
                {
                    res = new JobStatusResponseParams(tfpsConnector, null, null);
                    res.Errors = new List<ErrorMessage>() { new ErrorMessage() { MessageId = DeviceErrorConstants.ERROR_UNKNOWN } };
                    return res;
                }

                // Cleared here so that only a Cancel arriving during this polling ends it.
                this.cancel = false;

                do
                {
                    // キャンセル判定
                    if (this.cancel)
                    {
                        res = new JobStatusResponseParams(tfpsConnector, requestParam.SenderId, requestParam.JobId);
                        res.Errors = new List<ErrorMessage>() { new ErrorMessage() { MessageId = ServerErrorConstants.ERROR_CONNECTION_CANCELED } };
                        return res;
                    }

                    // Each poll builds a new response object, so nothing carries over from the
                    // previous poll.
                    res = (JobStatusResponseParams)this.SynSendAndReceive(requestParam, new JobStatusResponseParams(tfpsConnector, requestParam.SenderId, requestParam.JobId));

                    // There is no attempt limit: the loop ends only on one of these conditions or
                    // on a cancel. A PRINTING_STOPPED status with any other detail keeps polling.
                    if (res.ErrorCode != Utility.Constants.ErrorCodeDef.SUCCESSFUL ||
                        res.JobStatus == KurofuneJobStatus.FINISHED ||
                        res.JobStatus == KurofuneJobStatus.NONE ||
                        (res.JobStatus == KurofuneJobStatus.PRINTING_STOPPED && res.JobStatusDetail == KurofuneJobStatusDetail.PRINTING_BEGUN) ||
                        res.JobStatus == KurofuneJobStatus.QUEUED ||
                        res.JobStatus == KurofuneJobStatus.CANCELED)
                    {
                        break;
                    }

                    if (readEndCallbak != null)
                    {
                        readEndCallbak(res);
                    }

                    // With a printing job the callback fires roughly once a second until a
                    // stopping state is reached.
                    Thread.Sleep(1000);
                } while (true);

                // WI-0049271
                // Step 1: Device state in error, but job continue.
                // Please wait paper chargable and report JOB_STATUS_SUCCESS
                if (res.JobStatus == KurofuneJobStatus.PRINTING_STOPPED)
                {
                    // WI-0049615 [Macaroon_OBDAVIA]Calibration print_印刷中に正しい状態のトレイを抜いても、
                    // 用紙補給完了の製本データが印刷されない
                    // Always return Finished status for client
                    res.JobStatus = KurofuneJobStatus.FINISHED;
                }

                // Example: a PRINTING_STOPPED / PRINTING_BEGUN stop is returned with JobStatus
                // FINISHED; the rewrite applies even if ErrorCode is not SUCCESSFUL.
                return res;
            }
        }

        public override void Cancel(int threadRequestId)
        {
            // The flag is set before the base cancel, so a polling loop that wakes up next sees it
            // at its next check.
            this.cancel = true;
            base.Cancel(threadRequestId);
        }

        /// <summary>
        /// One status-system query with the given sender id; callers inspect Errors and
        /// DeviceDescriptionInfo on the result.
        /// </summary>
        public virtual StatusSystemResponseParams GetDeviceInfo(string senderId)
        {
            using (dev.LogMethod(log, "GetDeviceInfo"))
            {
                StatusSystemRequestParams requestParams = new StatusSystemRequestParams(tfpsConnector, senderId);
                StatusSystemResponseParams responseParams = new StatusSystemResponseParams(tfpsConnector, senderId);
                return (StatusSystemResponseParams)this.SynSendAndReceive(requestParams, responseParams);
            }
        }

        /// <summary>
        /// The response takes its sender id from the request, so both carry the same id.
        /// </summary>
        internal TrayUnAssignResponseParams UnAssignTrayInfo(TrayUnAssignRequestParams request)
        {
            using (dev.LogMethod(log, "UnAssignTrayInfo"))
            {
                TrayUnAssignResponseParams response = new TrayUnAssignResponseParams(tfpsConnector, request.SenderId);
                return (TrayUnAssignResponseParams)this.SynSendAndReceive(request, response);
            }
        }

        /// <summary>
        /// Sends a single assignment request; RetryTrayAssign and TrayAssign.Assign build on this.
        /// </summary>
        internal TrayAssignResponseParams AssignTrayInfo(TrayAssignRequestParams request)
        {
            using (dev.LogMethod(log, "AssignTrayInfo"))
            {
                TrayAssignResponseParams response = new TrayAssignResponseParams(tfpsConnector, request.SenderId);
                return (TrayAssignResponseParams)this.SynSendAndReceive(request, response);
            }
        }
    }
}
