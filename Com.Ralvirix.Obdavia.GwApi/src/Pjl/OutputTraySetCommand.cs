/*
 * PJL SET command for OUTBIN that maps an OutputTray value to its PJL bin name through a fixed
 * table of eight entries. Any OutputTray not in the table makes the constructor throw
 * ArgumentException, so an unsupported bin is rejected before any PJL is written.
 */
using Com.Ralvirix.Obdavia.GwApi.ApiProviders.DeviceInfo;
using System;
using System.Collections.Generic;

namespace Com.Ralvirix.Obdavia.GwApi.Pjl
{
    /// <summary>
    /// 排紙トレイを指定するPJLコマンド情報を保持するクラス
    /// </summary>
    public sealed class OutputTraySetCommand : PjlSetCommand
    {
        /// <summary>
        /// Names do not follow the enum names, for example FinisherUpperTray maps to FINISHERPROOF
        /// and ExtendedOptionsTray to PERIPHERALIFBOX, so check this table when adding a bin.
        /// </summary>
        private static readonly Dictionary<OutputTray, string> _trayMap = new Dictionary<OutputTray, string>
        {
            { OutputTray.FinisherShiftTray, "FINISHERSHIFT" },
            { OutputTray.FinisherUpperTray, "FINISHERPROOF" },
            { OutputTray.FinisherBookletTray, "FINISHERBOOKLET" },

            { OutputTray.StackerTray, "STACKER" },
            { OutputTray.SecondStackerTray, "STACKER2" },
            { OutputTray.StackerUpperTray, "STACKERPROOF" },
            { OutputTray.SecondStackerUpperTray, "STACKER2PROOF" },
            { OutputTray.ExtendedOptionsTray, "PERIPHERALIFBOX" },
        };

        private string _value;

        public OutputTraySetCommand(OutputTray tray)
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
                return "OUTBIN";
            }
        }
    }
}
