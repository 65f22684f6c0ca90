using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace Com.Ralvirix.Obdavia.GwApi.ApiProviders.Printer
{
    /// <summary>
    /// replied from SAP
    /// it must be defined as public for Json parser
    /// </summary>
    public class PrinterStatusReason
    {
        /// <summary>
        /// The JSON key differs from the property name, so renaming the property does not change
        /// the wire format; changing the key does.
        /// </summary>
        [JsonProperty(PropertyName = "printerStatusReason")]
        public String StatusReason
        {
            get; set;
        }

        /// <summary>
        /// Deserialized into ErrorLevel, so a severity string the enum cannot map makes the whole
        /// response fail to parse.
        /// </summary>
        [JsonProperty(PropertyName = "severity")]
        public ErrorLevel Severity
        {
            get; set;
        }
    }

    /// <summary>
    /// describing response containing supporeted pdl list from SAP
    /// </summary>
    internal class SupportedPdlResponse
    {
        /// <summary>
        /// May be absent in the reply, leaving this null; GetSupportedPdl turns that into an empty
        /// list.
        /// </summary>
        [JsonProperty(PropertyName = "pdl")]
        public List<Pdl> Pdl
        {
            get; set;
        }
    }

    /// <summary>
    /// describing response on creating a file from SAP
    /// </summary>
    internal class CreateFileResponse
    {
        /// <summary>
        /// file Id
        /// </summary>
        [JsonProperty(PropertyName = "fileId")]
        public String FileId
        {
            // Only the file id is read from the reply; any other fields are ignored by the parser.
            get; set;
        }
    }
}
