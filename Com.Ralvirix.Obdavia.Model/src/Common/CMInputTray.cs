using System.Collections.Generic;
using System.Xml.Linq;

namespace Com.Ralvirix.Obdavia.Model.Common
{
    /// <summary>
    /// An input tray of the paper library (class CM_INPUT_TRAY) for one market area: the paper
    /// sizes and types it takes and its custom size range in tenths of a millimetre (X across,
    /// Y along the feed).
    /// </summary>
    public class CMInputTray
    {
        public CMInputTray(XElement element)
        {
            this.ObjectName = CMXml.Value(element, "object_name");
            this.ParentName = CMXml.Value(element, "parent_name") ?? string.Empty;
            this.MarketArea = CMXml.Value(element, "market_area");
            this.CMSizeSupportList = CMXml.IntList(element, "size_support_list");
            this.CMTypeSupportList = CMXml.List(element, "type_support_list");
            this.CMIsCustomSizeSupported = CMXml.Bool(element, "is_custom_size_supported");
            this.CMMinXSize = CMXml.Int(element, "min_x_size", 0);
            this.CMMaxXSize = CMXml.Int(element, "max_x_size", 0);
            this.CMMinYSize = CMXml.Int(element, "min_y_size", 0);
            this.CMMaxYSize = CMXml.Int(element, "max_y_size", 0);
        }

        /// <summary>Tray object name, e.g. "tray3.LCT.longPaperFeedTray".</summary>
        public string ObjectName { get; private set; }

        /// <summary>Name of the unit holding the tray, e.g. "ANATOLIA_LCT".</summary>
        public string ParentName { get; private set; }

        /// <summary>"JAPAN", "EUROPE", "NORTHAMERICA" or "Unknown".</summary>
        public string MarketArea { get; private set; }

        /// <summary>Paper size codes the tray takes.</summary>
        public List<int> CMSizeSupportList { get; set; }

        /// <summary>Media type object names the tray takes.</summary>
        public List<string> CMTypeSupportList { get; set; }

        public bool CMIsCustomSizeSupported { get; set; }

        public int CMMinXSize { get; set; }

        public int CMMaxXSize { get; set; }

        public int CMMinYSize { get; set; }

        public int CMMaxYSize { get; set; }

        /// <summary>Custom size limits of the tray, after any change made to this copy.</summary>
        public int MinXSizeOfAll { get { return CMMinXSize; } }

        public int MaxXSizeOfAll { get { return CMMaxXSize; } }

        public int MinYSizeOfAll { get { return CMMinYSize; } }

        public int MaxYSizeOfAll { get { return CMMaxYSize; } }

        /// <summary>Copy whose lists can be changed without touching this tray.</summary>
        public CMInputTray Clone()
        {
            var copy = (CMInputTray)this.MemberwiseClone();
            copy.CMSizeSupportList = new List<int>(this.CMSizeSupportList);
            copy.CMTypeSupportList = new List<string>(this.CMTypeSupportList);
            return copy;
        }
    }
}
