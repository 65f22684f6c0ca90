using Newtonsoft.Json;
using System;

namespace Com.Ralvirix.Obdavia.GwApi.ApiProviders.Printer
{
    /// <summary>
    /// Print condition
    /// </summary>
    public class PrintCondition
    {
        /// <summary>
        /// File Id
        /// </summary>
        [JsonProperty(PropertyName = "fileId")]
        public String FileId
        {
            // Expected to be the id returned by CreateFile for the uploaded print data.
            get; set;
        }

        /// <summary>
        /// Page description language
        /// </summary>
        [JsonProperty(PropertyName = "pdl")]
        public Pdl Pdl
        {
            // Should be one of the values reported by GetSupportedPdl for this device.
            get; set;
        }

        /// <summary>
        /// Description of job setting
        /// </summary>
        [JsonProperty(PropertyName = "jobSetting")]
        public JobSetting JobSetting
        {
            // Passed through as JSON unchanged; this class does no checking of its own.
            get; set;
        }
    }
}
