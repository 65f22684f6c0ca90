/*
 * Combines trays chosen together into one view of what all of them take: size lists are
 * intersected tray by tray, and a custom size counts only when every tray takes it, limited to the
 * overlap of their ranges. When any tray lacks custom size, the limits fall back to 0 and
 * int.MaxValue.
 */
using Com.Ralvirix.Obdavia.Model.Enums;
using Com.Ralvirix.Obdavia.Model.Paper;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace Com.Ralvirix.Obdavia.Model.Common
{
    /// <summary>
    /// What several trays chosen together all take: the sizes common to them, and a custom size
    /// only when every tray takes it, within the range they share.
    /// </summary>
    public class MultiSupportedTrayData : ISupportedTrayData
    {
        private readonly List<SupportedTrayData> _trays;

        public MultiSupportedTrayData(List<SupportedTrayData> trays)
        {
            _trays = trays;
        }

        public ObservableCollection<StandardPaperSize> GetPaperSizeListForView(PaperSize? essentialSize = null)
        {
            // Needs at least one tray, because an empty list fails at _trays[0].
            IEnumerable<StandardPaperSize> sizes = _trays[0].GetPaperSizeListForView();
            foreach (var tray in _trays.Skip(1))
            {
                sizes = sizes.Intersect(tray.GetPaperSizeListForView());
            }
            // Intersect also drops duplicate sizes.
            return SupportedTrayDataUtils.ToView(sizes.ToList(), essentialSize);
        }

        public bool IsCustomSizeSupported { get { return _trays.All(x => x.IsCustomSizeSupported); } }

        /// <summary>
        /// The overlap takes the largest minimum and smallest maximum, e.g. X ranges 1000–3302 and
        /// 900–3000 give 1000–3000.
        /// </summary>
        public int MinXSize { get { return IsCustomSizeSupported ? _trays.Max(x => x.MinXSize) : 0; } }

        public int MaxXSize { get { return IsCustomSizeSupported ? _trays.Min(x => x.MaxXSize) : int.MaxValue; } }

        public int MinYSize { get { return IsCustomSizeSupported ? _trays.Max(x => x.MinYSize) : 0; } }

        public int MaxYSize { get { return IsCustomSizeSupported ? _trays.Min(x => x.MaxYSize) : int.MaxValue; } }
    }
}
