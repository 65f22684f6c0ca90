using System;

namespace Com.Ralvirix.Obdavia.Model.Enums
{
    /// <summary>
    /// Toner set of a five-station machine. None is a four-station machine; NotSet is a setting
    /// saved before the value was known. The Dc21xx values come from a GW printer, the others
    /// from a Kurofune controller.
    /// </summary>
    public enum FiveStationTonerType
    {
        NotSet,
        None,
        Dc2100Type,
        Dc2110Type,
        Dc2100JPType,
        ARMY,
        KKK,
        RCMY,
        RKKK,
    }

    public static class FiveStationTonerTypeEx
    {
        public static bool IsDefined(FiveStationTonerType type)
        {
            return Enum.IsDefined(typeof(FiveStationTonerType), type);
        }
    }
}
