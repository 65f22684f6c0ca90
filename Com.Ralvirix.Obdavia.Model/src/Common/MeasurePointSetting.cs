using System;
using System.Xml.Serialization;

namespace Com.Ralvirix.Obdavia.Model.Common
{
    /// <summary>
    /// Positions of the measuring points on the image position chart, in millimetres: the length L
    /// and the four point pairs A/E, B/F, C/G and D/H.
    /// </summary>
    [Serializable]
    [XmlRoot("MeasurePointSetting")]
    public class MeasurePointSetting : ICloneable
    {
        [XmlElement("MeasurePointL")]
        public double MeasurePointL { get; set; } = 450;

        [XmlElement("MeasurePointAE")]
        public double MeasurePointAE { get; set; } = 15;

        [XmlElement("MeasurePointBF")]
        public double MeasurePointBF { get; set; } = 400;

        [XmlElement("MeasurePointCG")]
        public double MeasurePointCG { get; set; } = 20;

        [XmlElement("MeasurePointDH")]
        public double MeasurePointDH { get; set; } = 280;

        public object Clone()
        {
            return this.MemberwiseClone();
        }

        /// <summary>Takes over all points of another setting.</summary>
        public void CopyFrom(MeasurePointSetting other)
        {
            this.MeasurePointL = other.MeasurePointL;
            this.MeasurePointAE = other.MeasurePointAE;
            this.MeasurePointBF = other.MeasurePointBF;
            this.MeasurePointCG = other.MeasurePointCG;
            this.MeasurePointDH = other.MeasurePointDH;
        }
    }
}
