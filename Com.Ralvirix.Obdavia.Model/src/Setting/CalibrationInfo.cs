using System;
using System.Xml.Linq;
using System.Xml.Serialization;

namespace Com.Ralvirix.Obdavia.Model.Setting
{
    /// <summary>
    /// A calibration the machine offers, named by its product ID.
    /// </summary>
    [Serializable]
    public class CalibrationInfo
    {
        public CalibrationInfo()
        {
        }

        /// <summary>
        /// Reads a Calibration element of an older machine settings file.
        /// </summary>
        public CalibrationInfo(XElement element)
        {
            this.ProductID = (string)element.Element("ProductID") ?? string.Empty;
        }

        [XmlElement("ProductID")]
        public string ProductID { get; set; }
    }
}
