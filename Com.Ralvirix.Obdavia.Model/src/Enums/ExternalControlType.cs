using System;

namespace Com.Ralvirix.Obdavia.Model.Enums
{
    /// <summary>
    /// What a machine is driven through: the printer itself (None, GW REST API), a Kurofune
    /// controller (TotalFlow or Prinect, JMF over HTTP) or a Fiery. Unknown marks a missing or
    /// unreadable setting. Setting and export files store the member name.
    /// </summary>
    public enum ExternalControlType
    {
        Unknown,
        None,
        Kurofune,
        Fiery,
    }

    public static class ExternalControlEx
    {
        public static bool IsSupported(ExternalControlType type)
        {
            return type == ExternalControlType.None || type == ExternalControlType.Kurofune || type == ExternalControlType.Fiery;
        }
    }

    public static class ExternalControlName
    {
        /// <summary>
        /// Parses a stored member name (case-insensitive); "DFE", written by older versions,
        /// stands for Kurofune. Anything else gives Unknown.
        /// </summary>
        public static ExternalControlType GetExternalControlTypeByName(string name)
        {
            ExternalControlType type;
            if (Enum.TryParse(name, true, out type) && Enum.IsDefined(typeof(ExternalControlType), type))
            {
                return type;
            }
            return "DFE".Equals(name, StringComparison.OrdinalIgnoreCase) ? ExternalControlType.Kurofune : ExternalControlType.Unknown;
        }
    }
}
