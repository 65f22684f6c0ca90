/*
 * Holds the V1_0 media grid column widths, one double per column, read from an XML file. Read
 * deserializes the file at the given path through XmlHelper, and the property initializers give
 * the widths that a new instance starts with.
 */
using System;
using System.Xml.Serialization;
using Com.Ralvirix.Obdavia.Utility.Helper;
using log4net;
using Com.Ralvirix.Obdavia.Utility.Constants;
using Com.Ralvirix.Obdavia.Service.Local;

namespace Com.Ralvirix.Obdavia.Service.Compatibility.DisplaySettings.V1_0
{
    /// <summary>
    /// The root element name is MediaDataGridColumnWidth, without the s in the class name; renaming
    /// it would stop existing files from matching.
    /// </summary>
    [Serializable]
    [XmlRoot("MediaDataGridColumnWidth")]
    public class MediaDataGridColumnsWidth
    {
        /// <summary>
        /// Whatever XmlHelper.Deserialize returns or throws, including for a missing file, passes
        /// straight to the caller.
        /// </summary>
        public static MediaDataGridColumnsWidth Read(string path)
        {
            return XmlHelper.Deserialize<MediaDataGridColumnsWidth>(path);
        }

        /// <summary>
        /// The Id column starts at 1.0, far narrower than the 70 to 154 of the other columns.
        /// </summary>
        [XmlElement("IdColumnWidth")]
        public double IdColumnWidth { get; set; } = 1.0;

        [XmlElement("SynchrColumnWidth")]
        public double SynchrColumnWidth { get; set; } = 70.0;

        [XmlElement("MediaNameColumnWidth")]
        public double MediaNameColumnWidth { get; set; } = 140.0;

        [XmlElement("AuthorColumnWidth")]
        public double AuthorColumnWidth { get; set; } = 120.0;

        [XmlElement("SizeColumnWidth")]
        public double SizeColumnWidth { get; set; } = 140.0;

        [XmlElement("WeightColumnWidth")]
        public double WeightColumnWidth { get; set; } = 154.0;

        [XmlElement("ModelColumnWidth")]
        public double ModelColumnWidth { get; set; } = 120.0;

        [XmlElement("StateColumnWidth")]
        public double StateColumnWidth { get; set; } = 120.0;

        [XmlElement("MachineColumnWidth")]
        public double MachineColumnWidth { get; set; } = 120.0;

        [XmlElement("TrayNumberColumnWidth")]
        public double TrayNumberColumnWidth { get; set; } = 126.0;

        [XmlElement("PaperTypeColumnWidth")]
        public double PaperTypeColumnWidth { get; set; } = 126.0;

        [XmlElement("ColorColumnWidth")]
        public double ColorColumnWidth { get; set; } = 120.0;

        [XmlElement("PaperCoatedColumnWidth")]
        public double PaperCoatedColumnWidth { get; set; } = 140.0;

        [XmlElement("TexturedColumnWidth")]
        public double TexturedColumnWidth { get; set; } = 120.0;

        [XmlElement("PunchedColumnWidth")]
        public double PunchedColumnWidth { get; set; } = 120.0;

        [XmlElement("PaperSerialColumnWidth")]
        public double PaperSerialColumnWidth { get; set; } = 100;

        [XmlElement("MasterMediaNameColumnWidth")]
        public double MasterMediaNameColumnWidth { get; set; } = 100;

        [XmlElement("UserSpecific1ColumnWidth")]
        public double UserSpecific1ColumnWidth { get; set; } = 100;

        [XmlElement("UserSpecific2ColumnWidth")]
        public double UserSpecific2ColumnWidth { get; set; } = 100;
    }
}
