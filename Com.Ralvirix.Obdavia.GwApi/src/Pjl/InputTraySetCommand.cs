/*
 * PJL SET command for TRAY that maps a MediaTray value to its PJL name through a fixed table. Only
 * the nine trays in the table are accepted; any other MediaTray value makes the constructor throw
 * ArgumentException.
 */
using Com.Ralvirix.Obdavia.GwApi.JsonTypes.Enums;
using System;
using System.Collections.Generic;

namespace Com.Ralvirix.Obdavia.GwApi.Pjl
{
    /// <summary>
    /// 給紙トレイを指定するPJLコマンド情報を保持するクラス
    /// </summary>
    public sealed class InputTraySetCommand : PjlSetCommand
    {
        private static readonly Dictionary<MediaTray, string> _trayMap = new Dictionary<MediaTray, string>
        {
            { MediaTray.Tray1, "TRAY1" },
            { MediaTray.Tray2, "TRAY2" },
            { MediaTray.Tray3, "TRAY3" },
            { MediaTray.Tray4, "TRAY4" },
            { MediaTray.Tray5, "TRAY5" },
            { MediaTray.Tray6, "TRAY6" },
            { MediaTray.Tray7, "TRAY7" },
            { MediaTray.Tray8, "TRAY8" },
            { MediaTray.TrayA, "TRAYA" },
        };

        private string _value;

        public InputTraySetCommand(MediaTray tray)
        {
            if (_trayMap.ContainsKey(tray))
            {
                _value = _trayMap[tray];
            }
            else
            {
                throw new ArgumentException(string.Format("unsupported tray [{0}]", tray));
            }
        }

        protected override string Value
        {
            get
            {
                return _value;
            }
        }

        protected override string Variable
        {
            get
            {
                return "TRAY";
            }
        }
    }
}
