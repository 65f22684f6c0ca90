using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace Com.Ralvirix.Obdavia.Service.Local
{
    /// <summary>
    /// Input-side blocks of a machine picture, one per set of paper feed trays.
    /// </summary>
    public class MachineFeedTrayImagePatternManagement
    {
        [XmlElement("FeedTrayImagePattern")]
        public List<FeedTrayImagePattern> FeedTrayImagePatternList { get; set; } = new List<FeedTrayImagePattern>();
    }

    /// <summary>
    /// BlockCount copies of a feeder block, drawn when the machine's feed trays (manual and
    /// inserter trays left out) are exactly the trays in OptionList, in any order.
    /// </summary>
    public class FeedTrayImagePattern
    {
        public string BlockName { get; set; }

        public int BlockCount { get; set; }

        [XmlElement("Option")]
        public List<string> OptionList { get; set; } = new List<string>();

        public bool IsThisBlock(IEnumerable<string> inputTrays)
        {
            return inputTrays != null && new HashSet<string>(inputTrays).SetEquals(OptionList);
        }
    }
}
