/*
 * XML-serialized wrapper that carries a single string under the root element InsertString2Pdf, in
 * the child element insertstring.
 */
namespace Com.Ralvirix.Obdavia.Model.Setting
{
    using System;
    using System.Xml.Serialization;

    [Serializable]
    [XmlRoot("InsertString2Pdf")]
    public class InsertString2Pdf
    {
        [XmlElement("insertstring")]
        public string Insertstring { get; set; }
    }
}
