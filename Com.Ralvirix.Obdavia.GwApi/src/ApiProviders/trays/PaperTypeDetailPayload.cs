/*
 * Paper type of one tray. When CustomPaperInfo is non-null, SettingsInfoApi treats Type as a
 * custom paper ID and matches it against CustomPaperPayload.CustomPaperId.
 */
using System;
using Newtonsoft.Json;

namespace Com.Ralvirix.Obdavia.GwApi.ApiProviders.trays
{
    public class PaperTypeDetailPayload
    {
        #region Property
        /// <summary>
        /// type
        /// </summary>
        [JsonProperty(PropertyName = "type")]
        public string Type { get; set; }

        /// <summary>
        /// customPaperInfo
        /// </summary>
        [JsonProperty(PropertyName = "customPaperInfo")]
        public CustomPaperInfoPayload CustomPaperInfo { get; set; }
        #endregion
    }
}
