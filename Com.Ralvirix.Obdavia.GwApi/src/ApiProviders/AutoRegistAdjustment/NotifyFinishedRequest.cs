/*
 * Body that NotifyFinished posts, naming the job to close.
 */
using Newtonsoft.Json;

namespace Com.Ralvirix.Obdavia.GwApi.ApiProviders.AutoRegistAdjustment
{
    /// <summary>
    /// 自動レジストジョブのクローズをマシンに通知するための、リクエストの構造体
    /// </summary>
    class NotifyFinishedRequest
    {
        /// <summary>
        /// Both properties have private setters, so the job id and the event are fixed once the
        /// object is built.
        /// </summary>
        public NotifyFinishedRequest(string jobId)
        {
            JobId = jobId;
            Event = "finished";
        }

        [JsonProperty(PropertyName = "jobId")]
        public string JobId { get; private set; }

        /// <summary> 通知タイプ "finished"固定 </summary>
        [JsonProperty(PropertyName = "event")]
        public string Event { get; private set; }
    }
}
