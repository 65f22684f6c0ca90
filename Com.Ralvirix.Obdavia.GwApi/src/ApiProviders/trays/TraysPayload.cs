/*
 * Root of the trays status response. InputTrays lists each input tray with its paper type, and
 * SettingsInfoApi filters these for custom paper.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Com.Ralvirix.Obdavia.GwApi.ApiProviders.trays
{
    [JsonObject]
    public class TraysPayload
    {
        #region Property

        /// <summary>
        /// inputTrays
        /// </summary>
        [JsonProperty(PropertyName = "inputTrays")]
        public List<InputTraysPayload> InputTrays { get; set; }
        #endregion 
    }
}
