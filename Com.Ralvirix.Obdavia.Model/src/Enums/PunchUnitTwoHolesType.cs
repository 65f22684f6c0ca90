using System;

namespace Com.Ralvirix.Obdavia.Model.Enums
{
    /// <summary>
    /// Punch unit fitted to the finisher.
    /// </summary>
    public enum PunchUnitTwoHolesType
    {
        NotSet,
        NoPunchUnit,
        Type2Holes,
        Type3Holes,
        /// <summary>Two-hole punching offered as an option of the unit (Kurofune).</summary>
        TWO_HOLES_OPTIONAL,
        Sparta,
    }

    public static class PunchUnitTwoHolesTypeEx
    {
        public static bool IsDefined(PunchUnitTwoHolesType type)
        {
            return Enum.IsDefined(typeof(PunchUnitTwoHolesType), type);
        }
    }
}
