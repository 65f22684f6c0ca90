using Newtonsoft.Json;

namespace Com.Ralvirix.Obdavia.GwApi.ApiProviders.DeviceInfo
{
    /// <summary>
    /// Device Info
    /// </summary>
    [JsonObject]
    public class DeviceInfoPayload
    {
        /// <summary>
        /// device description
        /// </summary>
        [JsonProperty(PropertyName = "deviceDescription")]
        public DeviceDescriptionPayload DeviceDescription
        {
            // Each section is null when the reply omits it, so check before dereferencing.
            get; set;
        }

        /// <summary>
        /// plotter info
        /// </summary>
        [JsonProperty(PropertyName = "plotter")]
        public PlotterPayload Plotter
        {
            // Null if the device reports no plotter section.
            get; set;
        }

        /// <summary>
        /// scanner info
        /// </summary>
        [JsonProperty(PropertyName = "scanner")]
        public ScannerPayload Scanner
        {
            // Null if the device reports no scanner section.
            get; set;
        }

        /// <summary>
        /// panel info
        /// </summary>
        [JsonProperty(PropertyName = "panel")]
        public PanelPayload Panel
        {
            // Null if the device reports no panel section.
            get; set;
        }

    }
}
