/*
 * Holds the fixed list of destinations a machine connection may use and checks a value against it;
 * Unknown and MiddleEast are not in it.
 */
using System.Collections.Generic;

namespace Com.Ralvirix.Obdavia.Model.Enums
{
    /// <summary>
    /// Destinations a machine connection can be set to.
    /// </summary>
    public static class DestinationEx
    {
        private static readonly Destination[] _supported = { Destination.Japan, Destination.NorthAmerica, Destination.Europe };

        public static IEnumerable<Destination> GetSupported()
        {
            return _supported;
        }

        public static bool IsSupported(Destination destination)
        {
            // IndexOf returns -1 for a value not in the list, so Unknown gives false.
            return System.Array.IndexOf(_supported, destination) >= 0;
        }
    }
}
