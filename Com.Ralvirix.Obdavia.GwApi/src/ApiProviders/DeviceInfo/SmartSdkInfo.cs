using Newtonsoft.Json;
using System;

namespace Com.Ralvirix.Obdavia.GwApi.ApiProviders.DeviceInfo
{
    /// <summary>
    /// Smart SDK information
    /// </summary>
    internal class SmartSdkInfo
    {
        /// <summary>
        /// version information
        /// </summary>
        [JsonProperty(PropertyName = "version")]
        public String Version
        {
            // Format varies by device, so treat it as opaque text.
            get; set;
        }
    }
}
