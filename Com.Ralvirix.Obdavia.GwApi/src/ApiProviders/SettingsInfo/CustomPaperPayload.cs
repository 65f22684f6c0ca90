using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Com.Ralvirix.Obdavia.GwApi.Commons;
using Com.Ralvirix.Obdavia.GwApi.JsonConverters;
using Com.Ralvirix.Obdavia.GwApi.JsonTypes.Enums;
using Com.Ralvirix.Obdavia.GwApi.JsonTypes.Primitives;
using Com.Ralvirix.Obdavia.GwApi.Utils;

namespace Com.Ralvirix.Obdavia.GwApi.ApiProviders.SettingsInfo
{
    /// <summary>
    /// One custom paper entry as sent to and read from the settingsInfo endpoint. Properties marked
    /// to ignore null are left out of the JSON when unset, so a payload carrying only an ID (as
    /// delete sends) stays small.
    /// </summary>
    public class CustomPaperPayload
    {
        /// <summary>
        /// Custom paper ID
        /// </summary>
        [JsonProperty(PropertyName = "customPaperId")]
        public string CustomPaperId { get; set; }

        /// <summary>
        /// Allow tray for assignment
        /// </summary>
        [JsonProperty(PropertyName = "tray", NullValueHandling = NullValueHandling.Ignore)]
        [JsonConverter(typeof(EnumRangeConverter<MediaTray>))]
        public List<MediaTray> Tray { get; set; }

        /// <summary>
        /// Product name
        /// </summary>
        [JsonProperty(PropertyName = "productName", NullValueHandling = NullValueHandling.Ignore)]
        public string ProductName { get; set; }

        /// <summary>
        /// Name of paper manufacturer
        /// </summary>
        [JsonProperty(PropertyName = "makerName", NullValueHandling = NullValueHandling.Ignore)]
        public string MakerName { get; set; }

        /// <summary>
        /// Custom paper name (this is used by Color Server etc.)
        /// </summary>
        [JsonProperty(PropertyName = "customPaperName")]
        public string CustomPaperName { get; set; }

        /// <summary>
        /// Size definition
        /// </summary>
        [JsonProperty(PropertyName = "sizeName")]
        public SizeName? SizeName { get; set; }

        /// <summary>
        /// Size (main scan direction)
        /// </summary>
        [JsonProperty(PropertyName = "freeMain", NullValueHandling = NullValueHandling.Ignore)]
        public int? FreeMain { get; set; }

        /// <summary>
        /// Size (subscan)
        /// </summary>
        [JsonProperty(PropertyName = "freeSub", NullValueHandling = NullValueHandling.Ignore)]
        public int? FreeSub { get; set; }

        /// <summary>
        /// Weight definition
        /// </summary>
        [JsonProperty(PropertyName = "weight")]
        public Weight Weight { get; set; }

        /// <summary>
        /// Value for thickness
        /// </summary>
        [JsonProperty(PropertyName = "thickness")]
        public int? Thickness { get; set; }

        /// <summary>
        /// Type name
        /// </summary>
        [JsonProperty(PropertyName = "type")]
        [JsonConverter(typeof(CustomizableEnumConverter<PaperType>))]
        public CustomizableEnum<PaperType> Type { get; set; }

        /// <summary>
        /// Registration index shift value
        /// </summary>
        [JsonProperty(PropertyName = "indexShift", NullValueHandling = NullValueHandling.Ignore)]
        public int? IndexShift { get; set; }

        /// <summary>
        /// Registration index size value (number from top)
        /// </summary>
        [JsonProperty(PropertyName = "indexNum", NullValueHandling = NullValueHandling.Ignore)]
        public int? IndexNum { get; set; }

        /// <summary>
        /// Coated type
        /// </summary>
        [JsonProperty(PropertyName = "coat", NullValueHandling = NullValueHandling.Ignore)]
        public CoatedPaperType? Coat { get; set; }

        /// <summary>
        /// Color definition
        /// </summary>
        [JsonProperty(PropertyName = "color")]
        public PaperColor? Color { get; set; }

        /// <summary>
        /// Punch support can be set
        /// </summary>
        [JsonProperty(PropertyName = "punch")]
        public bool? Punch { get; set; }

        /// <summary>
        /// Texture setting available
        /// </summary>
        [JsonProperty(PropertyName = "texture")]
        public bool? Texture { get; set; }

        /// <summary>
        /// Two-sided setting is possible
        /// </summary>
        [JsonProperty(PropertyName = "duplex")]
        public bool Duplex { get; set; }

        /// <summary>
        /// Auto paper selection setting
        /// </summary>
        [JsonProperty(PropertyName = "autoPaperSelect")]
        public bool AutoPaperSelect { get; set; }

        /// <summary>
        /// Compared as a plain string in IsSame, so any difference in formatting counts as a
        /// different paper.
        /// </summary>
        [JsonProperty(PropertyName = "customPaperTypeAutoAnalysisParameter")]
        public string CustomPaperTypeAutoAnalysisParameter { get; set; }

        /// <summary>
        /// MQP Measurement Result 4st
        /// </summary>
        [JsonProperty(PropertyName = "mqpRank4st", NullValueHandling = NullValueHandling.Ignore)]
        public MqpRnak? MqpRank4st { get; set; }

        /// <summary>
        /// MQP Measurement Result 5st
        /// </summary>
        [JsonProperty(PropertyName = "mqpRank5st", NullValueHandling = NullValueHandling.Ignore)]
        public MqpRnak? MqpRank5st { get; set; }

        /// <summary>
        /// Not part of IsSame; papers differing only in this value still compare as identical.
        /// </summary>
        [JsonProperty(PropertyName = "mqpVersion", NullValueHandling = NullValueHandling.Ignore)]
        public int? MqpVersion { get; set; }

        /// <summary>
        /// Registration correction item No.
        /// </summary>
        [JsonProperty(PropertyName = "manualRegistAdjustmentItemNo", NullValueHandling = NullValueHandling.Ignore)]
        public List<int?> ManualRegistAdjustmentItemNo { get; set; }

        /// <summary>
        /// icon
        /// </summary>
        [JsonProperty(PropertyName = "icon", NullValueHandling = NullValueHandling.Ignore)]
        public Icon? Icon { get; set; }

        /// <summary>
        /// Determining whether one is selectable
        /// </summary>
        [JsonProperty(PropertyName = "selectable", NullValueHandling = NullValueHandling.Ignore)]
        public bool? Selectable { get; set; }

        /// <summary>
        /// Original custom paper ID
        /// </summary>
        [JsonProperty(PropertyName = "origCustomId", NullValueHandling = NullValueHandling.Ignore)]
        public string OrigCustomId { get; set; }

        /// <summary>
        /// Original master paper ID
        /// </summary>
        [JsonProperty(PropertyName = "origMasterLibId", NullValueHandling = NullValueHandling.Ignore)]
        public string OrigMasterLibId { get; set; }

        /// <summary>
        /// Whether both are the same
        /// </summary>
        /// <param name="paper">Paper information to compare</param>
        /// <returns>true if identical, false if different</returns>
        public bool IsSame(CustomPaperPayload paper)
        {
            // A null argument is treated as a caller error rather than as "different".
            if (paper == null)
            {
                throw new ArgumentNullException(nameof(paper));
            }
            // Core fields compared on every paper. Tray, MQP ranks, selectable flag and the
            // original IDs are never compared, so reassigning a tray does not make two papers
            // differ. Type is compared by EnumValue only and throws if either Type is null.
            bool result = (this.AutoPaperSelect == paper.AutoPaperSelect)
                && (this.Coat == paper.Coat)
                && (this.Color == paper.Color)
                && (this.CustomPaperId == paper.CustomPaperId)
                && (this.CustomPaperName == paper.CustomPaperName)
                && (this.CustomPaperTypeAutoAnalysisParameter == paper.CustomPaperTypeAutoAnalysisParameter)
                && (this.Duplex == paper.Duplex)
                && (this.IndexNum == paper.IndexNum)
                && (this.IndexShift == paper.IndexShift)
                && (this.Punch == paper.Punch)
                && (this.SizeName == paper.SizeName)
                && (this.Texture == paper.Texture)
                && (this.Thickness == paper.Thickness)
                && (this.Type.EnumValue == paper.Type.EnumValue)
                && (this.Weight == paper.Weight)
                ;

            // The remaining checks only matter when the core fields already match.
            if (result)
            {
                // size is custom
                var isCustomSize = paper.SizeName == JsonTypes.Enums.SizeName.CustomSize
                    || paper.SizeName == JsonTypes.Enums.SizeName.CustomLandscape;
                // FreeMain and FreeSub only hold meaning for custom sizes; for a standard size
                // they are ignored even if they differ.
                if (isCustomSize)
                {
                    result = result
                        && (this.FreeMain == paper.FreeMain)
                        && (this.FreeSub == paper.FreeSub)
                        ;
                }

                // if this paper icon is not custom
                if (paper.Icon != null && paper.Icon != JsonTypes.Enums.Icon.CustomPaper)
                {
                    // For a non-custom icon, product and maker name are compared too, since they
                    // belong to that icon's catalog entry.
                    result = result
                        && (this.Icon == paper.Icon) // icon
                        && (this.ProductName == paper.ProductName) // productName
                        && (this.MakerName == paper.MakerName) // makerName
                        ;
                }
                else
                {
                    // When the argument has no icon or the custom icon, this paper must also have
                    // no icon or the custom icon; null and CustomPaper count as equal here. The
                    // check is asymmetric: it is keyed on the argument's icon, not on this one.
                    result = result
                        && (this.Icon == null || this.Icon == JsonTypes.Enums.Icon.CustomPaper);
                }
            }

            return result;
        }
    }
}
