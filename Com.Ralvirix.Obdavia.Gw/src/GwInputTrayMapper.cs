/*
 * Converts input tray identifiers in both directions between the tool's strings ("1" to "10" and
 * "A") and the GwApi MediaTray enum, through one shared static table of eleven entries. The three
 * public methods handle an unknown value in different ways. ToGwTray throws, ToGwTrayNumbers logs
 * a warning and skips the value, and ToToolInputTrayNumber returns null.
 */
using Com.Ralvirix.Obdavia.GwApi.JsonTypes.Enums;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Com.Ralvirix.Obdavia.Gw
{
    class GwInputTrayMapper
    {
        /// <summary>
        /// For example, "3" gives MediaTray.Tray3, while "B" or null finds no entry and throws
        /// ArgumentException.
        /// </summary>
        public MediaTray ToGwTray(string toolTray)
        {
            var gwTray = _trayMap.GetGwTrayNumberFromToolTrayNumber(toolTray);
            if (gwTray.HasValue)
            {
                return gwTray.Value;
            }
            throw new ArgumentException(string.Format("tray not found [{0}]", toolTray));
        }

        /// <summary>
        /// A null input gives an empty list rather than null. The result keeps the input order and
        /// any duplicates, and it can be shorter than the input because unknown strings are
        /// dropped. For example, {"1", "X", "A"} gives {Tray1, TrayA} plus one warning.
        /// </summary>
        public IEnumerable<MediaTray> ToGwTrayNumbers(IEnumerable<string> toolTrays)
        {
            var gwSelectableTrays = new List<MediaTray>();
            if (toolTrays == null)
            {
                return gwSelectableTrays;
            }
            foreach (var toolTray in toolTrays)
            {
                var number = _trayMap.GetGwTrayNumberFromToolTrayNumber(toolTray);
                if (number.HasValue)
                {
                    gwSelectableTrays.Add(number.Value);
                }
                else
                {
                    log.Warn(string.Format("unkown tray number [{0}]", toolTray));
                }
            }
            return gwSelectableTrays;
        }

        /// <summary>
        /// A tray that is not in the table, such as an interposer tray, gives null.
        /// </summary>
        public string ToToolInputTrayNumber(MediaTray gwTrayNumber)
        {
            return _trayMap.GetToolTrayNumberFromGwTrayNumber(gwTrayNumber);
        }

        private static log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        private static readonly TrayMap _trayMap = new TrayMap();

        private class TrayMap
        {
            /// <summary>
            /// Lookups scan this list in order and take the first match, so each tool string and
            /// each MediaTray value must appear only once for the mapping to stay one-to-one.
            /// </summary>
            private static readonly List<TrayInfo> _trayList = new List<TrayInfo>
            {
                new TrayInfo(MediaTray.Tray1, "Tray1", "1"),
                new TrayInfo(MediaTray.Tray2, "Tray2", "2"),
                new TrayInfo(MediaTray.Tray3, "Tray3", "3"),
                new TrayInfo(MediaTray.Tray4, "Tray4", "4"),
                new TrayInfo(MediaTray.Tray5, "Tray5", "5"),
                new TrayInfo(MediaTray.Tray6, "Tray6", "6"),
                new TrayInfo(MediaTray.Tray7, "Tray7", "7"),
                new TrayInfo(MediaTray.Tray8, "Tray8", "8"),
                new TrayInfo(MediaTray.Tray9, "Tray9", "9"),
                new TrayInfo(MediaTray.Tray10, "Tray10", "10"),
                new TrayInfo(MediaTray.TrayA, "TrayA", "A"),
            };

            public MediaTray? GetGwTrayNumberFromToolTrayNumber(string toolTrayValue)
            {
                // Matching uses exact string equality, so "01" or " 1" does not match "1". A null
                // argument matches no entry.
                var tray = _trayList.FirstOrDefault(x => x.ToolNumber == toolTrayValue);
                // The cast gives both branches of the conditional the nullable type, so a missing
                // entry comes back as null instead of a default enum value.
                return tray == null ? (MediaTray?)null : tray.GwNumber;
            }

            public string GetToolTrayNumberFromGwTrayNumber(MediaTray gwTrayNumber)
            {
                var tray = _trayList.FirstOrDefault(x => x.GwNumber == gwTrayNumber);
                return tray == null ? null : tray.ToolNumber;
            }

            private class TrayInfo
            {
                public TrayInfo(MediaTray gwNumber, string gwName, string toolNumber)
                {
                    GwNumber = gwNumber;
                    GwName = gwName;
                    ToolNumber = toolNumber;
                }

                public MediaTray GwNumber { get; private set; }

                public string GwName { get; private set; }

                public string ToolNumber { get; private set; }
            }
        }
    }
}
