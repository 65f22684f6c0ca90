/*
 * Both lookups read one two-slot entry per state and fold any value other than Punched into
 * NoPunched.
 */
using System.Collections.Generic;
using Com.Ralvirix.Obdavia.Lang.Properties;

namespace Com.Ralvirix.Obdavia.Model.Enums
{
    /// <summary>
    /// Screen label and paper library value (the library's pre_punched flag) of PunchedType.
    /// </summary>
    public static class PunchedTypeCodeTypeName
    {
        /// <summary>
        /// Each array holds the library value at index 0 and the screen label at index 1.
        /// </summary>
        private static readonly Dictionary<PunchedType, string[]> _names = new Dictionary<PunchedType, string[]>
        {
            { PunchedType.NoPunched, new[] { "CM_BOOL_NO", Resources.MediaDetailMediaCatalogPrepunchedOff } },
            { PunchedType.Punched, new[] { "CM_BOOL_YES", Resources.MediaDetailMediaCatalogPrepunchedOn } },
        };

        public static string GetPaperLibName(PunchedType type)
        {
            // Mapping every other value, such as a cast 2, to NoPunched keeps the indexer from
            // throwing KeyNotFoundException.
            return _names[type == PunchedType.Punched ? PunchedType.Punched : PunchedType.NoPunched][0];
        }

        public static string GetDisplayNameByType(PunchedType type)
        {
            return _names[type == PunchedType.Punched ? PunchedType.Punched : PunchedType.NoPunched][1];
        }
    }
}
