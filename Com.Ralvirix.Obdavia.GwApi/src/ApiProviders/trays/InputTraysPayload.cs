/*
 * One input tray from the trays status response: its MediaTray name and paper type detail.
 * SettingsInfoApi groups these by detail type to fill CustomPaperPayload.Tray.
 */
using Newtonsoft.Json;
using Com.Ralvirix.Obdavia.GwApi.JsonTypes.Enums;

namespace Com.Ralvirix.Obdavia.GwApi.ApiProviders.trays
{
    public class InputTraysPayload
    {
        /// <summary>
        /// name
        /// </summary>
        [JsonProperty(PropertyName = "name")]
        public MediaTray Name { get; set; }

        /// <summary>
        /// paperTypeDetail
        /// </summary>
        [JsonProperty(PropertyName = "paperTypeDetail")]
        public PaperTypeDetailPayload PaperTypeDetail { get; set; }
    }
}
