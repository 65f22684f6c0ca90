/*
 * Names ten paper-weight levels; the StringEnumConverter attribute makes Newtonsoft write and read
 * them as their "paper_weight_" strings.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;
namespace Com.Ralvirix.Obdavia.GwApi.JsonTypes.Enums
{
    /// <summary>
    /// Paper Weight.
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    public enum Weight
    {
        /// <summary>
        /// Each member's numeric value equals its digit, so PaperWeight0 is 0, which is also
        /// default(Weight), and is written as "paper_weight_0".
        /// </summary>
        [EnumMember(Value = "paper_weight_0")]
        PaperWeight0,
        [EnumMember(Value = "paper_weight_1")]
        PaperWeight1,
        [EnumMember(Value = "paper_weight_2")]
        PaperWeight2,
        [EnumMember(Value = "paper_weight_3")]
        PaperWeight3,
        [EnumMember(Value = "paper_weight_4")]
        PaperWeight4,
        [EnumMember(Value = "paper_weight_5")]
        PaperWeight5,
        [EnumMember(Value = "paper_weight_6")]
        PaperWeight6,
        [EnumMember(Value = "paper_weight_7")]
        PaperWeight7,
        [EnumMember(Value = "paper_weight_8")]
        PaperWeight8,
        [EnumMember(Value = "paper_weight_9")]
        PaperWeight9,
    }
}
