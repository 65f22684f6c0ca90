using System.Xml.Linq;

namespace Com.Ralvirix.Obdavia.Model.Common
{
    /// <summary>
    /// A paper type and weight of the paper library (class CM_MEDIA_TYPE), e.g. object name
    /// "plain_weight3" with paper type "plain" and weight "weight3". Weights are in tenths of g/m².
    /// </summary>
    public class CMMediaType
    {
        public CMMediaType(XElement element)
        {
            this.ObjectName = CMXml.Value(element, "object_name");
            this.PaperTypeName = CMXml.Value(element, "paper_type_name");
            this.WeightNumber = CMXml.Value(element, "weight_number");
            this.CMMinWeight = CMXml.Int(element, "min_weight", 0);
            this.CMMaxWeight = CMXml.Int(element, "max_weight", 0);
        }

        public string ObjectName { get; private set; }

        public string PaperTypeName { get; private set; }

        /// <summary>Paper library name of the weight; filled with a default when the library has none.</summary>
        public string WeightNumber { get; set; }

        public int CMMinWeight { get; private set; }

        public int CMMaxWeight { get; private set; }
    }
}
