/*
 * Base screen choices that XmlSerializer writes as the numeric strings 0 to 13. These strings
 * follow declaration order, so for every attributed member the integer value and the XML text
 * agree.
 */
namespace Com.Ralvirix.Obdavia.Model.Kurofune.Constants
{
    [System.Serializable]
    public enum KurofuneBaseScreen
    {
        [System.Xml.Serialization.XmlEnum("0")]
        BS_NOT_SET,
        
        [System.Xml.Serialization.XmlEnum("1")]
        BS_150_DOT,

        [System.Xml.Serialization.XmlEnum("2")]
        BS_168_DOT,

        [System.Xml.Serialization.XmlEnum("3")]
        BS_168_LINE,

        [System.Xml.Serialization.XmlEnum("4")]
        BS_175_DOT,

        [System.Xml.Serialization.XmlEnum("5")]
        BS_175_LINE,

        [System.Xml.Serialization.XmlEnum("6")]
        BS_200_DOT,

        [System.Xml.Serialization.XmlEnum("7")]
        BS_200_LINE,

        [System.Xml.Serialization.XmlEnum("8")]
        BS_270_DOT,

        [System.Xml.Serialization.XmlEnum("9")]
        BS_270_LINE,

        [System.Xml.Serialization.XmlEnum("10")]
        BS_300_DOT,

        [System.Xml.Serialization.XmlEnum("11")]
        BS_300_LINE,

        [System.Xml.Serialization.XmlEnum("12")]
        BS_FM_SCREEN,

        [System.Xml.Serialization.XmlEnum("13")]
        BS_HYBRID,

        /// <summary>
        /// This member has no XmlEnum attribute, so XmlSerializer writes and reads it under its own
        /// name rather than a number. Its integer value is 14.
        /// </summary>
        BS_INTERFERENCE_REDUCTION
    }
}
