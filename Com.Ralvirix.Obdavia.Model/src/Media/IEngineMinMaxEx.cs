using System.Collections.Generic;
using Com.Ralvirix.Obdavia.Model.Common;

namespace Com.Ralvirix.Obdavia.Model.Media
{
    /// <summary>
    /// Returns engine limits for a media, keyed by engine item id, each with its max and min.
    /// </summary>
    public interface IEngineMinMaxEx
    {
        /// <summary>
        /// @sum@:Get Engine MinMax Value
        /// </summary>
        Dictionary<int, MaxMin> GetMinMaxValue(MediaBase media);
    }
}
