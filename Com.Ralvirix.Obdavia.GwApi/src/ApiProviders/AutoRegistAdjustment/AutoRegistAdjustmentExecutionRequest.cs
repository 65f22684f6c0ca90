/*
 * Body that Execute posts. Event has a private setter and a fixed "execute" initial value, which
 * sets this body apart from the "finished" body posted to the same path.
 */
using Com.Ralvirix.Obdavia.GwApi.JsonTypes.Enums;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Com.Ralvirix.Obdavia.GwApi.ApiProviders.AutoRegistAdjustment
{
    class AutoRegistAdjustmentExecutionRequest
    {
        [JsonProperty(PropertyName = "event")]
        public string Event { get; private set; } = "execute";

        [JsonProperty(PropertyName = "tray")]
        public MediaTray Tray { get; set; } 

        [JsonProperty(PropertyName = "type")]
        public ExecutionType Type { get; set; }
    }
}
