/*
 * One advanced item to write. It uses the same itemId and value JSON names as the read shape, has
 * no initData, and travels inside AdvancedInfoRequestPayload.
 */
using Newtonsoft.Json;

namespace Com.Ralvirix.Obdavia.GwApi.ApiProviders.AdvancedInfo
{
    public class ModifyAdvancedItemsPayload
    {
        /// <summary>
        /// 高度情報項目ID値
        /// </summary>
        [JsonProperty(PropertyName = "itemId")]
        public int ItemId { get; set; }

        /// <summary>
        /// 高度情報値
        /// </summary>
        [JsonProperty(PropertyName = "value")]
        public int Value { get; set; }
    }
}
