using System.Xml.Linq;

namespace Com.Ralvirix.Obdavia.Model.Common
{
    /// <summary>
    /// A conversion entry of the paper library (class CM_RIC_CONVERSION_TYPE): the media type name
    /// (ManualType) used for one combination of paper type, coating, punching, texture and colour.
    /// Flags are "CM_BOOL_YES"/"CM_BOOL_NO"; an uncoated paper has Coated "None".
    /// </summary>
    public class CMRicConversionType
    {
        public CMRicConversionType(XElement element)
        {
            this.ManualType = CMXml.Value(element, "manual_type");
            this.PaperType = CMXml.Value(element, "paper_type");
            this.Coated = CMXml.Value(element, "coated");
            this.PrePunched = CMXml.Value(element, "pre_punched");
            this.Textured = CMXml.Value(element, "textured");
            this.Color = CMXml.Value(element, "color");
        }

        public string ManualType { get; private set; }

        public string PaperType { get; private set; }

        public string Coated { get; private set; }

        public string PrePunched { get; private set; }

        public string Textured { get; private set; }

        public string Color { get; private set; }
    }
}
