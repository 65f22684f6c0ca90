/*
 * Defines the string-valued enums for device capability, tray and paper data. Each type carries
 * StringEnumConverter, so Newtonsoft.Json writes and reads every member by its EnumMember string
 * wherever the type appears, with no per-property attribute. The strings, not the C# names, are
 * the wire format: renaming a member is invisible in JSON, while editing a Value changes both the
 * output and which input string matches. The first declared member is value 0 and therefore the
 * default of any unset field of that type.
 */
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Com.Ralvirix.Obdavia.GwApi.JsonTypes.Enums
{
    /// <summary>
    /// Numbered variants put an underscore before the digit, so CoatedPaper2 maps to
    /// coated_paper_2. GlossyPaper's string glossy_paper also appears in PaperType, but the two are
    /// separate types and neither converts into the other.
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    public enum CoatedPaperType
    {

        [EnumMember(Value = "glossy_paper")]
        GlossyPaper,

        [EnumMember(Value = "coated_paper")]
        CoatedPaper,

        [EnumMember(Value = "coated_paper_cad")]
        CoatedPaperCad,

        [EnumMember(Value = "coated_paper_glossy")]
        CoatedPaperGlossy,

        [EnumMember(Value = "coated_paper_glossy_thick_paper")]
        CoatedPaperGlossyThickPaper,

        [EnumMember(Value = "coated_paper_matted")]
        CoatedPaperMatted,

        [EnumMember(Value = "coated_paper_matted_thick_paper")]
        CoatedPaperMattedThickPaper,

        [EnumMember(Value = "coated_paper_high_glossy")]
        CoatedPaperHighGlossy,

        [EnumMember(Value = "coated_paper_2")]
        CoatedPaper2,

        [EnumMember(Value = "coated_paper_3")]
        CoatedPaper3,
    }
    
    

    /// <summary>
    /// Mono is written as mono and FullColor as full_color; these strings differ from PrintColor's
    /// monochrome and color, so the two enums cannot be swapped in JSON.
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    public enum ColorSupported
    {

        [EnumMember(Value = "mono")]
        Mono,

        [EnumMember(Value = "full_color")]
        FullColor,

        [EnumMember(Value = "two_color")]
        TwoColor,
    }
    
    
    /// <summary>
    /// Each of the seven regions maps to a lower snake_case string, for example NorthAmerica to
    /// north_america; Japan is member 0, so an unset Destination field holds Japan rather than an
    /// empty value.
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    public enum Destination
    {

        [EnumMember(Value = "japan")]
        Japan,

        [EnumMember(Value = "north_america")]
        NorthAmerica,

        [EnumMember(Value = "europe")]
        Europe,

        [EnumMember(Value = "china")]
        China,

        [EnumMember(Value = "taiwan")]
        Taiwan,

        [EnumMember(Value = "asia")]
        Asia,

        [EnumMember(Value = "korea")]
        Korea,
    }
    

    /// <summary>
    /// NonTray is member 0 and the default; abbreviations stay lowercase in the strings, so
    /// LctInTray maps to lct_in_tray and LctOutTray to lct_out_tray.
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    public enum FeedTrayType
    {

        [EnumMember(Value = "non_tray")]
        NonTray,

        [EnumMember(Value = "standard_tray")]
        StandardTray,

        [EnumMember(Value = "tandem_tray")]
        TandemTray,

        [EnumMember(Value = "lct_in_tray")]
        LctInTray,

        [EnumMember(Value = "lct_out_tray")]
        LctOutTray,

        [EnumMember(Value = "inserter_tray")]
        InserterTray,

        [EnumMember(Value = "separate_tandem_tray")]
        SeparateTandemTray,

        [EnumMember(Value = "roll_tray")]
        RollTray,

        [EnumMember(Value = "single_paper_tray")]
        SinglePaperTray,

        [EnumMember(Value = "perfect_bind_inserter_tray")]
        PerfectBindInserterTray,

        [EnumMember(Value = "large_capacity_inserter_tray")]
        LargeCapacityInserterTray,

        [EnumMember(Value = "third_party_tray")]
        ThirdPartyTray,
    }
    

    /// <summary>
    /// FromMasterLibMod appends _mod to from_master_lib; since matching is on the whole string,
    /// from_master_lib_mod is never read as FromMasterLib.
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    public enum Icon
    {

        [EnumMember(Value = "master_lib")]
        MasterLib,

        [EnumMember(Value = "custom_paper")]
        CustomPaper,

        [EnumMember(Value = "from_master_lib")]
        FromMasterLib,

        [EnumMember(Value = "from_master_lib_mod")]
        FromMasterLibMod,
    }
    

    /// <summary>
    /// Suffix styles differ and must be kept exactly as written: LargeCapacity2 maps to
    /// large_capacity2 with no underscore before the digit, TrayA maps to trayA with an uppercase
    /// letter, and Tray10 maps to tray10. LargeCapacity, not Auto, is member 0 and so the default.
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    public enum MediaTray
    {

        [EnumMember(Value = "large_capacity")]
        LargeCapacity,

        [EnumMember(Value = "large_capacity2")]
        LargeCapacity2,

        [EnumMember(Value = "large_capacity3")]
        LargeCapacity3,

        [EnumMember(Value = "large_capacity4")]
        LargeCapacity4,

        [EnumMember(Value = "large_capacity5")]
        LargeCapacity5,

        [EnumMember(Value = "auto")]
        Auto,

        [EnumMember(Value = "manual")]
        Manual,

        [EnumMember(Value = "tray1")]
        Tray1,

        [EnumMember(Value = "tray2")]
        Tray2,

        [EnumMember(Value = "tray3")]
        Tray3,

        [EnumMember(Value = "tray4")]
        Tray4,

        [EnumMember(Value = "tray5")]
        Tray5,

        [EnumMember(Value = "tray6")]
        Tray6,

        [EnumMember(Value = "tray7")]
        Tray7,

        [EnumMember(Value = "tray8")]
        Tray8,

        [EnumMember(Value = "tray9")]
        Tray9,

        [EnumMember(Value = "tray10")]
        Tray10,

        /// <summary>
        /// The only string in this enum with an uppercase letter; a value read from trayA is
        /// written back as trayA.
        /// </summary>
        [EnumMember(Value = "trayA")]
        TrayA,

        [EnumMember(Value = "interposer_upper_tray")]
        InterposerUpperTray,

        [EnumMember(Value = "interposer_lower_tray")]
        InterposerLowerTray,

        /// <summary>
        /// The string carries the full perfect_binder_ prefix, the same as
        /// PerfectBinderInterposerLowerTray, whatever the casing of the C# name.
        /// </summary>
        [EnumMember(Value = "perfect_binder_interposer_upper_tray")]
        PerfectbinderInterposerUpperTray,

        [EnumMember(Value = "perfect_binder_interposer_lower_tray")]
        PerfectBinderInterposerLowerTray,

        [EnumMember(Value = "large_capacity_interposer_upper_tray")]
        LargeCapacityInterposerUpperTray,

        [EnumMember(Value = "large_capacity_interposer_lower_tray")]
        LargeCapacityInterposerLowerTray,

        [EnumMember(Value = "extended_tray")]
        ExtendedTray,
    }
    

    /// <summary>
    /// Unlike the snake_case strings elsewhere, these join a lowercase word to an uppercase letter,
    /// so RankB maps to rankB.
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    public enum MqpRnak
    {

        [EnumMember(Value = "rankA")]
        RankA,

        [EnumMember(Value = "rankB")]
        RankB,

        [EnumMember(Value = "rankC")]
        RankC,
    }
    

    /// <summary>
    /// White is member 0 and the default. ColorPaper2 maps to color_paper_2 with an underscore
    /// before the digit, unlike the large_capacity2 form used in MediaTray.
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    public enum PaperColor
    {

        [EnumMember(Value = "white")]
        White,

        [EnumMember(Value = "color_paper")]
        ColorPaper,

        [EnumMember(Value = "ivory")]
        Ivory,

        [EnumMember(Value = "color_multiple")]
        ColorMultiple,

        [EnumMember(Value = "yellow")]
        Yellow,

        [EnumMember(Value = "gray")]
        Gray,

        [EnumMember(Value = "black")]
        Black,

        [EnumMember(Value = "purple")]
        Purple,

        [EnumMember(Value = "blue")]
        Blue,

        [EnumMember(Value = "red")]
        Red,

        [EnumMember(Value = "pink")]
        Pink,

        [EnumMember(Value = "green")]
        Green,

        [EnumMember(Value = "orange")]
        Orange,

        [EnumMember(Value = "color_paper_2")]
        ColorPaper2,

        [EnumMember(Value = "light_blue")]
        LightBlue,

        [EnumMember(Value = "light_green")]
        LightGreen,

        [EnumMember(Value = "water_blue")]
        WaterBlue,

        [EnumMember(Value = "fine_white")]
        FineWhite,

        [EnumMember(Value = "standard_white")]
        StandardWhite,
    }
    

    /// <summary>
    /// Only two values; Vertical is member 0, so an unset direction reads as vertical when written
    /// out.
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    public enum PaperTransportDirection
    {

        [EnumMember(Value = "vertical")]
        Vertical,

        [EnumMember(Value = "horizontal")]
        Horizontal,
    }
    

    /// <summary>
    /// The declared order is not alphabetical, and ThinPaper0, not PlainPaper, is member 0 and so
    /// the default. Because StringEnumConverter accepts integer input by default, inserting a
    /// member mid-list shifts the number of every member after it.
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    public enum PaperType
    {

        [EnumMember(Value = "thin_paper_0")]
        ThinPaper0,

        [EnumMember(Value = "recycled_paper_2")]
        RecycledPaper2,

        [EnumMember(Value = "ncr")]
        Ncr,

        [EnumMember(Value = "ohp_transparency")]
        OhpTransparency,

        [EnumMember(Value = "inkjet_plain_paper")]
        InkjetPlainPaper,

        [EnumMember(Value = "inkjet_hg_plain_paper")]
        InkjetHgPlainPaper,

        [EnumMember(Value = "inkjet_postcard")]
        InkjetPostcard,

        [EnumMember(Value = "cardstock")]
        Cardstock,

        [EnumMember(Value = "clearfile")]
        Clearfile,

        [EnumMember(Value = "tab")]
        Tab,

        [EnumMember(Value = "translucent_paper")]
        TranslucentPaper,

        [EnumMember(Value = "translucent_paper_color")]
        TranslucentPaperColor,

        [EnumMember(Value = "translucent_paper_mono")]
        TranslucentPaperMono,

        [EnumMember(Value = "prepunched_paper")]
        PrepunchedPaper,

        [EnumMember(Value = "film")]
        Film,

        [EnumMember(Value = "photo_glossy")]
        PhotoGlossy,

        [EnumMember(Value = "photo")]
        Photo,

        [EnumMember(Value = "bond_paper")]
        BondPaper,

        [EnumMember(Value = "magnet")]
        Magnet,

        [EnumMember(Value = "film_matted")]
        FilmMatted,

        [EnumMember(Value = "metallic_pearl")]
        MetallicPearl,

        [EnumMember(Value = "label_paper")]
        LabelPaper,

        [EnumMember(Value = "letterhead")]
        Letterhead,

        [EnumMember(Value = "preprinted_paper")]
        PreprintedPaper,

        [EnumMember(Value = "uneven")]
        Uneven,

        [EnumMember(Value = "glossy_film")]
        GlossyFilm,

        [EnumMember(Value = "glossy_paper")]
        GlossyPaper,

        [EnumMember(Value = "thick_paper")]
        ThickPaper,

        [EnumMember(Value = "thick_paper_2")]
        ThickPaper2,

        /// <summary>
        /// Back-side variants add _back_side after any number, so ThickPaper2BackSide maps to
        /// thick_paper_2_back_side, while ThickPaperBackSide has no number and maps to
        /// thick_paper_back_side.
        /// </summary>
        [EnumMember(Value = "thick_paper_2_back_side")]
        ThickPaper2BackSide,

        [EnumMember(Value = "thick_paper_3")]
        ThickPaper3,

        [EnumMember(Value = "thick_paper_3_back_side")]
        ThickPaper3BackSide,

        [EnumMember(Value = "thick_paper_4")]
        ThickPaper4,

        [EnumMember(Value = "thick_paper_4_back_side")]
        ThickPaper4BackSide,

        [EnumMember(Value = "thick_paper_5")]
        ThickPaper5,

        [EnumMember(Value = "thick_paper_5_back_side")]
        ThickPaper5BackSide,

        [EnumMember(Value = "thick_paper_back_side")]
        ThickPaperBackSide,

        [EnumMember(Value = "thick_glossy_paper")]
        ThickGlossyPaper,

        [EnumMember(Value = "synthetic")]
        Synthetic,

        [EnumMember(Value = "recycled_paper")]
        RecycledPaper,

        [EnumMember(Value = "waterproof_paper")]
        WaterproofPaper,

        [EnumMember(Value = "middle_thick_paper")]
        MiddleThickPaper,

        [EnumMember(Value = "middle_thick_paper_back_side")]
        MiddleThickPaperBackSide,

        [EnumMember(Value = "special_paper")]
        SpecialPaper,

        [EnumMember(Value = "special_paper_2")]
        SpecialPaper2,

        [EnumMember(Value = "special_paper_3")]
        SpecialPaper3,

        [EnumMember(Value = "special_paper_4")]
        SpecialPaper4,

        [EnumMember(Value = "special_paper_5")]
        SpecialPaper5,

        [EnumMember(Value = "special_paper_6")]
        SpecialPaper6,

        /// <summary>
        /// ThinPaper (thin_paper) and ThinPaper0 (thin_paper_0) are separate members; the strings
        /// must match exactly, so neither is read as the other.
        /// </summary>
        [EnumMember(Value = "thin_paper")]
        ThinPaper,

        [EnumMember(Value = "plain_paper")]
        PlainPaper,

        [EnumMember(Value = "plain_paper_2")]
        PlainPaper2,

        [EnumMember(Value = "plain_paper_2_back_side")]
        PlainPaper2BackSide,

        [EnumMember(Value = "plain_paper_back_side")]
        PlainPaperBackSide,

        [EnumMember(Value = "envelope")]
        Envelope,

        [EnumMember(Value = "postcard")]
        Postcard,

        [EnumMember(Value = "back_copied_paper")]
        BackCopiedPaper,

        [EnumMember(Value = "vlbp")]
        Vlbp,

        [EnumMember(Value = "pure_pulp_paper")]
        PurePulpPaper,

        /// <summary>
        /// GlossyPaper3000 is a member of its own; glossy_paper_3000 never matches GlossyPaper,
        /// whose string is glossy_paper.
        /// </summary>
        [EnumMember(Value = "glossy_paper_3000")]
        GlossyPaper3000,
    }
}
