using System;
using System.Collections.Generic;
using System.Linq;
using Com.Ralvirix.Obdavia.Lang.Properties;

namespace Com.Ralvirix.Obdavia.Model.Enums
{
    /// <summary>
    /// Converts a destination to the name a Kurofune controller exchanges, and back. The screen
    /// label is accepted as well, as older machine setting files stored it.
    /// </summary>
    public static class DestinationName
    {
        /// <summary>Destination, device name, screen label.</summary>
        private static readonly Tuple<Destination, string, string>[] _table =
        {
            Tuple.Create(Destination.Japan, "japan", Resources.APP_DestinationJapan),
            Tuple.Create(Destination.NorthAmerica, "north_america", Resources.APP_DestinationNorthAmeria),
            Tuple.Create(Destination.Europe, "europe", Resources.APP_DestinationEurope),
            Tuple.Create(Destination.MiddleEast, "middle_east", (string)null),
        };

        /// <summary>
        /// Empty for Unknown.
        /// </summary>
        public static string GetDestinationName(Destination destination)
        {
            return _table.FirstOrDefault(x => x.Item1 == destination)?.Item2 ?? string.Empty;
        }

        /// <summary>
        /// Device name or enum name (case-insensitive), or screen label; anything else gives
        /// Unknown.
        /// </summary>
        public static Destination GetDestination(string name)
        {
            var row = _table.FirstOrDefault(x => string.Equals(x.Item2, name, StringComparison.OrdinalIgnoreCase)
                || string.Equals(x.Item1.ToString(), name, StringComparison.OrdinalIgnoreCase)
                || (name != null && name == x.Item3));
            return row != null ? row.Item1 : Destination.Unknown;
        }
    }
}
