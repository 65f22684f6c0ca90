using Com.Ralvirix.Obdavia.Lang.Properties;
using Com.Ralvirix.Obdavia.Model.Enums;
using Com.Ralvirix.Obdavia.Utility;
using Com.Ralvirix.Obdavia.Utility.Constants;
using Com.Ralvirix.Obdavia.Utility.Helper;
using System;
using System.IO;
using System.Xml.Linq;
using System.Xml.Serialization;

namespace Com.Ralvirix.Obdavia.Model.TestChart
{
    /// <summary>
    /// One test chart PDF and its thumbnail. Preset charts live in the preset folder, user charts
    /// in the user PDF folder; both resources are stored as bare file names.
    /// </summary>
    [Serializable]
    public class TestChartInfo
    {
        public TestChartInfo()
        {
        }

        /// <summary>
        /// Reads an entry of an older settings file; missing elements keep their defaults.
        /// </summary>
        public TestChartInfo(XElement element)
        {
            this.Guid = XmlHelper.ParseElementValue<string>(element, "Guid", null);
            this.TestChartName = XmlHelper.ParseElementValue<string>(element, "TestChartName", string.Empty);
            this.TestChartFile = XmlHelper.ParseElementValue<string>(element, "TestChartFile", string.Empty);
            this.PdfResource = XmlHelper.ParseElementValue<string>(element, "PdfResource", string.Empty);
            this.ThumbnailResource = XmlHelper.ParseElementValue<string>(element, "ThumbnailResource", string.Empty);
            this.Type = XmlHelper.ParseElementValue(element, "Type", TestChartType.UserSpecified);
            this.Status = XmlHelper.ParseElementValue(element, "Status", TestChartStatus.Created);
            this.PdfWidth = XmlHelper.ParseElementValue(element, "PdfWidth", 0d);
            this.PdfHeight = XmlHelper.ParseElementValue(element, "PdfHeight", 0d);
            this.PdfPageNumber = XmlHelper.ParseElementValue(element, "PdfPageNumber", 0);
        }

        [XmlElement("Guid")]
        public string Guid { get; set; }

        [XmlElement("TestChartName")]
        public string TestChartName { get; set; }

        /// <summary>Path of the PDF the user picked; the chart itself uses a copy.</summary>
        [XmlElement("TestChartFile")]
        public string TestChartFile { get; set; }

        /// <summary>File name of the chart PDF.</summary>
        [XmlElement("PdfResource")]
        public string PdfResource { get; set; }

        /// <summary>File name of the thumbnail PNG.</summary>
        [XmlElement("ThumbnailResource")]
        public string ThumbnailResource { get; set; }

        [XmlElement("Type")]
        public TestChartType Type { get; set; }

        [XmlElement("Status")]
        public TestChartStatus Status { get; set; }

        /// <summary>Page width in millimetres.</summary>
        [XmlElement("PdfWidth")]
        public double PdfWidth { get; set; }

        /// <summary>Page height in millimetres.</summary>
        [XmlElement("PdfHeight")]
        public double PdfHeight { get; set; }

        [XmlElement("PdfPageNumber")]
        public int PdfPageNumber { get; set; }

        /// <summary>Page size for display, e.g. "210 x 297 mm".</summary>
        [XmlIgnore]
        public string DisplaySize
        {
            get
            {
                return string.Format("{0} x {1} {2}", ConvertDouble.ToString(CommonUtils.ToRoundDown(PdfWidth, 1)),
                    ConvertDouble.ToString(CommonUtils.ToRoundDown(PdfHeight, 1)), Resources.DisplayUnitMM);
            }
        }

        public string GetPdfPath()
        {
            return Path.Combine(GetFolder(), PdfResource ?? string.Empty);
        }

        public string GetThumbnailPath()
        {
            return Path.Combine(GetFolder(), ThumbnailResource ?? string.Empty);
        }

        private string GetFolder()
        {
            return Type == TestChartType.Preset ? CommonConstants.PDF_PRESET_FOLDER : CommonConstants.PDF_USER_FOLDER;
        }

        public TestChartInfo Clone()
        {
            return (TestChartInfo)this.MemberwiseClone();
        }

        /// <summary>
        /// Checks the values an edited or converted file may have broken.
        /// </summary>
        public void Validate()
        {
            dev.Check(Enum.IsDefined(typeof(TestChartType), this.Type), "Type", "Type in-corrected");
            dev.Check(Enum.IsDefined(typeof(TestChartStatus), this.Status), "Status", "Status in-corrected");
            dev.Check(!string.IsNullOrEmpty(this.PdfResource), "PdfResource", "PdfResource is empty");
        }
    }
}
