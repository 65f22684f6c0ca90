/*
 * XML-serialized PDF result carrying page width and height, page number, an error code and a count
 * of replaced characters. The element names are lowercase except replacedCharacterCount. Input
 * lacking errorcode keeps the constructor's -1, and other missing numbers stay 0.
 */
namespace Com.Ralvirix.Obdavia.Model.Setting
{
    using System;
    using System.Xml.Serialization;

    [Serializable]
    [XmlRoot("pdfBoxResultParameter")]
    public class pdfBoxResultParameter
    {
        public pdfBoxResultParameter()
        {
            this.ErrorCode = -1; // initialize error code to failure as default
        }

        [XmlElement("pdfwidth")]
        public double PdfWidth { get; set; }

        [XmlElement("pdfheight")]
        public double PdfHeight { get; set; }

        [XmlElement("errorcode")]
        public int ErrorCode { get; set; }

        [XmlElement("pagenumber")]
        public int PageNumber { get; set; }

        [XmlElement("replacedCharacterCount")]
        public int ReplacedCharCount { get; set; }
    }
}
