using Com.Ralvirix.Obdavia.GwApi.Commons;
using System;
using System.Collections.Generic;

namespace Com.Ralvirix.Obdavia.GwApi.ApiProviders.DeviceInfo
{
    /// <summary>
    /// Reads output tray names over SNMP and maps them to OutputTray values.
    /// </summary>
    class OutputTrayApi
    {
        /// <summary>
        /// OID of OutputName
        /// </summary>
        private static readonly string OutputNameOID = "1.3.6.1.2.1.43.9.2.1.7";

        /// <summary>
        /// host  name
        /// </summary>
        private string _hostName;

        /// <summary>
        /// timeout ms
        /// </summary>
        private int _timeoutMilliseconds;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="hostName">host name</param>
        /// <param name="timeoutMilliseconds">timeout ms</param>
        /// <exception cref="ArgumentNullException">hostName is null</exception>
        /// <exception cref="ArgumentException">timeout is not-negative</exception>
        public OutputTrayApi(string hostName, int timeoutMilliseconds)
        {
            if (hostName == null)
            {
                throw new ArgumentNullException("hostName");
            }
            // Zero passes; only negative timeouts are refused.
            if (timeoutMilliseconds < 0)
            {
                throw new ArgumentException("timeout is nagative", "timeoutMilliseconds");
            }
            _hostName = hostName;
            _timeoutMilliseconds = timeoutMilliseconds;
        }

        /// <summary>
        /// mapping of output tray name & type
        /// </summary>
        private static readonly Dictionary<string, OutputTray> _outputTrayNameMap = new Dictionary<string, OutputTray> {
            { "Left Paper Exit",OutputTray.LeftTray }, // for G1 family
            { "Left Tray",OutputTray.LeftTray }, // for Atlee
            { "Finisher Upper Tray",OutputTray.FinisherUpperTray },
            { "Finisher Shift Tray",OutputTray.FinisherShiftTray },
            { "Finisher Booklet Tray",OutputTray.FinisherBookletTray },
            { "Wide Stacker",OutputTray.WideStacker },
            { "Booklet Processor Tray", OutputTray.BookletProcessorTray },
            { "Trimmer Tray", OutputTray.TrimmerTray },
            { "Extended Option's Tray", OutputTray.ExtendedOptionsTray },
            { "Perfect Binder Lower Left Tray", OutputTray.PerfectBinderLowerLeftTray },
            { "Folding Unit Tray", OutputTray.FoldingUnitTray },
            { "Ring Binder Tray", OutputTray.RingBinderTray },
            { "Wire Binder Tray", OutputTray.WireBinderTray },
            { "Stacker Upper Tray", OutputTray.StackerUpperTray },
            { "Stacker Tray", OutputTray.StackerTray },
            { "Second Stacker Upper Tray", OutputTray.SecondStackerUpperTray },
            { "Second Stacker Tray", OutputTray.SecondStackerTray },
        };

        /// <summary>
        /// Get available output tray
        /// </summary>
        /// <returns>output  trays</returns>
        /// <exception cref="AccessFailedException">failed to connect device</exception>
        /// <exception cref="System.IO.IOException">failed to write/read file</exception>
        public IEnumerable<OutputTray> GetOutputTrays()
        {
            // The manager is created per call, so nothing is cached between calls.
            var manager = new SnmpManager(_hostName);
            var result = manager.Walk(OutputNameOID, _timeoutMilliseconds);
            var outputTrays = new List<OutputTray>();
            // Names are matched exactly and case-sensitively; e.g. "left tray" is not found.
            foreach (var name in result)
            {
                // Two SNMP names map to LeftTray, so the result may hold duplicates when both are
                // reported.
                if (_outputTrayNameMap.ContainsKey(name))
                {
                    outputTrays.Add(_outputTrayNameMap[name]); // we don't want to use snmp name directry
                }
                // ignore unknown type
            }
            // Empty when the walk returns nothing or no name is known; never null.
            return outputTrays;
        }
    }
}
