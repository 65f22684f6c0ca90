using Newtonsoft.Json;
using System;

namespace Com.Ralvirix.Obdavia.GwApi.ApiProviders.DeviceInfo
{
    /// <summary>
    /// Phrase definition of panel definition
    /// </summary>
    public class PanelPayload
    {
        /// <summary>
        /// Is device supported by MultiLinkPanel option
        /// </summary>
        [JsonProperty(PropertyName = "isMultiLinkPanel")]
        public Boolean IsMultiLinkPanel
        {
            // A missing key reads as false.
            get; set;
        }
        
    }
}
