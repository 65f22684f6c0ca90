using Com.Ralvirix.Obdavia.GwApi.JsonTypes.Enums;
using Newtonsoft.Json;
using System;

namespace Com.Ralvirix.Obdavia.GwApi.ApiProviders.DeviceInfo
{
    /// <summary>
    /// Device description
    /// </summary>
    public class DeviceDescriptionPayload
    {
        /// <summary>
        /// serial number
        /// </summary>
        [JsonProperty(PropertyName = "serialNumber")]
        public String SerialNumber
        {
            // Strings are null when the device omits them.
            get; set;
        }

        /// <summary>
        /// destination
        /// </summary>
        [JsonProperty(PropertyName = "destination")]
        public Destination Destination
        {
            // Deserialized as a Destination enum, so an unmapped value fails the parse.
            get; set;
        }

        /// <summary>
        /// device location information
        /// </summary>
        [JsonProperty(PropertyName = "location")]
        public String Location
        {
            // Free text from the device; may be null or empty.
            get; set;
        }

        /// <summary>
        /// device description
        /// </summary>
        [JsonProperty(PropertyName = "description")]
        public String Description
        {
            get; set;
        }

        /// <summary>
        /// device model name
        /// </summary>
        [JsonProperty(PropertyName = "modelName")]
        public String ModelName
        {
            get; set;
        }

        /// <summary>
        /// device vendor name
        /// </summary>
        [JsonProperty(PropertyName = "vendorName")]
        public String VendorName
        {
            get; set;
        }

        /// <summary>
        /// device UUID
        /// </summary>
        [JsonProperty(PropertyName = "deviceUUID")]
        public String DeviceUUID
        {
            // Kept as the device sends it; not parsed as a Guid.
            get; set;
        }

        /// <summary>
        /// Destination of paper size
        /// </summary>
        [JsonProperty(PropertyName = "paperSizeType")]
        public Destination PaperSizeType
        {
            // Also a Destination, kept apart from the device Destination field.
            get; set;
        }
    }
}
