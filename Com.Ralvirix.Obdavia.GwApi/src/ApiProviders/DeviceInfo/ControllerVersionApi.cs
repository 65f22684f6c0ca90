using Com.Ralvirix.Obdavia.GwApi.Commons;
using log4net;
using System;
using System.Linq;

namespace Com.Ralvirix.Obdavia.GwApi.ApiProviders.DeviceInfo
{
    /// <summary>
    /// gets hardware version
    /// </summary>
    class ControllerVersionApi
    {
        /// <summary>
        /// OID of HardwareVersion
        /// </summary>
        private static readonly string OID = "1.3.6.1.4.1.367.3.2.1.1.1.2";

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
        public ControllerVersionApi(string hostName, int timeoutMilliseconds)
        {
            // Checked here so a bad argument fails at construction rather than during the SNMP
            // walk.
            if (hostName == null)
            {
                throw new ArgumentNullException("hostName");
            }
            // Zero is accepted; only negative values are rejected.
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
        /// <returns>Get the controller version</returns>
        public string GetControllerVersion()
        {
            // A new manager per call, so every call queries the device again.
            var manager = new SnmpManager(_hostName);
            // Only the first walked value is used; an empty walk gives null.
            return manager.Walk(OID, _timeoutMilliseconds).FirstOrDefault();
        }
    }
}
