using Newtonsoft.Json;

namespace Com.Ralvirix.Obdavia.GwApi.ApiProviders.AutoRegistAdjustment
{
    /// <summary> 自動レジスト値取得におけるマシンのレスポンス </summary>
    class ExecutionResponse
    {
        /// <summary> ジョブID </summary>
        [JsonProperty(PropertyName = "jobId")]
        public string JobId { get; set; }
    }
}
