/*
 * Response body for the advanced-info GET: one page of items plus acquiredNumber and nextLink. The
 * paging in AdvancedInfoApi reads only nextLink and stops when it is null or empty.
 */
using Newtonsoft.Json;

namespace Com.Ralvirix.Obdavia.GwApi.ApiProviders.AdvancedInfo
{
    [JsonObject]
    public class AdvancedInfoResponsePayload<T> : AdvancedInfoPayloadBase<T>
    {
        /// <summary>
        /// 取得数
        /// </summary>
        [JsonProperty(PropertyName = "acquiredNumber")]
        public int AcquiredNumber { get; set; }

        /// <summary>
        /// 次の情報のURI
        /// </summary>
        [JsonProperty(PropertyName = "nextLink")]
        public string NextLink { get; set; }
    }
}
