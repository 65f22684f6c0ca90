/*
 * Checks a print-test request, turns its settings into a Kurofune submit-job request, and starts a
 * new background thread whose managed id goes back to the caller. The worker thread submits the
 * job, polls its status once a second while it stays queued or unreported, and reports the result
 * or an error-filled status object through the caller's callback. A cancel flag is shared by the
 * controller and its threads. Cancel sets it, PrintTest clears it just before each thread starts,
 * and the worker reads it before submitting, after submitting and on each poll. Two switch helpers
 * map the setting enums to Kurofune values.
 */
using Com.Ralvirix.Obdavia.Model.Common;
using Com.Ralvirix.Obdavia.Model.Enums;
using Com.Ralvirix.Obdavia.Model.Kurofune;
using Com.Ralvirix.Obdavia.Model.Machine;
using Com.Ralvirix.Obdavia.Model.Media;
using Com.Ralvirix.Obdavia.Service.Net.Device.Kurofune.Request;
using Com.Ralvirix.Obdavia.Service.Net.Device.Kurofune.Response;
using Com.Ralvirix.Obdavia.Utility;
using Com.Ralvirix.Obdavia.Utility.Constants;
using log4net;
using System;
using System.Collections.Generic;
using System.Net;
using System.Reflection;
using System.Threading;
using ApplicationException = Com.Ralvirix.Obdavia.Utility.ApplicationException;
using KurofuneMedia = Com.Ralvirix.Obdavia.Model.Media.KurofuneMedia;
namespace Com.Ralvirix.Obdavia.Service.Net.Device.Kurofune
{
    public class KurofunePrintController : PrintController
    {
        /// <summary>
        /// Holds the same service given to the base constructor, typed as KurofuneService so the
        /// Kurofune-only calls (SubmitJobCommand, JobCancel, GetPrinterStatus) can be made.
        /// </summary>
        private KurofuneService krService;
        public const string EXT_PDF = ".pdf";
        /// <summary>
        /// One flag per controller instance, read by every worker thread it starts; PrintTest
        /// resets it before each start.
        /// </summary>
        private bool cancel = false;

        public KurofunePrintController(KurofuneService service) : base(service)
        {
            krService = service;
        }

        /// <summary>
        /// Sets the flag that OnPrintTest checks, then passes the thread id returned by PrintTest
        /// on to the service.
        /// </summary>
        public override void Cancel(int threadId)
        {
            cancel = true;
            krService.Cancel(threadId);
        }
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Returns -1 after logging if any check fails or setup throws; otherwise it returns the
        /// worker thread's managed id, and the outcome arrives later through readEndCallBack.
        /// </summary>
        public override int PrintTest(PrintDataSetting printDataSetting, ResponseReceiveCompleted readEndCallBack)
        {
            using (dev.LogMethod(log))
            {
                if (readEndCallBack == null)
                {
                    log.Error("Callback method is not set");
                    return -1;
                }

                if (printDataSetting == null)
                {
                    log.Error("printDataSetting is not set");
                    return -1;
                }
                // The media must be a KurofuneMedia, because it is cloned and cast to that type
                // when the request is built.
                if (printDataSetting.MediaInfo == null || !(printDataSetting.MediaInfo is KurofuneMedia))
                {
                    log.Error("media is not set or not supported");
                    return -1;
                }

                // A PDF path is optional, but when given its extension is compared in lower case,
                // so "Test.PDF" passes, and the file must exist.
                if (!string.IsNullOrEmpty(printDataSetting.PDFDataFilePath))
                {
                    // Verify pdf file
                    if (!System.IO.Path.GetExtension(printDataSetting.PDFDataFilePath).ToLower().Equals(EXT_PDF))
                    {
                        log.Error("Input file not pdf");
                        return -1;
                    }
                    if (!System.IO.File.Exists(printDataSetting.PDFDataFilePath))
                    {
                        log.Error("Input file not existed");
                        return -1;
                    }
                }

                // Check internal jobname
                if (string.IsNullOrEmpty(printDataSetting.PDFDataFilePath)
                    && string.IsNullOrEmpty(printDataSetting.InternalJobName))
                {
                    // Without a PDF file there is nothing else to name the job, so the internal
                    // job name is required in that case.
                    log.Error("Must set interlJobName");
                    return -1;
                }

                // Configure parameter
                try
                {
                    string hostname = Dns.GetHostName();
                    // Each call uses a fresh GUID string and the local host name, and passes true
                    // as the last argument only when a PDF path was supplied.
                    SubmitJobRequestParams requestParams = new SubmitJobRequestParams(krService.GetConnector(), Guid.NewGuid().ToString(), hostname, !string.IsNullOrEmpty(printDataSetting.PDFDataFilePath))
                    {
                        FuserAttributeType = getKurofuneFuserSetting(printDataSetting.FuserSetting),
                        PrintDataFilePath = printDataSetting.PDFDataFilePath,
                        TrayNumber = printDataSetting.TrayNumber,
                        PaperNumber = printDataSetting.PaperNumber,
                        PrintColor = printDataSetting.PrintColor,
                        PrintSide = getKurofunePrintSide(printDataSetting.PrintSide),
                        InternalJobName = printDataSetting.InternalJobName,
                        DeviceUUID = printDataSetting.DeviceId,
                        NumberOfCopies = printDataSetting.NumberOfCopies,
                        Media = printDataSetting.MediaInfo.Clone() as KurofuneMedia
                    };

                    // Submit media item
                    requestParams.Media.SubmitChangedEngineItems();

                    // Init
                    requestParams.Media.TrayList = string.Empty;
                    // The edits below change only the media value returned by Clone, not
                    // printDataSetting.MediaInfo itself.
                    requestParams.OutputBinName = OutputTrayNames.GetOutputBinNameForJmf(printDataSetting.OutputBinName);
                    requestParams.LongEdgeFeed = printDataSetting.LongEdgeFeed;
                    // Any orientation other than Portrait, including unexpected values, is sent as
                    // Landscape.
                    requestParams.Orientation = (printDataSetting.Orientation == Model.Common.Orientation.Portrait) ? Model.Kurofune.Orientation.Portrait : Model.Kurofune.Orientation.Landscape;
                    requestParams.WizardType = printDataSetting.WizardType;

                    // Bundles the request and the callback so the worker thread receives them as
                    // its single object argument.
                    AsynParam asynParam = new AsynParam(requestParams, null, readEndCallBack, null);
                    Thread thread = new Thread(OnPrintTest);
                    // Clearing the flag before Start keeps an earlier Cancel from stopping this
                    // new test.
                    cancel = false;
                    thread.Start(asynParam);

                    // The caller can pass this id to Cancel.
                    return thread.ManagedThreadId;
                }
                catch (System.Exception e)
                {
                    log.Error(e);
                    return -1;
                }
            }
        }

        /// <summary>
        /// Runs on the worker thread; obj must be the AsynParam built in PrintTest, carrying a
        /// SubmitJobRequestParams.
        /// </summary>
        private void OnPrintTest(object obj)
        {
            using (dev.LogMethod(log))
            {
                AsynParam asynParam = (AsynParam)obj;
                SubmitJobRequestParams requestParams = (SubmitJobRequestParams)asynParam.RequestParam;

                // Check cancel
                if (cancel)
                {
                    // Cancelled before submission, so nothing is sent and the callback is not
                    // called.
                    return;
                }

                try
                {
                    // Request - SubmitJob
                    SubmitJobResponseParams submitJobResponse = krService.SubmitJobCommand(requestParams);

                    // Process responseparam
                    if (submitJobResponse.ErrorCode != ErrorCodeDef.SUCCESS)
                    {
                        // A failed submit whose errors include a connection-canceled message
                        // counts as a user cancel: the job is cancelled and the callback is
                        // skipped. Any other failure is thrown to the ApplicationException
                        // handler, which reports it.
                        ErrorMessage checkCancelErrorMsg = submitJobResponse.Errors.Find(x => x.MessageId == ServerErrorConstants.ERROR_CONNECTION_CANCELED);
                        if (checkCancelErrorMsg == null)
                        {
                            throw new ApplicationException(submitJobResponse.ErrorCode, submitJobResponse.Errors);
                        }
                        else
                        {
                            krService.JobCancel(submitJobResponse.JobId, requestParams.SenderId);
                            log.Info("User cancel");
                            return;
                        }
                    }
                    else
                    {
                        // Check status
                        if (string.IsNullOrEmpty(submitJobResponse.JobId))
                        {
                            // The submit succeeded but returned no job id, so there is nothing to
                            // poll; the caller gets a status object carrying ERROR_UNKNOWN.
                            log.Error("Get JobId failed");
                            JobStatusResponseParams responseParam = new JobStatusResponseParams(krService.GetConnector(), requestParams.SenderId, null);
                            responseParam.Errors = new List<ErrorMessage>();
                            responseParam.Errors.Add(new ErrorMessage()
                            {
                                MessageId = ServerErrorConstants.ERROR_UNKNOWN
                            });
                            asynParam.Callback(responseParam);
                        }
                        else
                        {
                            if (cancel)
                            {
                                // A cancel that arrived while the submit was in flight cancels the
                                // device job, and no callback follows.
                                krService.JobCancel(submitJobResponse.JobId, requestParams.SenderId);
                            }
                            else
                            {
                                // Poll the submitted job until it is done (a Cancel stops the
                                // polling) and report its last status. GetPrinterStatus also
                                // stops on QUEUED and NONE, which TestPrinter does not count as
                                // finished, so those are polled again.
                                JobStatusResponseParams status;
                                while ((status = krService.GetPrinterStatus(new JobStatusRequestParams(krService.GetConnector(), submitJobResponse.JobId, submitJobResponse.QueueEntryId, requestParams.SenderId), null)).ErrorCode == ErrorCodeDef.SUCCESS
                                    && (status.JobStatus == KurofuneJobStatus.QUEUED || status.JobStatus == KurofuneJobStatus.NONE) && !cancel)
                                {
                                    // The loop ends when a request fails, when the status is no
                                    // longer QUEUED or NONE, or when cancel is set. The last
                                    // status fetched is always passed to the callback, even one
                                    // fetched after a cancel.
                                    Thread.Sleep(1000);
                                }
                                asynParam.Callback(status);
                            }
                        }
                    }
                }
                catch (ApplicationException e)
                {
                    // Joins the message ids for the log, so errors with ids A and B log as "A,B".
                    if (e.Errors != null)
                    {
                        List<string> messageIds = new List<string>();
                        foreach (var err in e.Errors)
                        {
                            messageIds.Add(err.MessageId);
                        }
                        log.Error("Print test failed. Message ID: " + string.Join(",", messageIds.ToArray()));
                    }
                    // The caller receives the exception's errors in a status object that has the
                    // sender id but no job id.
                    JobStatusResponseParams responseParams = new JobStatusResponseParams(krService.GetConnector(), requestParams.SenderId, null);
                    responseParams.Errors = e.Errors;
                    asynParam.Callback(responseParams);
                }
                catch (Exception e)
                {
                    // Any other exception is logged in full and reported to the caller only as
                    // ERROR_UNKNOWN.
                    log.Error(e);
                    JobStatusResponseParams responseParams = new JobStatusResponseParams(krService.GetConnector(), requestParams.SenderId, null);
                    responseParams.Errors = new List<ErrorMessage>()
                    {
                        new ErrorMessage(){MessageId = ServerErrorConstants.ERROR_UNKNOWN}
                    };
                    asynParam.Callback(responseParams);
                }
            }
        }

        /// <summary>
        /// Maps the common fuser setting to the Kurofune type; any value other than HighQuality or
        /// Standard becomes FSS_NOT_SET.
        /// </summary>
        private FuserSettingType getKurofuneFuserSetting(FuserSetting fusersetting)
        {
            switch (fusersetting)
            {
                case FuserSetting.HighQuality:
                    return FuserSettingType.FSS_HIGH_QUALITY;
                case FuserSetting.Standard:
                    return FuserSettingType.FSS_STANDARD;
                default:
                    return FuserSettingType.FSS_NOT_SET;
            }
        }

        /// <summary>
        /// Maps the common print side to the Kurofune mode; top/bottom two-sided becomes OpenToTop,
        /// left/right becomes OpenToLeft, and anything unlisted becomes NotSet.
        /// </summary>
        private Model.Kurofune.Constants.PrintSideMode getKurofunePrintSide(PrintSide printSide)
        {
            switch (printSide)
            {
                case PrintSide.OneSided:
                    return Model.Kurofune.Constants.PrintSideMode.OneSide;
                case PrintSide.TwoSidedOpenToTopBottom:
                    return Model.Kurofune.Constants.PrintSideMode.OpenToTop;
                case PrintSide.TwoSidedOpenToLeftRight:
                    return Model.Kurofune.Constants.PrintSideMode.OpenToLeft;
                default:
                    return Model.Kurofune.Constants.PrintSideMode.NotSet;
            }
        }
    }
}
