using Com.Ralvirix.Obdavia.GwApi.Commons;
using Com.Ralvirix.Obdavia.Model.Machine;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace Com.Ralvirix.Obdavia.GwApi.ApiProviders.DeviceInfo
{
    /// <summary>
    /// Provider of devce-info api
    /// </summary>
    public class DeviceInfoApi : ApiProviderBase, IDeviceInfoApi
    {
        /// <summary>
        /// Kept for the SNMP helpers, which need the host rather than the HTTP connection info.
        /// </summary>
        private string _hostName;

        /// <summary>
        /// Device-info api Uri
        /// </summary>
        private static readonly String RequestUri = "/rws/property/deviceInfo";

        /// <summary>
        /// smart sdk info api Uri
        /// </summary>
        private static readonly String SmartSdkInfoUri = "/rws/property/smartSdkInfo";

        /// <summary>
        /// timeout ms of snmp in constructor
        /// </summary>
        private static readonly int _snmpTimeoutMilliseconds = 30000;

        /// <summary>
        /// craete instance
        /// </summary>
        /// <param name="connectionInfo">connection information on device</param>
        public DeviceInfoApi(ConnectionInfo connectionInfo) : base(connectionInfo)
        {
            // Taken from connectionInfo without a null check; a null HostName shows up later as
            // ArgumentNullException from the SNMP helper.
            _hostName = connectionInfo.HostName;
        }

        /// <summary>
        /// Get current controller version information
        /// </summary>
        /// <returns>version information</returns>
        /// <exception cref="AccessFailedException">failed to connect device</exception>
        /// <exception cref="System.IO.IOException">failed to write/read file</exception>
        public String GetControllerVersion()
        {
            // A new helper per call with a 30 s timeout; the value is read over SNMP, not HTTP.
            ControllerVersionApi versionApi = new ControllerVersionApi(_hostName, _snmpTimeoutMilliseconds);
            return versionApi.GetControllerVersion();
        }

        /// <summary>
        /// Get device-information
        /// </summary>
        /// <returns>device information</returns>
        public DeviceInfoPayload GetDeviceInfo()
        {
            // Over HTTP, unlike the SNMP-based methods in this class.
            return Get<DeviceInfoPayload>(RequestUri);
        }

        /// <summary>
        /// Get option information
        /// the results are different every time this is called
        /// because this method establishes connection with the device via SNMP everytime.
        /// feeder/finisher/output information.
        /// </summary>
        /// <returns>device information</returns>
        public OptionInfo GetOptionInfo()
        {
            // Built each call, so results reflect the device state at call time.
            OptionInfoApi optionApi = new OptionInfoApi(_hostName, _snmpTimeoutMilliseconds);

            return optionApi.GetOptionInfo();
        }

        /// <summary>
        /// Get list of available output tray
        /// </summary>
        /// <returns>available output tray</returns>
        public IEnumerable<OutputTray> GetOutputTrays()
        {
            // Only tray names known to OutputTrayApi are returned; others are dropped.
            OutputTrayApi outputTrayApi = new OutputTrayApi(_hostName, _snmpTimeoutMilliseconds);
            return outputTrayApi.GetOutputTrays();
        }

        /// <summary>
        /// Get device toner colors
        /// the results are different every time this is called
        /// because this method establishes connection with the device via SNMP everytime.
        /// </summary>
        /// <returns>device toner colors</returns>
        public IList<TonerType> GetTonerTypes()
        {
            // Unknown toner codes are logged and left out of the list.
            TonerTypeInfoApi tonerApi = new TonerTypeInfoApi(_hostName, _snmpTimeoutMilliseconds);
            return tonerApi.GetTonnerTypes();
        }

        /// <summary>
        /// Get version information of Smart SDK
        /// </summary>
        /// <remarks>
        /// NOTE :
        /// Machine Control also has an implementation of GetSmartSdkVersion but using Machine OID.
        /// It is preferred to use GW-API in any place possible for consistency reasons.
        /// GW has decided that it will use smart sdk api even if smart sdk is not an option
        /// b/c it is not a stable option to use machine OID snmp.
        /// The format of the version information differ among product families.
        /// </remarks>
        /// <returns>version information</returns>
        public String GetSmartSdkVersion()
        {
            // Throws NullReferenceException if Get returns null; a missing version gives null.
            return Get<SmartSdkInfo>(SmartSdkInfoUri).Version;
        }

    }
}
