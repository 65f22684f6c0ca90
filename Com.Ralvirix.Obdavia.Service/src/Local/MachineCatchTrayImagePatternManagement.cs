using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace Com.Ralvirix.Obdavia.Service.Local
{
    /// <summary>
    /// Output-side blocks of a machine picture, one per finisher or output tray option set.
    /// </summary>
    public class MachineCatchTrayImagePatternManagement
    {
        [XmlElement("CatchTrayImagePattern")]
        public List<CatchTrayImagePattern> CatchTrayImagePatternList { get; set; } = new List<CatchTrayImagePattern>();
    }

    /// <summary>
    /// An output block drawn when the machine has every output tray in OptionList. Blocks are
    /// drawn from left to right by ascending Priority.
    /// </summary>
    public class CatchTrayImagePattern
    {
        public string BlockName { get; set; }

        public int Priority { get; set; }

        [XmlElement("Option")]
        public List<string> OptionList { get; set; } = new List<string>();

        public bool IsThisBlock(IEnumerable<string> outputTrays)
        {
            return outputTrays != null && OptionList.All(outputTrays.Contains);
        }
    }
}
