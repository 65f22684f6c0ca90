/*
 * Reason that can accompany a job status in AutoRegistAdjustmentJob, read from its snake_case
 * EnumMember string; for example "paper_end" becomes PaperEnd.
 */
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;


namespace Com.Ralvirix.Obdavia.GwApi.ApiProviders.AutoRegistAdjustment
{
    [JsonConverter(typeof(StringEnumConverter))]
    public enum JobStatusReason
    {
        [EnumMember(Value = "paper_end")]
        PaperEnd,
        [EnumMember(Value = "over_range")]
        OverRange,
        [EnumMember(Value = "other")]
        Other,
        [EnumMember(Value = "print_job_other_error")]
        PrintJobOtherError,
    }
}
