/*
 * XML-serialized result of a PDF insert, holding a page number and an error code under lowercase
 * element names. XmlSerializer runs the constructor first, so input without errorcode keeps -1.
 */
namespace Com.Ralvirix.Obdavia.Model.Setting
{
    using System;
    using System.Xml.Serialization;

    [Serializable]
    [XmlRoot("pdfBoxInserResultParameter")]
    public class pdfBoxInserResultParameter
    {
        public pdfBoxInserResultParameter()
        {
            this.ErrorCode = -1; // initialize error code to failure as default
        }

        [XmlElement("pagenumber")]
        public int PageNumber { get; set; }

        [XmlElement("errorcode")]
        public int ErrorCode { get; set; }
    }
}
