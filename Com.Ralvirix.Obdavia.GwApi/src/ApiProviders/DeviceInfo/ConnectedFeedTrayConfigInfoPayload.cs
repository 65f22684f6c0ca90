using Com.Ralvirix.Obdavia.GwApi.JsonTypes.Enums;
using Newtonsoft.Json;
using System;

namespace Com.Ralvirix.Obdavia.GwApi.ApiProviders.DeviceInfo
{
    /// <summary>
    /// Phrase informattion of feed tray
    /// </summary>
    [JsonObject]
    public class ConnectedFeedTrayConfigInfoPayload
    {
        /// <summary>
        /// feed tray name
        /// </summary>
        [JsonProperty(PropertyName = "name")]
        public MediaTray Name
        {
            // Deserialized into MediaTray, so a tray name the enum cannot map fails the whole
            // payload.
            get; set;
        }

        /// <summary>
        /// feed tray kind
        /// </summary>
        [JsonProperty(PropertyName = "kind")]
        public FeedTrayType Kind
        {
            // Same enum mapping rule as Name.
            get; set;
        }

        /// <summary>
        /// paper size sense
        /// </summary>
        [JsonProperty(PropertyName = "paperSizeSense")]
        public Boolean PaperSizeSense
        {
            // A missing key reads as false.
            get; set;
        }
    }
}
