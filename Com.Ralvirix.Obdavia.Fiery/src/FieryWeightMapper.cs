/*
 * Turns a paper weight code into a "min_max" string for the EFRest API. It looks the code up in a
 * fixed table of integer ranges and falls back to one default range for any code the table lacks.
 * Neighboring table ranges share endpoints, so 63 is both the top of D64g and the bottom of E80g.
 */
using System.Collections.Generic;
using Com.Ralvirix.Obdavia.Model.Enums;

namespace Com.Ralvirix.Obdavia.Fiery
{
    internal class FieryWeightMapper
    {
        /// <summary>
        /// Enable a mapping between Standard Weight Range ints to a format acceptable by EFRest API.
        /// </summary>
        private static readonly Dictionary<PaperWeightCode, Range<int>> _weightMap = new Dictionary<PaperWeightCode, Range<int>>
        {
            {PaperWeightCode.D64g, new Range<int>(52, 63)},
            {PaperWeightCode.E80g, new Range<int>(63, 80)},
            {PaperWeightCode.F105g, new Range<int>(80, 105)},
            {PaperWeightCode.G157g, new Range<int>(105, 163)},
            {PaperWeightCode.H216g, new Range<int>(163, 220)},
            {PaperWeightCode.I256g, new Range<int>(220, 256)},
            {PaperWeightCode.J300g, new Range<int>(256, 300)},
            {PaperWeightCode.K350g, new Range<int>(300, 360)},
            {PaperWeightCode.L200g, new Range<int>(360, 400)}
        };

        /// <summary>
        /// Used for every code missing from the map, so such codes yield "1_300".
        /// </summary>
        private static readonly Range<int> _defaultWeightRange = new Range<int>(1, 300);

        public string ToEFMediaWeight(PaperWeightCode obdaviaWeight)
        {
            Range<int> mediaWeight;
            if (_weightMap.ContainsKey(obdaviaWeight)) 
                mediaWeight = _weightMap[obdaviaWeight];
            else
                mediaWeight = _defaultWeightRange;
            
            // For example, PaperWeightCode.F105g maps to Range(80, 105), so this returns "80_105".
            return $"{mediaWeight.Min}_{mediaWeight.Max}";
        }

    }
}
