using Com.Ralvirix.Obdavia.Model.Enums;
using Com.Ralvirix.Obdavia.Model.Paper;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace Com.Ralvirix.Obdavia.Model.Common
{
    /// <summary>
    /// What any tray of a machine takes: the sizes of all trays, and a custom size when one tray
    /// takes it, within the widest range of those trays.
    /// </summary>
    public class AllSupportedTrayData : ISupportedTrayData
    {
        private readonly List<SupportedTrayData> _trays;

        private readonly List<SupportedTrayData> _customTrays;

        public AllSupportedTrayData(List<SupportedTrayData> trays)
        {
            _trays = trays;
            _customTrays = trays.Where(x => x.IsCustomSizeSupported).ToList();
        }

        public ObservableCollection<StandardPaperSize> GetPaperSizeListForView(PaperSize? essentialSize = null)
        {
            return SupportedTrayDataUtils.ToView(_trays.SelectMany(x => x.GetPaperSizeListForView()).Distinct(), essentialSize);
        }

        public bool IsCustomSizeSupported { get { return _customTrays.Count > 0; } }

        public int MinXSize { get { return IsCustomSizeSupported ? _customTrays.Min(x => x.MinXSize) : 0; } }

        public int MaxXSize { get { return IsCustomSizeSupported ? _customTrays.Max(x => x.MaxXSize) : int.MaxValue; } }

        public int MinYSize { get { return IsCustomSizeSupported ? _customTrays.Min(x => x.MinYSize) : 0; } }

        public int MaxYSize { get { return IsCustomSizeSupported ? _customTrays.Max(x => x.MaxYSize) : int.MaxValue; } }
    }

    internal static class SupportedTrayDataUtils
    {
        /// <summary>
        /// Puts an essential size the trays do not list at the front, as SupportedTrayData does.
        /// </summary>
        internal static ObservableCollection<StandardPaperSize> ToView(IEnumerable<StandardPaperSize> sizes, PaperSize? essentialSize)
        {
            var result = new ObservableCollection<StandardPaperSize>(sizes);
            if (essentialSize != null && !result.Any(x => x.Code == essentialSize.Value))
            {
                result.Insert(0, StandardPaperSize.Create(essentialSize.Value));
            }
            return result;
        }
    }
}
