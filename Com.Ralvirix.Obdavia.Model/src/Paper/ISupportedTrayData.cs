using Com.Ralvirix.Obdavia.Model.Enums;
using System.Collections.ObjectModel;

namespace Com.Ralvirix.Obdavia.Model.Paper
{
    /// <summary>
    /// Represents a class that encapsulates information about the tray, as well as supported sizes.
    /// </summary>
    public interface ISupportedTrayData : IPaperSizeLimit
    {
        
        /// <summary>
        /// Gets a list of paper sizes corresponding to the view.
        /// </summary>
        /// <param name="essentialSize">Special size, if any, that must be included in the list.</param>
        /// <returns></returns>
        ObservableCollection<StandardPaperSize> GetPaperSizeListForView(PaperSize? essentialSize = null);
    }
}
