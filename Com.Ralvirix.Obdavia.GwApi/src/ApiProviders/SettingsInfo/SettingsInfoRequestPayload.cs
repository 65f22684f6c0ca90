/*
 * Request body for settings-info PUT calls: the inherited paper list plus an advanced-information
 * flag.
 */
using Newtonsoft.Json;

namespace Com.Ralvirix.Obdavia.GwApi.ApiProviders.SettingsInfo
{
    [JsonObject]
    public class SettingsInfoRequestPayload<T> : SettingsInfoPayloadBase<T>
    {
        [JsonProperty(PropertyName = "advancedInfo")]
        public bool AdvancedInfo { get; set; } = false;
    }
}
