using Com.Ralvirix.Obdavia.GwApi.Commons;
using log4net;
using System;
using System.Collections.Generic;
using System.Reflection;

namespace Com.Ralvirix.Obdavia.GwApi.ApiProviders.DeviceInfo
{
    /// <summary>
    /// gets Toner Color Installed
    /// </summary>
    class TonerTypeInfoApi
    {
        /// <summary>
        /// OID of toner color type
        /// </summary>
        private static readonly String _tonerTypeID = "1.3.6.1.4.1.367.3.2.1.2.24.1.1.4";

        /// <summary>
        /// map  of type <> snmp analyzation result string
        /// </summary>
        private static readonly Dictionary<String, TonerType> _tonerTypeMap
            = new Dictionary<String, TonerType>{
            {"13",TonerType.BlackToner4Color},
            {"10",TonerType.CyanToner4Color},
            {"11",TonerType.MagentaToner4Color},
            {"12",TonerType.YellowToner4Color},
            {"15",TonerType.WhiteTonerColor},
            {"14",TonerType.ClearTonerMultiStation},
            {"18",TonerType.SpecialToner}
        };

        /// <summary>
        /// host name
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
        public TonerTypeInfoApi(string hostName, int timeoutMilliseconds)
        {
            if (hostName == null)
            {
                throw new ArgumentNullException("hostName");
            }
            // Zero is accepted; only negative values throw.
            if (timeoutMilliseconds < 0)
            {
                throw new ArgumentException("timeout is nagative", "timeoutMilliseconds");
            }
            _hostName = hostName;
            _timeoutMilliseconds = timeoutMilliseconds;
        }

        /// <summary>
        /// Get SNMP OID information
        /// </summary>
        /// <returns>Get the toner colors</returns>
        public IList<TonerType> GetTonnerTypes()
        {
            var manager = new SnmpManager(_hostName);
            // Each walked value is a code string matched against the map keys.
            var result = manager.Walk(_tonerTypeID, _timeoutMilliseconds);
            var list = new List<TonerType>();
            foreach (var tonerType in result)
            {
                // Exact string match; codes not in the map are logged, not thrown.
                if (_tonerTypeMap.ContainsKey(tonerType))
                {
                    list.Add(_tonerTypeMap[tonerType]);
                }
                else
                {
                    // Left out of the result, so the list can be shorter than the walk.
                    log.Warn(String.Format("unknown toner type value [{0}]", tonerType));
                }
            }
            // Empty when no code is known; never null.
            return list;
        }

        /// <summary>
        /// Static and shared by all instances of this class.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
    }
}
