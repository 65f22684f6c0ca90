/*
 * Job state returned by GetJob: a status, an optional reason and the list of updated items. Both
 * enums go through StringEnumConverter, which maps the EnumMember strings, so "test_printing"
 * reads as TestPrinting. StatusReason is nullable and stays null when the reply carries none.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Com.Ralvirix.Obdavia.GwApi.ApiProviders.AutoRegistAdjustment
{
    /// <summary> 自動レジストジョブ </summary>
    public class AutoRegistAdjustmentJob
    {
        [JsonProperty(PropertyName = "status")]
        public JobStatus Status { get; set; }

        [JsonProperty(PropertyName = "statusReason")]
        public JobStatusReason? StatusReason { get; set; }

        [JsonProperty(PropertyName = "updateData")]
        public List<UpdateData> UpdateDataList { get; set; }
    }

    [JsonConverter(typeof(StringEnumConverter))]
    public enum JobStatus
    {
        [EnumMember(Value = "adjusting")]
        Adjusting,
        [EnumMember(Value = "test_printing")]
        TestPrinting,
        [EnumMember(Value = "completed")]
        Completed,
        [EnumMember(Value = "aborted")]
        Aborted,
    };
}
