/*
 * One advanced item as read back: its id, current value and initData. InitData is nullable, so a
 * missing initData stays null, while a missing itemId or value becomes 0.
 */
using Newtonsoft.Json;

namespace Com.Ralvirix.Obdavia.GwApi.ApiProviders.AdvancedInfo
{
    public class GetAdvancedItemsPayload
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

        /// <summary>
        /// 高度情報初期値
        /// </summary>
        [JsonProperty(PropertyName = "initData")]
        public int? InitData { get; set; }
    }
}
