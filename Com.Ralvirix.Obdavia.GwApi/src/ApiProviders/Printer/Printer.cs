/*
 * Defines the enums for printer errors, job state, page description language, color, sides and
 * device status. Each one carries StringEnumConverter, so Newtonsoft.Json reads and writes the
 * EnumMember string, not the member name, wherever the type appears. The strings form the wire
 * format: a member can be renamed without changing JSON, but editing a Value changes both what is
 * written and which input string is accepted.
 */
using System.Runtime.Serialization;
using Com.Ralvirix.Obdavia.GwApi.Commons;
using Com.Ralvirix.Obdavia.GwApi.JsonTypes.Enums;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Com.Ralvirix.Obdavia.GwApi.ApiProviders.Printer
{
    /// <summary>
    /// Declared from FatalError as 0 to Report as 3, so an unset ErrorLevel field holds FatalError.
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    public enum ErrorLevel
    {

        [EnumMember(Value = "fatal_error")]
        FatalError,

        [EnumMember(Value = "error")]
        Error,

        [EnumMember(Value = "warning")]
        Warning,

        [EnumMember(Value = "report")]
        Report,
    }

    /// <summary>
    /// ProcessingStopped is written as processing_stopped; the converter matches the whole string,
    /// so processing and processing_stopped never map to the same member.
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    public enum JobStatus
    {

        [EnumMember(Value = "aborted")]
        Aborted,

        [EnumMember(Value = "canceled")]
        Canceled,

        [EnumMember(Value = "completed")]
        Completed,

        [EnumMember(Value = "pending")]
        Pending,

        [EnumMember(Value = "processing")]
        Processing,

        [EnumMember(Value = "processing_stopped")]
        ProcessingStopped,
    }

    /// <summary>
    /// Each string is the lowercased member name, such as Tiff to tiff, except PjlPcl5e, whose
    /// string pjl_pcl5e adds an underscore.
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    public enum Pdl
    {

        [EnumMember(Value = "pdf")]
        Pdf,

        [EnumMember(Value = "xps")]
        Xps,

        [EnumMember(Value = "rpcs")]
        Rpcs,

        [EnumMember(Value = "pcl")]
        Pcl,

        [EnumMember(Value = "ps")]
        Ps,

        [EnumMember(Value = "tiff")]
        Tiff,

        /// <summary>
        /// PDF wrapped in a PJL header (PjlWriter); GwPrinter sends jobs only in this format.
        /// </summary>
        [EnumMember(Value = "pjl_pcl5e")]
        PjlPcl5e,
    }

    /// <summary>
    /// Multi-word members map to snake_case strings, for example AutoColor to auto_color and
    /// RedAndBlack to red_and_black.
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    public enum PrintColor
    {

        [EnumMember(Value = "auto_color")]
        AutoColor,

        [EnumMember(Value = "monochrome")]
        Monochrome,

        [EnumMember(Value = "color")]
        Color,

        [EnumMember(Value = "red_and_black")]
        RedAndBlack,

        [EnumMember(Value = "two_color")]
        TwoColor,

        [EnumMember(Value = "single_color")]
        SingleColor,
    }

    /// <summary>
    /// MagazineLeft maps to magazine_left and BookletRight to booklet_right; OneSided is member 0
    /// and so the value of an unset field.
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    public enum PrintSide
    {

        [EnumMember(Value = "one_sided")]
        OneSided,

        [EnumMember(Value = "top_to_top")]
        TopToTop,

        [EnumMember(Value = "top_to_bottom")]
        TopToBottom,

        [EnumMember(Value = "magazine_left")]
        MagazineLeft,

        [EnumMember(Value = "magazine_right")]
        MagazineRight,

        [EnumMember(Value = "booklet_left")]
        BookletLeft,

        [EnumMember(Value = "booklet_right")]
        BookletRight,
    }

    /// <summary>
    /// An unset Status field defaults to Idle (value 0), not Unknown; Unknown is only produced by
    /// reading the string unknown.
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    public enum Status
    {

        [EnumMember(Value = "idle")]
        Idle,

        [EnumMember(Value = "maintenance")]
        Maintenance,

        [EnumMember(Value = "processing")]
        Processing,

        [EnumMember(Value = "stopped")]
        Stopped,

        [EnumMember(Value = "unknown")]
        Unknown,
    }
}
