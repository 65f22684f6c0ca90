using Newtonsoft.Json;

namespace Com.Ralvirix.Obdavia.GwApi.ApiProviders.SettingsInfo
{
    /// <summary>
    /// Response body for settingsInfo GETs; results may span several pages linked by NextLink.
    /// </summary>
    [JsonObject]
    public class SettingsInfoResponsePayload<T> : SettingsInfoPayloadBase<T>
    {
        /// <summary>
        /// Number of settings-acquired paper
        /// </summary>
        [JsonProperty(PropertyName = "acquiredNumber")]
        public int AcquiredNumber { get; set; }

        /// <summary>
        /// URL which set a following acquire-number of custom paper
        /// </summary>
        [JsonProperty(PropertyName = "nextLink")]
        public string NextLink { get; set; }

        /// <summary>
        /// A string here, while CustomPaperPayload carries its own MqpVersion as an int.
        /// </summary>
        [JsonProperty(PropertyName = "mqpVersion")]
        public string MqpVersion { get; set; }
    }
}
