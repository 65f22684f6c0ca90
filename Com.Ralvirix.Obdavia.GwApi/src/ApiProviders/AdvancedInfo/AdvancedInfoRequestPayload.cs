/*
 * Request body for ModifyAdvancedInfo: the base class's item list plus the customPaperId those
 * items belong to.
 */
using Newtonsoft.Json;

namespace Com.Ralvirix.Obdavia.GwApi.ApiProviders.AdvancedInfo
{
    [JsonObject]
    public class AdvancedInfoRequestPayload<T> : AdvancedInfoPayloadBase<T>
    {
        /// <summary>
        /// カスタム用紙ID
        /// </summary>
        [JsonProperty(PropertyName = "customPaperId")]
        public string customPaperId { get; set; }
    }
}
