using System;

namespace Com.Ralvirix.Obdavia.Model.Enums
{
    public static class EnumExt
    {
        /// <summary>
        /// True when the value is a declared member of its enum type.
        /// </summary>
        public static bool IsDefined(this Enum value)
        {
            return value != null && Enum.IsDefined(value.GetType(), value);
        }
    }
}
