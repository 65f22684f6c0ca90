/*
 * Describes one firmware module in the version list response: part number, module name and
 * version, all strings. VersionListPayload.GetVersionOfModuleName picks a module by exact name
 * match.
 */
using System;
using Newtonsoft.Json;

namespace Com.Ralvirix.Obdavia.GwApi.ApiProviders.VersionList
{
    public class ModulesPayload
    {
        #region Property

        /// <summary>
        /// partNo
        /// </summary>
        [JsonProperty(PropertyName = "partNo")]
        public string PartNo { get; set; }

        /// <summary>
        /// moduleName
        /// </summary>
        [JsonProperty(PropertyName = "moduleName")]
        public string ModuleName { get; set; }

        /// <summary>
        /// version
        /// </summary>
        [JsonProperty(PropertyName = "version")]
        public string Version { get; set; }
        #endregion
    }
}
