using System;
using System.Collections.Generic;
using System.Linq;
using Com.Ralvirix.Obdavia.Lang.Properties;

namespace Com.Ralvirix.Obdavia.Model.Enums
{
    /// <summary>
    /// Input tray names: the tool's name (as in MachineSetting.InputTrays), the name a Kurofune
    /// controller reports, the screen label, and whether media can be assigned to the tray.
    /// </summary>
    public static class InputTrayNames
    {
        /// <summary>Tool name, JMF name, screen label, assignable.</summary>
        private static readonly Tuple<string, string, string, bool>[] _table =
        {
            Tuple.Create("1", "tray1", Resources.obdavia_tray_name_1, true),
            Tuple.Create("2", "tray2", Resources.obdavia_tray_name_2, true),
            Tuple.Create("3", "tray3", Resources.obdavia_tray_name_3, true),
            Tuple.Create("4", "tray4", Resources.obdavia_tray_name_4, true),
            Tuple.Create("5", "tray5", Resources.obdavia_tray_name_5, true),
            Tuple.Create("6", "tray6", Resources.obdavia_tray_name_6, true),
            Tuple.Create("7", "tray7", Resources.obdavia_tray_name_7, true),
            Tuple.Create("8", "tray8", Resources.obdavia_tray_name_8, true),
            Tuple.Create("9", "tray9", Resources.obdavia_tray_name_9, true),
            Tuple.Create("10", "tray10", Resources.obdavia_tray_name_10, true),
            Tuple.Create("A", "trayA", Resources.obdavia_tray_name_A, true),
            Tuple.Create("IU", "interposer_upper_tray", Resources.InputTrayName_InsertTray1_S, false),
            Tuple.Create("IL", "interposer_lower_tray", Resources.InputTrayName_InsertTray2_S, false),
            Tuple.Create("PU", "perfect_binder_interposer_upper_tray", Resources.InputTrayName_PostMarkerInserterTop_S, false),
            Tuple.Create("PL", "perfect_binder_interposer_lower_tray", Resources.InputTrayName_PostMarkerInserterBottom_S, false),
            Tuple.Create("LIU", "large_capacity_interposer_upper_tray", "LIU", false),
            Tuple.Create("LIL", "large_capacity_interposer_lower_tray", "LIL", false),
        };

        /// <summary>The trays of a paper feed unit's second drawers; only Anatolia has them.</summary>
        private static readonly string[] _anatoliaTrays = { "4", "6", "8" };

        public static List<string> GetAllAssignableTrayNameList()
        {
            return _table.Where(x => x.Item4).Select(x => x.Item1).ToList();
        }

        public static bool IsAssignableTray(string trayName)
        {
            return _table.Any(x => x.Item4 && x.Item1 == trayName);
        }

        /// <summary>The tray name itself when it is not in the table.</summary>
        public static string GetDisplayName(string trayName)
        {
            return _table.FirstOrDefault(x => x.Item1 == trayName)?.Item3 ?? trayName;
        }

        /// <summary>Null when no tray has this label.</summary>
        public static string GetNameFromDisplayName(string displayName)
        {
            return _table.FirstOrDefault(x => x.Item3 == displayName)?.Item1;
        }

        /// <summary>Null for a tray the tool does not handle.</summary>
        public static string GetNameFromJmfName(string jmfName)
        {
            return _table.FirstOrDefault(x => string.Equals(x.Item2, jmfName, StringComparison.OrdinalIgnoreCase))?.Item1;
        }

        /// <summary>
        /// Feed layout from the tray names: trays 4, 6 or 8 mean Anatolia paper feed units, tray 3
        /// alone a Siberia large capacity tray, anything else Other.
        /// </summary>
        public static InputTrayInfoType GetInputTrayType(IEnumerable<string> trayNames)
        {
            if (trayNames == null)
            {
                return InputTrayInfoType.Other;
            }
            if (trayNames.Any(x => _anatoliaTrays.Contains(x)))
            {
                return InputTrayInfoType.Anatolia;
            }
            return trayNames.Contains("3") ? InputTrayInfoType.Siberia : InputTrayInfoType.Other;
        }
    }
}
