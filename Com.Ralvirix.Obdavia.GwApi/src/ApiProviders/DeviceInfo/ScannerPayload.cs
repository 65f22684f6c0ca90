using Com.Ralvirix.Obdavia.GwApi.JsonTypes.Enums;
using Newtonsoft.Json;

namespace Com.Ralvirix.Obdavia.GwApi.ApiProviders.DeviceInfo
{
    /// <summary>
    /// Scanner information
    /// </summary>
    public class ScannerPayload
    {
        /// <summary>
        /// color supported
        /// </summary>
        [JsonProperty(PropertyName = "colorSupported")]
        public ColorSupported ColorSupported {
            get; set;
        }

        /// <summary>
        /// paper transport direction
        /// </summary>
        [JsonProperty(PropertyName = "paperTransportDirection")]
        public PaperTransportDirection PaperTransportDirection {
            // Enum mapping: an unknown value fails the whole payload.
            get; set;
        }
        
    }
}
