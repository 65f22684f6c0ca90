using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Com.Ralvirix.Obdavia.GwApi.ApiProviders.VersionList
{
    /// <summary>
    /// Root of the versionList response.
    /// </summary>
    [JsonObject]
    public class VersionListPayload
    {
        #region Property
        /// <summary>
        /// modules
        /// </summary>
        [JsonProperty(PropertyName = "modules")]
        public List<ModulesPayload> Modules { get; set; }
        #endregion
        #region method
        /// <summary>
        /// Return value of version property with specified module name as argument
        /// </summary>
        /// <param name="moduleName">Module name specified</param>
        /// <returns>version value</returns>
        public string GetVersionOfModuleName(string moduleName)
        {
            // Returns the first module with an exact, case-sensitive name match; null when there
            // are no modules or no match.
            return this.Modules?.Find(x => x.ModuleName == moduleName)?.Version;
        }
        #endregion
    }
}
