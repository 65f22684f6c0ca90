/*
 * Drives the auto regist adjustment job through one REST path, using the inherited Post and Get.
 * Execute posts an "execute" event for a tray and type and returns the job id from the reply.
 * GetJob and NotifyFinished take that id: the first reads the job's status and update data, and
 * the second posts a "finished" event. GetPaperCount reads the paper counts for a tray.
 */
using Com.Ralvirix.Obdavia.GwApi.Commons;
using Com.Ralvirix.Obdavia.GwApi.JsonTypes.Enums;
using Com.Ralvirix.Obdavia.GwApi.Utils;
using System;
using System.Runtime.Serialization;

namespace Com.Ralvirix.Obdavia.GwApi.ApiProviders.AutoRegistAdjustment
{
    public class AutoRegistAdjustmentApi : ApiProviderBase, IAutoRegistAdjustmentApi
    {
        static readonly string RequestUri = "/rws/property/paper/autoRegistAdjustment";

        public AutoRegistAdjustmentApi(ConnectionInfo connectionInfo) : base(connectionInfo)
        {
        }

        public string Execute(MediaTray tray, ExecutionType type)
        {
            var data = new AutoRegistAdjustmentExecutionRequest()
            {
                Tray = tray,
                Type = type
            };

            var response = this.Post<ExecutionResponse>(RequestUri, data);
            return response.JobId;
        }

        public AutoRegistAdjustmentJob GetJob(string jobId)
        {
            var queryParams = new QueryParameterCollection();
            queryParams.Add("jobId", jobId);
            return this.Get<AutoRegistAdjustmentJob>(RequestUri, queryParams);
        }

        public void NotifyFinished(string jobId)
        {
            var data = new NotifyFinishedRequest(jobId);
            // No reply body is read here, unlike the typed Post in Execute.
            Post(RequestUri, data);
        }

        public AutoRegistAdjustmentPaperCount GetPaperCount(MediaTray tray)
        {
            var queryParams = new QueryParameterCollection();
            queryParams.Add("tray", AttributeReader.GetAttributeOfType<EnumMemberAttribute>(tray).Value);

            return this.Get<AutoRegistAdjustmentPaperCount>(RequestUri, queryParams);
        }
    }
}
