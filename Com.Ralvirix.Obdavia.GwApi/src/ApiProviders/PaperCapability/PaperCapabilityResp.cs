using Com.Ralvirix.Obdavia.GwApi.JsonTypes.Enums;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace Com.Ralvirix.Obdavia.GwApi.ApiProviders.PaperCapability
{
    /// <summary>
    /// Tray Capability
    /// </summary>
    public class TrayCapability
    {
        /// <summary>
        /// List of searched paper size.
        /// </summary>
        [JsonProperty(PropertyName = "size")]
        public List<SizeName> Size
        {
            // Null when the reply omits the key, so callers must check before enumerating.
            get; set;
        }

        /// <summary>
        /// custom size information
        /// </summary>
        [JsonProperty(PropertyName = "freeSize")]
        public FreeSize FreeSize
        {
            // Null when the tray has no custom size data.
            get; set;
        }
    }

    /// <summary>
    /// information of custom size
    /// </summary>
    public class FreeSize
    {
        /// <summary>
        /// minimum value of main scan size
        /// </summary>
        [JsonProperty(PropertyName = "mainMin")]
        public Int32 MainMin
        {
            // Main and sub limits come straight from the device; no order such as min <= max is
            // checked here.
            get; set;
        }
        /// <summary>
        /// maximum value of main scan size
        /// </summary>
        [JsonProperty(PropertyName = "mainMax")]
        public Int32 MainMax
        {
            // A missing key leaves this at 0, the same as a reported zero.
            get; set;
        }

        /// <summary>
        /// minimum value of sub scan size
        /// </summary>
        [JsonProperty(PropertyName = "subMin")]
        public Int32 SubMin
        {
            // Like the main-scan pair, a missing value reads as 0.
            get; set;
        }

        /// <summary>
        /// maximum value of sub scan size
        /// </summary>
        [JsonProperty(PropertyName = "subMax")]
        public Int32 SubMax
        {
            // Not checked against SubMin.
            get; set;
        }
    }

    /// <summary>
    /// Returned by the request with no query; the tray-specific request returns TrayCapability
    /// instead.
    /// </summary>
    [JsonObject]
    public class PaperCapabilityPayload
    {
        /// <summary>
        /// Value types here default to 0 or false when the key is missing, so absence cannot be
        /// told apart from a reported zero.
        /// </summary>
        [JsonProperty(PropertyName = "customPaperMax")]
        public Int32 CustomPaperMax
        {
            get; set;
        }

        [JsonProperty(PropertyName = "advancedInfoMax")]
        public Int32 AdvancedInfoMax
        {
            get; set;
        }

        /// <summary>
        /// Like the other value-type fields, a missing key reads as false.
        /// </summary>
        [JsonProperty(PropertyName = "imssAutoSearch")]
        public Boolean ImssAutoSearch
        {
            get; set;
        }

        /// <summary>
        /// Null when the key is missing.
        /// </summary>
        [JsonProperty(PropertyName = "prohibitionCharacter")]
        public List<String> ProhibitionCharacter
        {
            get; set;
        }

        /// <summary>
        /// A missing key reads as false.
        /// </summary>
        [JsonProperty(PropertyName = "mqpRank")]
        public Boolean MqpRank
        {
            get; set;
        }
    }
}
