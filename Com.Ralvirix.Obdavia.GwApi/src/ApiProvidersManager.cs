/*
 * Hands out API client objects that all share the one ConnectionInfo given at construction. Each
 * property getter builds a new client on every read, so callers get no shared client state through
 * this manager; only the connection info is common. The settings-info client is also given a trays
 * client taken from the TraysApi property, so reading SettingsInfoApi builds a second, separate
 * trays client.
 */
using System;
using Com.Ralvirix.Obdavia.GwApi.ApiProviders;
using Com.Ralvirix.Obdavia.GwApi.ApiProviders.AutoRegistAdjustment;
using Com.Ralvirix.Obdavia.GwApi.ApiProviders.DeviceInfo;
using Com.Ralvirix.Obdavia.GwApi.ApiProviders.Printer;
using Com.Ralvirix.Obdavia.GwApi.ApiProviders.SettingsInfo;
using Com.Ralvirix.Obdavia.GwApi.ApiProviders.PaperCapability;
using Com.Ralvirix.Obdavia.GwApi.ApiProviders.AdvancedInfo;
using Com.Ralvirix.Obdavia.GwApi.ApiProviders.trays;
using Com.Ralvirix.Obdavia.GwApi.ApiProviders.VersionList;

namespace Com.Ralvirix.Obdavia.GwApi
{
    public class ApiProvidersManager : IApiProvidersManager
    {
        /// <summary>
        /// Set once in the constructor and never null afterwards, because the constructor rejects
        /// null; every client built here receives this same reference.
        /// </summary>
        private ConnectionInfo _connectionInfo;

        public ApiProvidersManager(ConnectionInfo connectionInfo)
        {
            if (connectionInfo == null)
            {
                throw new ArgumentNullException("connectionInfo");
            }
            _connectionInfo = connectionInfo;
        }
        public IAutoRegistAdjustmentApi AutoRegistAdjustmentApi
        {
            get
            {
                return new AutoRegistAdjustmentApi(_connectionInfo);
            }
        }
        public IDeviceInfoApi DeviceInfoApi
        {
            get
            {
                return new DeviceInfoApi(_connectionInfo);
            }
        }
        public ISettingsInfoApi SettingsInfoApi
        {
            get
            {
                // SettingsInfoApi needs a trays client as well as the connection; reading TraysApi
                // here creates a fresh instance just for it.
                return new SettingsInfoApi(_connectionInfo, TraysApi);
            }
        }
        public IPrinterApi PrinterApi
        {
            get
            {
                return new PrinterApi(_connectionInfo);
            }
        }
        public IPaperCapabilityApi PaperCapabilityApi
        {
            get
            {
                return new PaperCapabilityApi(_connectionInfo);
            }
        }
        public IAdvancedInfoApi AdvancedInfoApi
        {
            get
            {
                return new AdvancedInfoApi(_connectionInfo);
            }
        }
        public ITraysApi TraysApi
        {
            get
            {
                return new TraysApi(_connectionInfo);
            }
        }
        public IVersionListApi VersionListApi
        {
            get
            {
                return new VersionListApi(_connectionInfo);
            }
        }
    }
}
