/*
 * Name and type of the custom paper in a tray's paper type detail. SettingsInfoApi only checks
 * whether this object is non-null.
 */
using System;
using Newtonsoft.Json;

namespace Com.Ralvirix.Obdavia.GwApi.ApiProviders.trays
{
    public class CustomPaperInfoPayload
    {
        #region Property

        /// <summary>
        /// name
        /// </summary>
        [JsonProperty(PropertyName = "name")]
        public string Name { get; set; }

        /// <summary>
        /// type
        /// </summary>
        [JsonProperty(PropertyName = "type")]
        public string Type { get; set; }
        #endregion
    }
}
