using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace Com.Ralvirix.Obdavia.GwApi.ApiProviders.Printer
{
    /// <summary>
    /// Print job
    /// We have the same name of datatype on Smart SDK side but they are defined
    /// in different namespaces so that there is no name collision.
    /// </summary>
    public class PrintJob
    {
        /// <summary>
        /// Job ID
        /// </summary>
        [JsonProperty(PropertyName = "jobId")]
        public String JobId
        {
            // Filled in from the device reply; PrintCondition carries no job id.
            get; set;
        }
        
        /// <summary>
        /// Status of printing
        /// </summary>
        [JsonProperty(PropertyName = "jobStatus")]
        public JobStatus Status
        {
            // CancelPrint sends a job with only this field set to Canceled to request
            // cancellation.
            get; set;
        }

        /// <summary>
        /// List of status reason
        /// </summary>
        [JsonProperty(PropertyName = "jobStatusReasons")]
        public List<String> StatusReasons
        {
            // Null when the device sends no reasons; callers must check before enumerating.
            get; set;
        }
    }

    /// <summary>
    /// Response to Print method
    /// </summary>
    internal class PrintResponse
    {
        /// <summary>
        /// Job id
        /// </summary>
        [JsonProperty(PropertyName = "jobId")]
        public String JobId
        {
            // Only the job id is read from the Print reply; the status comes from GetPrintJob.
            get; set;
        }
    }
}
