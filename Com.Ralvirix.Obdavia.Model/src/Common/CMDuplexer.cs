using Com.Ralvirix.Obdavia.Model.Enums;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace Com.Ralvirix.Obdavia.Model.Common
{
    /// <summary>
    /// What the duplex unit of a machine can print on both sides for one market area: paper size
    /// codes, media type names ("plain_weight3") and the custom size range in tenths of a
    /// millimetre (X across, Y along the feed). Read from the paper library (class
    /// CM_IOT_FUNCTION, object Duplexer) or built by a factory for machines whose library has none.
    /// </summary>
    public class CMDuplexer
    {
        public CMDuplexer(XElement element)
        {
            this.MarketArea = CMXml.Value(element, "market_area");
            this.CMSizeSupportList = CMXml.IntList(element, "size_support_list");
            this.CMTypeSupportList = CMXml.List(element, "type_support_list");
            this.IsCustomSizeSupported = CMXml.Bool(element, "is_custom_size_supported");
            this.MinXSizeOfAll = CMXml.Int(element, "min_x_size", 0);
            this.MaxXSizeOfAll = CMXml.Int(element, "max_x_size", 0);
            this.MinYSizeOfAll = CMXml.Int(element, "min_y_size", 0);
            this.MaxYSizeOfAll = CMXml.Int(element, "max_y_size", 0);
        }

        /// <summary>
        /// Duplexer that takes the given custom size range, every standard size inside it, and
        /// every weight of the given media types.
        /// </summary>
        internal CMDuplexer(Destination destination, int minX, int maxX, int minY, int maxY, IEnumerable<string> mediaTypes)
        {
            // Same spelling as the library's market areas, e.g. Japan gives "JAPAN".
            this.MarketArea = destination.ToString().ToUpperInvariant();
            this.IsCustomSizeSupported = true;
            this.MinXSizeOfAll = minX;
            this.MaxXSizeOfAll = maxX;
            this.MinYSizeOfAll = minY;
            this.MaxYSizeOfAll = maxY;
            this.CMSizeSupportList = new List<int>();
            foreach (PaperSize size in Enum.GetValues(typeof(PaperSize)))
            {
                double main, sub;
                // Sub is the length across the feed (X), main the length along it (Y).
                if (PaperSizeConversion.GetHWFromPaperSizeCode(size, out main, out sub)
                    && sub >= minX && sub <= maxX && main >= minY && main <= maxY)
                {
                    this.CMSizeSupportList.Add((int)size);
                }
            }
            var weights = Enum.GetValues(typeof(PaperWeightCode)).Cast<PaperWeightCode>()
                .Select(x => PaperWeightName.GetPaperLibName(x)).Where(x => !string.IsNullOrEmpty(x)).Distinct().ToList();
            this.CMTypeSupportList = mediaTypes.SelectMany(t => weights.Select(w => t + "_" + w)).ToList();
        }

        public string MarketArea { get; private set; }

        public List<int> CMSizeSupportList { get; private set; }

        public List<string> CMTypeSupportList { get; private set; }

        public bool IsCustomSizeSupported { get; private set; }

        public int MinXSizeOfAll { get; private set; }

        public int MaxXSizeOfAll { get; private set; }

        public int MinYSizeOfAll { get; private set; }

        public int MaxYSizeOfAll { get; private set; }
    }
}
