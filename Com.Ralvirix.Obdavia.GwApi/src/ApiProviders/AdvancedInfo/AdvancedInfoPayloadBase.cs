/*
 * Holds the advancedItems list shared by the request and response bodies; T chooses the item shape
 * for each.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Com.Ralvirix.Obdavia.GwApi.ApiProviders.AdvancedInfo
{
    [JsonObject]
    public abstract class AdvancedInfoPayloadBase<T>
    {
    /// <summary>
    /// 高度情報
    /// </summary>
    [JsonProperty(PropertyName = "advancedItems")]
        public List<T> AdvancedItems { get; set; }
    }
}
