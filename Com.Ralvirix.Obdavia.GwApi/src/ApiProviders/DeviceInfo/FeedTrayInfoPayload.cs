using Newtonsoft.Json;
using System.Collections.Generic;

namespace Com.Ralvirix.Obdavia.GwApi.ApiProviders.DeviceInfo
{
    /// <summary>
    /// Device info part
    /// </summary>
    public class FeedTrayInfoPayload
    {
        /// <summary>
        /// information of feed trays
        /// </summary>
        [JsonProperty(PropertyName = "connectedFeedTrayConfigInfo")]
        public List<ConnectedFeedTrayConfigInfoPayload> ConnectedFeedTrayConfigInfos { get; set; }
    }
}
