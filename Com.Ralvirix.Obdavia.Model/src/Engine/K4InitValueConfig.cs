/*
 * One table row: the initial value for a paper weight and a size band number.
 */
using Com.Ralvirix.Obdavia.Model.Enums;

namespace Com.Ralvirix.Obdavia.Model.Engine
{
    public class K4InitValueConfig
    {
        public PaperWeightCode Weight { get; set; }

        public int PaperTypeSize { get; set; }

        public double InitValue { get; set; }
    }
}
