/*
 * Lists every page-size identifier this API exchanges, tying each C# member to one exact JSON
 * string through its EnumMember value. The StringEnumConverter attribute on the type makes
 * Newtonsoft write a member as that string rather than as its integer, and read such a string back
 * into the member; an unrecognized string makes deserialization throw. Most sizes appear as an
 * adjacent pair, a base string and the same string with "_landscape" appended, so within such a
 * pair the landscape member's numeric value is one higher. Numeric values come from declaration
 * order only, running from 0 for the first member to 238 for the last.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;
namespace Com.Ralvirix.Obdavia.GwApi.JsonTypes.Enums
{
    /// <summary>
    /// SizeName page name.
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    public enum SizeName
    {
        /// <summary>
        /// Being first, Auto has value 0, which is also default(SizeName): a field or property of
        /// this type that was never assigned holds Auto and is written out as "auto" unless the
        /// serializer settings skip default values.
        /// </summary>
        [EnumMember(Value = "auto")]
        Auto,
        /// <summary>
        /// Values are implicit and positional: C is 1, CLandscape 2, CustomLandscape 3, CustomSize
        /// 4. Inserting a member anywhere above the end shifts every later value by one; the JSON
        /// strings stay the same, but anything that stores or compares the integers would then read
        /// a different size.
        /// </summary>
        [EnumMember(Value = "c")]
        C,
        [EnumMember(Value = "c_landscape")]
        CLandscape,
        /// <summary>
        /// The two custom entries break the base-plus-suffix pattern: the landscape string is
        /// "custom_landscape", not "custom_size_landscape", and it is declared before its portrait
        /// partner. Building a landscape string by appending "_landscape" to "custom_size" gives a
        /// string that matches no member.
        /// </summary>
        [EnumMember(Value = "custom_landscape")]
        CustomLandscape,
        [EnumMember(Value = "custom_size")]
        CustomSize,
        [EnumMember(Value = "d")]
        D,
        [EnumMember(Value = "d_landscape")]
        DLandscape,
        [EnumMember(Value = "dl_env")]
        DlEnv,
        [EnumMember(Value = "dl_env_landscape")]
        DlEnvLandscape,
        [EnumMember(Value = "e")]
        E,
        [EnumMember(Value = "e_landscape")]
        ELandscape,
        [EnumMember(Value = "executive")]
        Executive,
        [EnumMember(Value = "executive_landscape")]
        ExecutiveLandscape,
        [EnumMember(Value = "invoice")]
        Invoice,
        [EnumMember(Value = "invoice_landscape")]
        InvoiceLandscape,
        [EnumMember(Value = "iso_a0")]
        IsoA0,
        [EnumMember(Value = "iso_a0_landscape")]
        IsoA0Landscape,
        [EnumMember(Value = "iso_a1")]
        IsoA1,
        [EnumMember(Value = "iso_a1_landscape")]
        IsoA1Landscape,
        [EnumMember(Value = "iso_a2")]
        IsoA2,
        [EnumMember(Value = "iso_a2_landscape")]
        IsoA2Landscape,
        [EnumMember(Value = "iso_a3")]
        IsoA3,
        [EnumMember(Value = "iso_a3_landscape")]
        IsoA3Landscape,
        /// <summary>
        /// The pair values show the adjacency rule: IsoA4 is 23 and IsoA4Landscape is 24. Landscape
        /// equals portrait plus one only because each pair is declared side by side; the arithmetic
        /// does not hold for CustomSize, Ledger or the single entries further down.
        /// </summary>
        [EnumMember(Value = "iso_a4")]
        IsoA4,
        [EnumMember(Value = "iso_a4_landscape")]
        IsoA4Landscape,
        [EnumMember(Value = "iso_a5")]
        IsoA5,
        [EnumMember(Value = "iso_a5_landscape")]
        IsoA5Landscape,
        [EnumMember(Value = "iso_a6")]
        IsoA6,
        [EnumMember(Value = "iso_a6_landscape")]
        IsoA6Landscape,
        [EnumMember(Value = "iso_a7")]
        IsoA7,
        [EnumMember(Value = "iso_a7_landscape")]
        IsoA7Landscape,
        [EnumMember(Value = "iso_c5")]
        IsoC5,
        [EnumMember(Value = "iso_c5_landscape")]
        IsoC5Landscape,
        [EnumMember(Value = "iso_c6")]
        IsoC6,
        [EnumMember(Value = "iso_c6_landscape")]
        IsoC6Landscape,
        [EnumMember(Value = "japanese_double_post")]
        JapaneseDoublePost,
        [EnumMember(Value = "japanese_double_post_landscape")]
        JapaneseDoublePostLandscape,
        [EnumMember(Value = "japanese_env_3")]
        JapaneseEnv3,
        [EnumMember(Value = "japanese_env_3_landscape")]
        JapaneseEnv3Landscape,
        [EnumMember(Value = "japanese_env_4")]
        JapaneseEnv4,
        [EnumMember(Value = "japanese_env_4_landscape")]
        JapaneseEnv4Landscape,
        [EnumMember(Value = "japanese_postcard")]
        JapanesePostcard,
        [EnumMember(Value = "japanese_postcard_landscape")]
        JapanesePostcardLandscape,
        [EnumMember(Value = "jis_b0")]
        JisB0,
        [EnumMember(Value = "jis_b0_landscape")]
        JisB0Landscape,
        [EnumMember(Value = "jis_b1")]
        JisB1,
        [EnumMember(Value = "jis_b1_landscape")]
        JisB1Landscape,
        [EnumMember(Value = "jis_b2")]
        JisB2,
        [EnumMember(Value = "jis_b2_landscape")]
        JisB2Landscape,
        [EnumMember(Value = "jis_b3")]
        JisB3,
        [EnumMember(Value = "jis_b3_landscape")]
        JisB3Landscape,
        [EnumMember(Value = "jis_b4")]
        JisB4,
        [EnumMember(Value = "jis_b4_landscape")]
        JisB4Landscape,
        [EnumMember(Value = "jis_b5")]
        JisB5,
        [EnumMember(Value = "jis_b5_landscape")]
        JisB5Landscape,
        [EnumMember(Value = "jis_b6")]
        JisB6,
        [EnumMember(Value = "jis_b6_landscape")]
        JisB6Landscape,
        [EnumMember(Value = "jis_b7")]
        JisB7,
        [EnumMember(Value = "jis_b7_landscape")]
        JisB7Landscape,
        [EnumMember(Value = "kaku_2_env")]
        Kaku2Env,
        [EnumMember(Value = "kaku_2_env_landscape")]
        Kaku2EnvLandscape,
        /// <summary>
        /// Ledger stands alone: there is no "ledger_landscape" member, so a JSON value of that form
        /// fails to deserialize, unlike "size_11x17_landscape" further down.
        /// </summary>
        [EnumMember(Value = "ledger")]
        Ledger,
        [EnumMember(Value = "lib6")]
        Lib6,
        [EnumMember(Value = "lib6_landscape")]
        Lib6Landscape,
        [EnumMember(Value = "lib8")]
        Lib8,
        [EnumMember(Value = "lib8_landscape")]
        Lib8Landscape,
        /// <summary>
        /// The monarch entries come before the mexico entries, so declaration order is not sorted
        /// by string; a lookup that assumes sorted order, such as a binary search over the members,
        /// would miss entries.
        /// </summary>
        [EnumMember(Value = "monarch_envelope")]
        MonarchEnvelope,
        [EnumMember(Value = "monarch_envelope_landscape")]
        MonarchEnvelopeLandscape,
        [EnumMember(Value = "mexico_oficio")]
        MexicoOficio,
        [EnumMember(Value = "mexico_oficio_landscape")]
        MexicoOficioLandscape,
        [EnumMember(Value = "na_10x14_envelope")]
        Na10x14Envelope,
        [EnumMember(Value = "na_10x14_envelope_landscape")]
        Na10x14EnvelopeLandscape,
        [EnumMember(Value = "na_10x15_envelope")]
        Na10x15Envelope,
        [EnumMember(Value = "na_10x15_envelope_landscape")]
        Na10x15EnvelopeLandscape,
        [EnumMember(Value = "na_8x10")]
        Na8x10,
        [EnumMember(Value = "na_8x10_landscape")]
        Na8x10Landscape,
        [EnumMember(Value = "na_9x12_envelope")]
        Na9x12Envelope,
        [EnumMember(Value = "na_9x12_envelope_landscape")]
        Na9x12EnvelopeLandscape,
        [EnumMember(Value = "na_legal")]
        NaLegal,
        [EnumMember(Value = "na_legal_landscape")]
        NaLegalLandscape,
        [EnumMember(Value = "na_letter")]
        NaLetter,
        [EnumMember(Value = "na_letter_landscape")]
        NaLetterLandscape,
        [EnumMember(Value = "na_number_10_envelope")]
        NaNumber10Envelope,
        [EnumMember(Value = "na_number_10_envelope_landscape")]
        NaNumber10EnvelopeLandscape,
        /// <summary>
        /// From here through RollEng8hinchWidth, each entry names a width only and has no
        /// "_landscape" twin. Units are part of the string and vary between mm and inch, so the
        /// strings must be copied exactly when adding or matching such a size.
        /// </summary>
        [EnumMember(Value = "roll_182mm_width")]
        Roll182mmWidth,
        [EnumMember(Value = "roll_14inch_width")]
        Roll14inchWidth,
        [EnumMember(Value = "roll_15inch_width")]
        Roll15inchWidth,
        [EnumMember(Value = "roll_30inch_width")]
        Roll30inchWidth,
        [EnumMember(Value = "roll_490mm_width")]
        Roll490mmWidth,
        [EnumMember(Value = "roll_620mm_width")]
        Roll620mmWidth,
        [EnumMember(Value = "roll_625mm_width")]
        Roll625mmWidth,
        [EnumMember(Value = "roll_680mm_width")]
        Roll680mmWidth,
        [EnumMember(Value = "roll_707mm_width")]
        Roll707mmWidth,
        [EnumMember(Value = "roll_a0_width")]
        RollA0Width,
        [EnumMember(Value = "roll_a1_width")]
        RollA1Width,
        [EnumMember(Value = "roll_a2_width")]
        RollA2Width,
        [EnumMember(Value = "roll_a3_width")]
        RollA3Width,
        [EnumMember(Value = "roll_a4_width")]
        RollA4Width,
        [EnumMember(Value = "roll_arch_12inch_width")]
        RollArch12inchWidth,
        [EnumMember(Value = "roll_arch_18inch_width")]
        RollArch18inchWidth,
        [EnumMember(Value = "roll_arch_24inch_width")]
        RollArch24inchWidth,
        /// <summary>
        /// This string carries two measures, and the member name keeps both; shortening either one
        /// changes which JSON string it accepts.
        /// </summary>
        [EnumMember(Value = "roll_arch_36inch_914mm_width")]
        RollArch36inch914mmWidth,
        /// <summary>
        /// Unlike its neighbours, this string has an underscore between the number and "inch",
        /// which shows in the member name as a capital I; "roll_arch_9inch_width" would not match
        /// it.
        /// </summary>
        [EnumMember(Value = "roll_arch_9_inch_width")]
        RollArch9InchWidth,
        [EnumMember(Value = "roll_b1_jis_width")]
        RollB1JisWidth,
        [EnumMember(Value = "roll_b2_jis_width")]
        RollB2JisWidth,
        [EnumMember(Value = "roll_b3_jis_width")]
        RollB3JisWidth,
        [EnumMember(Value = "roll_b4_jis_width")]
        RollB4JisWidth,
        [EnumMember(Value = "roll_eng_11inch_width")]
        RollEng11inchWidth,
        [EnumMember(Value = "roll_eng_17inch_width")]
        RollEng17inchWidth,
        [EnumMember(Value = "roll_eng_22inch_width")]
        RollEng22inchWidth,
        [EnumMember(Value = "roll_eng_34inch_width")]
        RollEng34inchWidth,
        [EnumMember(Value = "roll_eng_8hinch_width")]
        RollEng8hinchWidth,
        [EnumMember(Value = "size_11x14")]
        Size11x14,
        [EnumMember(Value = "size_11x14_landscape")]
        Size11x14Landscape,
        [EnumMember(Value = "size_11x15")]
        Size11x15,
        [EnumMember(Value = "size_11x15_landscape")]
        Size11x15Landscape,
        [EnumMember(Value = "size_11x17")]
        Size11x17,
        [EnumMember(Value = "size_11x17_landscape")]
        Size11x17Landscape,
        /// <summary>
        /// Turning the string into a member name drops the underscores, so Size126x185 (value 118)
        /// hides where "12_6" and "18_5" split; the EnumMember value, not the name, is what must
        /// match the JSON.
        /// </summary>
        [EnumMember(Value = "size_12_6x18_5")]
        Size126x185,
        [EnumMember(Value = "size_12_6x18_5_landscape")]
        Size126x185Landscape,
        [EnumMember(Value = "size_12_6x19_2")]
        Size126x192,
        [EnumMember(Value = "size_12_6x19_2_landscape")]
        Size126x192Landscape,
        [EnumMember(Value = "size_12x14h")]
        Size12x14h,
        [EnumMember(Value = "size_12x14h_landscape")]
        Size12x14hLandscape,
        [EnumMember(Value = "size_12x18")]
        Size12x18,
        [EnumMember(Value = "size_12x18_landscape")]
        Size12x18Landscape,
        [EnumMember(Value = "size_13x18")]
        Size13x18,
        [EnumMember(Value = "size_13x18_landscape")]
        Size13x18Landscape,
        [EnumMember(Value = "size_13x19")]
        Size13x19,
        [EnumMember(Value = "size_13x19_landscape")]
        Size13x19Landscape,
        [EnumMember(Value = "size_13x19q")]
        Size13x19q,
        [EnumMember(Value = "size_13x19q_landscape")]
        Size13x19qLandscape,
        [EnumMember(Value = "size_15x20")]
        Size15x20,
        [EnumMember(Value = "size_15x20_landscape")]
        Size15x20Landscape,
        [EnumMember(Value = "size_16k")]
        Size16k,
        [EnumMember(Value = "size_16k_landscape")]
        Size16kLandscape,
        [EnumMember(Value = "size_170x210mm")]
        Size170x210mm,
        [EnumMember(Value = "size_170x210mm_landscape")]
        Size170x210mmLandscape,
        [EnumMember(Value = "size_18x24")]
        Size18x24,
        [EnumMember(Value = "size_18x24_landscape")]
        Size18x24Landscape,
        /// <summary>
        /// Size210x170mm and Size170x210mm are distinct members with distinct strings, each with
        /// its own landscape twin; the converter treats the digits as text and never compares them
        /// as dimensions.
        /// </summary>
        [EnumMember(Value = "size_210x170mm")]
        Size210x170mm,
        [EnumMember(Value = "size_210x170mm_landscape")]
        Size210x170mmLandscape,
        [EnumMember(Value = "size_210x182mm")]
        Size210x182mm,
        [EnumMember(Value = "size_210x182mm_landscape")]
        Size210x182mmLandscape,
        [EnumMember(Value = "size_210x340mm")]
        Size210x340mm,
        [EnumMember(Value = "size_210x340mm_landscape")]
        Size210x340mmLandscape,
        [EnumMember(Value = "size_21x30")]
        Size21x30,
        [EnumMember(Value = "size_21x30_landscape")]
        Size21x30Landscape,
        [EnumMember(Value = "size_226x310mm")]
        Size226x310mm,
        [EnumMember(Value = "size_226x310mm_landscape")]
        Size226x310mmLandscape,
        [EnumMember(Value = "size_24x36")]
        Size24x36,
        [EnumMember(Value = "size_24x36_landscape")]
        Size24x36Landscape,
        [EnumMember(Value = "size_267x388mm")]
        Size267x388mm,
        [EnumMember(Value = "size_267x388mm_landscape")]
        Size267x388mmLandscape,
        [EnumMember(Value = "size_30x42")]
        Size30x42,
        [EnumMember(Value = "size_30x42_landscape")]
        Size30x42Landscape,
        [EnumMember(Value = "size_310x432mm")]
        Size310x432mm,
        [EnumMember(Value = "size_310x432mm_landscape")]
        Size310x432mmLandscape,
        [EnumMember(Value = "size_36x48")]
        Size36x48,
        [EnumMember(Value = "size_36x48_landscape")]
        Size36x48Landscape,
        /// <summary>
        /// These four width-only entries follow the roll entries' rule of having no landscape twin.
        /// </summary>
        [EnumMember(Value = "size_440mm_width")]
        Size440mmWidth,
        [EnumMember(Value = "size_660mm_width")]
        Size660mmWidth,
        [EnumMember(Value = "size_800mm_width")]
        Size800mmWidth,
        [EnumMember(Value = "size_880mm_width")]
        Size880mmWidth,
        [EnumMember(Value = "size_8hx12")]
        Size8hx12,
        [EnumMember(Value = "size_8hx12_landscape")]
        Size8hx12Landscape,
        [EnumMember(Value = "size_8hx13")]
        Size8hx13,
        [EnumMember(Value = "size_8hx13_landscape")]
        Size8hx13Landscape,
        [EnumMember(Value = "size_8k")]
        Size8k,
        [EnumMember(Value = "size_8k_landscape")]
        Size8kLandscape,
        [EnumMember(Value = "size_8qx13")]
        Size8qx13,
        [EnumMember(Value = "size_8qx13_landscape")]
        Size8qx13Landscape,
        [EnumMember(Value = "size_8qx14")]
        Size8qx14,
        [EnumMember(Value = "size_8qx14_landscape")]
        Size8qx14Landscape,
        [EnumMember(Value = "size_8x10h")]
        Size8x10h,
        [EnumMember(Value = "size_8x10h_landscape")]
        Size8x10hLandscape,
        [EnumMember(Value = "size_8x13")]
        Size8x13,
        [EnumMember(Value = "size_8x13_landscape")]
        Size8x13Landscape,
        [EnumMember(Value = "size_9hx11")]
        Size9hx11,
        [EnumMember(Value = "size_9hx11_landscape")]
        Size9hx11Landscape,
        [EnumMember(Value = "sra3")]
        Sra3,
        [EnumMember(Value = "sra3_landscape")]
        Sra3Landscape,
        [EnumMember(Value = "sra4")]
        Sra4,
        [EnumMember(Value = "sra4_landscape")]
        Sra4Landscape,
        [EnumMember(Value = "yoh_4_env")]
        Yoh4Env,
        [EnumMember(Value = "yoh_4_env_landscape")]
        Yoh4EnvLandscape,
        [EnumMember(Value = "yoh_chou_3_env")]
        YohChou3Env,
        [EnumMember(Value = "yoh_chou_3_env_landscape")]
        YohChou3EnvLandscape,
        /// <summary>
        /// From Kiku4 on, entries no longer follow the string order of the earlier list. Appending
        /// a new size after the last member is the one place that leaves every existing numeric
        /// value unchanged.
        /// </summary>
        [EnumMember(Value = "kiku_4")]
        Kiku4,
        [EnumMember(Value = "kiku_4_landscape")]
        Kiku4Landscape,
        [EnumMember(Value = "a3_nobi")]
        A3Nobi,
        [EnumMember(Value = "a3_nobi_landscape")]
        A3NobiLandscape,
        [EnumMember(Value = "postcard_standard")]
        PostcardStandard,
        [EnumMember(Value = "postcard_standard_landscape")]
        PostcardStandardLandscape,
        [EnumMember(Value = "postcard_oversized")]
        PostcardOversized,
        [EnumMember(Value = "postcard_oversized_landscape")]
        PostcardOversizedLandscape,
        /// <summary>
        /// Of the three metric entries here, only the 625x880mm size has a landscape twin;
        /// Size880x1189mm and Size765x1085mm are single entries.
        /// </summary>
        [EnumMember(Value = "size_880x1189mm")]
        Size880x1189mm,
        [EnumMember(Value = "size_765x1085mm")]
        Size765x1085mm,
        [EnumMember(Value = "size_625x880mm")]
        Size625x880mm,
        [EnumMember(Value = "size_625x880mm_landscape")]
        Size625x880mmLandscape,
        /// <summary>
        /// Free, DH/DI/DJ and Japanese envelope sizes the tool maps one to one (GwMediaMapper);
        /// each is a single entry with no "_landscape" twin.
        /// </summary>
        [EnumMember(Value = "free_size")]
        FreeSize,
        /// <summary>
        /// Numbering runs straight through the summary above: FreeSize is 200 and Dh27 is 201. The
        /// 27 and 24 variants of each letter group are separate members with separate strings.
        /// </summary>
        [EnumMember(Value = "dh27")]
        Dh27,
        [EnumMember(Value = "dh24")]
        Dh24,
        [EnumMember(Value = "di27")]
        Di27,
        [EnumMember(Value = "di24")]
        Di24,
        [EnumMember(Value = "dj27")]
        Dj27,
        [EnumMember(Value = "dj24")]
        Dj24,
        /// <summary>
        /// OtherSize, like FreeSize, is an ordinary member: the converter gives neither a catch-all
        /// role, so a JSON string missing from this list still fails instead of falling back to
        /// either.
        /// </summary>
        [EnumMember(Value = "other_size")]
        OtherSize,
        [EnumMember(Value = "yoh_0_env")]
        Yoh0Env,
        [EnumMember(Value = "yoh_2_env")]
        Yoh2Env,
        [EnumMember(Value = "yoh_6_env")]
        Yoh6Env,
        [EnumMember(Value = "yoh_12_env")]
        Yoh12Env,
        /// <summary>
        /// YohEnv carries no number and is its own member, separate from the numbered yoh entries
        /// and from the YohChou3Env pair above.
        /// </summary>
        [EnumMember(Value = "yoh_env")]
        YohEnv,
        [EnumMember(Value = "yoh_gai_env")]
        YohGaiEnv,
        [EnumMember(Value = "japanese_env_0")]
        JapaneseEnv0,
        [EnumMember(Value = "japanese_env_2")]
        JapaneseEnv2,
        [EnumMember(Value = "japanese_env_5")]
        JapaneseEnv5,
        [EnumMember(Value = "japanese_env_12")]
        JapaneseEnv12,
        [EnumMember(Value = "ei_chou_3_env")]
        EiChou3Env,
        [EnumMember(Value = "chou_gai_env")]
        ChouGaiEnv,
        [EnumMember(Value = "kaku_0_env")]
        Kaku0Env,
        [EnumMember(Value = "kaku_3_env")]
        Kaku3Env,
        [EnumMember(Value = "kaku_6_env")]
        Kaku6Env,
        [EnumMember(Value = "kaku_8_env")]
        Kaku8Env,
        /// <summary>
        /// Kaku2Env, declared earlier, has a landscape twin, but the kaku entries in this block,
        /// including Kaku20Env, Kaku2Shiki2Env and Kaku2YohEnv, have none; each string here maps to
        /// exactly one member.
        /// </summary>
        [EnumMember(Value = "kaku_20_env")]
        Kaku20Env,
        [EnumMember(Value = "kaku_2_shiki_2_env")]
        Kaku2Shiki2Env,
        [EnumMember(Value = "kaku_2_yoh_env")]
        Kaku2YohEnv,
        [EnumMember(Value = "kaku_a3_env")]
        KakuA3Env,
        [EnumMember(Value = "kaku_a4_env")]
        KakuA4Env,
        [EnumMember(Value = "kaku_a4_yoh_env")]
        KakuA4YohEnv,
        [EnumMember(Value = "kaku_a5_yoh_env")]
        KakuA5YohEnv,
        [EnumMember(Value = "kaku_a6_yoh_env")]
        KakuA6YohEnv,
        [EnumMember(Value = "kaku_6_a4_env")]
        Kaku6A4Env,
        [EnumMember(Value = "kaku_7_a3_env")]
        Kaku7A3Env,
        [EnumMember(Value = "kaku_8_b3_env")]
        Kaku8B3Env,
        [EnumMember(Value = "kaku_b_env")]
        KakuBEnv,
        [EnumMember(Value = "kaku_gai_env")]
        KakuGaiEnv,
        [EnumMember(Value = "keichou_env")]
        KeichouEnv,
        /// <summary>
        /// WesternEnv is the last member, with value 238, giving 239 members in all; the trailing
        /// comma after it lets a new member be appended without touching this line.
        /// </summary>
        [EnumMember(Value = "western_env")]
        WesternEnv,
    }
}
