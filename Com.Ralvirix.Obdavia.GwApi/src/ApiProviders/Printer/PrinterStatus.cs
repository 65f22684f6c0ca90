using System.Collections.Generic;
using Newtonsoft.Json;

namespace Com.Ralvirix.Obdavia.GwApi.ApiProviders.Printer
{
    /// <summary>
    /// Printer equipment status
    /// </summary>
    public class PrinterStatus
    {
        /// <summary>
        /// printer state
        /// </summary>
        [JsonProperty(PropertyName = "printerStatus")]
        public Status Status { get; set; }

        /// <summary>
        /// Printer status supplement
        /// </summary>
        [JsonProperty("printerStatusReasons")]
        public List<PrinterStatusReason> StatusReasons { get; set; }

        /// <summary>
        /// Error Level
        /// 
        /// This is non-null only when an error occurs.
        /// </summary>
        [JsonProperty("occuredErrorLevel")]
        public ErrorLevel? OccuredErrorLevel { get; set; }

        /// <summary>
        /// Print job execution / Whether or not suspension is in progress
        /// </summary>
        public bool IsPrinting
        {
            // Stopped counts as printing because a suspended job is still in progress.
            get
            {
                return this.Status == Status.Processing
                    || this.Status == Status.Stopped
                    ;
            }
        }

        /// <summary>
        /// Is Maintenance in progress?
        /// </summary>
        public bool IsInUse
        {
            // True only in maintenance, so printing and maintenance never overlap here.
            get
            {
                return this.Status == Status.Maintenance;
            }
        }

    }
}
