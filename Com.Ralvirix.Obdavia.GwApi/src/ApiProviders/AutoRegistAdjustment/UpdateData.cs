/*
 * One updated item in a job's updateData list: the item id, its new value and the value read from
 * the magnification field.
 */
using Newtonsoft.Json;

namespace Com.Ralvirix.Obdavia.GwApi.ApiProviders.AutoRegistAdjustment
{
    public class UpdateData
    {
        [JsonProperty(PropertyName = "itemId")]
        public int ItemId { get; set; }

        [JsonProperty(PropertyName = "updateValue")]
        public int UpdateValue { get; set; }

        [JsonProperty(PropertyName = "magnification")]
        public int Magnifiation { get; set; }
    }
}
