/*
 * Turns a tray name and duplex flag into one controller registration job and reduces its outcome
 * to a result object. PrintTest and Adjust differ only in the execution type they pick, and both
 * go through executeSync. executeSync starts the job, sleeps and polls its status until a terminal
 * status or the timeout, and calls NotifyFinished whenever a job id was obtained. GwApiException
 * from the controller is mapped to abort or error results, with two busy-message pairs getting
 * dedicated statuses. GetPaperCount reads the per-mode paper counts for a tray through the same
 * API.
 */
using Com.Ralvirix.Obdavia.GwApi;
using Com.Ralvirix.Obdavia.GwApi.ApiProviders;
using Com.Ralvirix.Obdavia.GwApi.ApiProviders.AutoRegistAdjustment;
using Com.Ralvirix.Obdavia.GwApi.JsonTypes.Enums;
using Com.Ralvirix.Obdavia.Machine;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

namespace Com.Ralvirix.Obdavia.Gw.AutoImageRegistration
{
    /// <summary>
    /// Runs registration jobs synchronously. It starts a job on the controller and polls it until
    /// the job leaves Adjusting/TestPrinting or the timeout passes. Controller failures are returned
    /// as results instead of being thrown.
    /// </summary>
    public class AutoImageRegistrar
    {
        /// <summary>
        /// The only instance state; each call works on its own local job id.
        /// </summary>
        private IAutoRegistAdjustmentApi _adjustmentApi;
        private static log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Polling intervals in milliseconds: 2 s for the two test-print types, 5 s for the two
        /// adjustment types, chosen in executeSync.
        /// </summary>
        private static readonly int JOB_POLLING_INTERVAL_FOR_TESTPRINT = 2000;
        private static readonly int JOB_POLLING_INTERVAL_FOR_ADJUST = 5000;

        public AutoImageRegistrar(IAutoRegistAdjustmentApi autoRegistAdjustmentApi)
        {
            this._adjustmentApi = autoRegistAdjustmentApi;
        }

        public AdjustAutoImageRegistrationResult PrintTest(ImageRegistrationSetting setting)
        {
            GwInputTrayMapper mapper = new GwInputTrayMapper();
            MediaTray tray = mapper.ToGwTray(setting.Tray);
            // Duplex prints the test on both sides; otherwise only the front is printed.
            ExecutionType type = (setting.Duplex) ? ExecutionType.TestFrontAndBack : ExecutionType.TestFront;
            return this.executeSync(tray, type, setting.Timeout);
        }

        public AdjustAutoImageRegistrationResult Adjust(ImageRegistrationSetting setting)
        {
            GwInputTrayMapper mapper = new GwInputTrayMapper();
            MediaTray tray = mapper.ToGwTray(setting.Tray);
            // The same duplex choice as PrintTest, but with the adjustment execution types instead
            // of the test types.
            ExecutionType type = (setting.Duplex) ? ExecutionType.FrontAndBack : ExecutionType.Front;
            return this.executeSync(tray, type, setting.Timeout);
        }

        public AdjustAutoImageGetPaperCountResult GetPaperCount(string settingTray)
        {
            GwInputTrayMapper mapper = new GwInputTrayMapper();
            MediaTray tray = mapper.ToGwTray(settingTray);
            return this.exeGetPaperCount(tray);
        }

        private AdjustAutoImageRegistrationResult executeSync(MediaTray tray, ExecutionType type, TimeSpan timeout)
        {
            log.Info("execute adjust auto image registration");
            log.Info($"parameters=[tray={tray}, type={type}, timeout={timeout.TotalSeconds}sec]");

            // Front and FrontAndBack are the adjustment types and get the longer interval;
            // TestFront and TestFrontAndBack get the shorter one.
            int interval = (type == ExecutionType.Front || type == ExecutionType.FrontAndBack) ? JOB_POLLING_INTERVAL_FOR_ADJUST : JOB_POLLING_INTERVAL_FOR_TESTPRINT;
            // Declared outside the try so that finally can tell whether Execute returned an id; if
            // Execute throws, jobId stays null and NotifyFinished is skipped.
            String jobId = null;
            try
            {
                jobId = this._adjustmentApi.Execute(tray, type);
                // Started only after Execute returns, so the time taken to start the job does not
                // count against the timeout.
                Stopwatch swJob = new Stopwatch();
                swJob.Start();
                // The check comes before the sleep, so the wait can overrun by up to one interval:
                // with a 11 s timeout and 5 s interval, polls happen near 5, 10 and 15 s.
                while (swJob.Elapsed.CompareTo(timeout) <= 0)
                {
                    // Sleeping first gives the controller one full interval before the first
                    // status read.
                    System.Threading.Thread.Sleep(interval);

                    AutoRegistAdjustmentJob job = this._adjustmentApi.GetJob(jobId);
                    log.Info($"jobId({jobId})=[{job.Status}, {job.StatusReason}]");
                    // Any status other than these two and Completed is treated as an abort. The
                    // job's StatusReason then decides the reported status.
                    if (job.Status == JobStatus.Adjusting || job.Status == JobStatus.TestPrinting)
                    {
                        continue;
                    }
                    if (job.Status == JobStatus.Completed)
                    {
                        // Completed is the only success path; the job's update data become item
                        // id/value pairs.
                        return AdjustAutoImageRegistrationResult.CreateSuccessResult(toResultItems(job.UpdateDataList));
                    }
                    return AdjustAutoImageRegistrationResult.CreateAbortResult(toErrorAdjustAutoImageRegistrationStatus(job.StatusReason.Value));
                }
                //timeout
                return AdjustAutoImageRegistrationResult.CreateAbortResult(AdjustAutoImageRegistrationStatus.TimeoutError);
            }
            catch (GwApiException ex)
            {
                // Only GwApiException is turned into a result; any other exception propagates,
                // though finally still runs.
                log.Warn("failed to adjust", ex);
                return this.createAdjustAutoImageRegistrationResultFromGwException(ex);
            }
            finally
            {
                // Runs on success, abort, timeout and caught failure alike; a failure here is only
                // logged, so it cannot replace the result already chosen.
                try
                {
                    if (jobId != null)
                    {
                        this._adjustmentApi.NotifyFinished(jobId);
                    }
                }
                catch (GwApiException ex)
                {
                    log.Warn("failed to notifyFinished", ex);
                }
            }
        }

        /// <summary>
        /// Returns the four per-mode counts on success; a GwApiException becomes an error result
        /// through the same error-code mapping used for jobs.
        /// </summary>
        private AdjustAutoImageGetPaperCountResult exeGetPaperCount(MediaTray tray)
        {
            log.Info("get paper count");
            log.Info($"parameters=[tray={tray}]");
            try
            {
                AutoRegistAdjustmentPaperCount paperCount = this._adjustmentApi.GetPaperCount(tray);
                log.Info($"Tray({tray})=[front:{paperCount.Front}, front_and_back:{paperCount.FrontAndBack}, test_front:{paperCount.TestFront}, test_front_and_back:{paperCount.TestFrontAndBack}]");

                return AdjustAutoImageGetPaperCountResult.CreateSuccessResult(paperCount.Front
                    , paperCount.FrontAndBack, paperCount.TestFront, paperCount.TestFrontAndBack);
            }
            catch (GwApiException ex)
            {
                log.Warn("failed to get paper count", ex);
                return AdjustAutoImageGetPaperCountResult.CreateErrorRseult(GwExceptionHandler.ToErrorCode(ex));
            }
        }

        private AdjustAutoImageRegistrationResult createAdjustAutoImageRegistrationResultFromGwException(GwApiException ex)
        {
            // Only busy exceptions are inspected for specific messages, and the executing check
            // wins when both pairs are present.
            if (ex is GwSystemBusyException)
            {
                if (this.isExecutingError(ex.Errors))
                {
                    return AdjustAutoImageRegistrationResult.CreateAbortResult(AdjustAutoImageRegistrationStatus.Executing);
                }
                else if (this.isNoPaperError(ex.Errors))
                {
                    return AdjustAutoImageRegistrationResult.CreateAbortResult(AdjustAutoImageRegistrationStatus.PaperEnd);
                }
            }
            // Any other exception, and a busy exception matching neither pair, becomes a generic
            // error code.
            return AdjustAutoImageRegistrationResult.CreateErrorResult(GwExceptionHandler.ToErrorCode(ex));
        }

        private bool isExecutingError(IEnumerable<Error> errors)
        {
            // Both MessageId and Message must match on the same error entry, using ordinal string
            // equality.
            return errors.Any(x => x.MessageId == "error.system_busy"
                && x.Message == "executing");
        }

        private bool isNoPaperError(IEnumerable<Error> errors)
        {
            return errors.Any(x => x.MessageId == "error.plotter_unit_error"
                && x.Message == "no_paper");
        }

        private IEnumerable<KeyValuePair<int, double>> toResultItems(IEnumerable<UpdateData> updateDataList)
        {
            List<KeyValuePair<int, double>> result = new List<KeyValuePair<int, double>>();
            // A null list yields an empty list, so a success result never carries null items.
            if (updateDataList == null)
            {
                return result;
            }

            foreach (UpdateData updateData in updateDataList)
            {
                // The raw value is scaled down by its magnification, e.g. UpdateValue 25 with
                // Magnifiation 10 gives 2.5.
                double value = ((double)updateData.UpdateValue / (double)updateData.Magnifiation);
                result.Add(new KeyValuePair<int, double>(updateData.ItemId, value));
            }
            return result;
        }

        private AdjustAutoImageRegistrationStatus toErrorAdjustAutoImageRegistrationStatus(JobStatusReason reason)
        {
            switch (reason)
            {
                case JobStatusReason.PaperEnd:
                    return AdjustAutoImageRegistrationStatus.PaperEnd;
                case JobStatusReason.OverRange:
                    return AdjustAutoImageRegistrationStatus.OverRange;
                // Reasons outside PaperEnd and OverRange are logged and reported as OtherError.
                default:
                    log.Warn($"unknown reason [{reason}]");
                    return AdjustAutoImageRegistrationStatus.OtherError;
            }
        }
    }
}
