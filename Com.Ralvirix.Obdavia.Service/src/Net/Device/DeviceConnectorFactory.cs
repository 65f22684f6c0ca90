/*
 * Builds a DeviceConnector for a networked device and accepts only KurofuneConnectInfo settings.
 * create wraps the settings in one KurofuneService and hands that same instance to the media,
 * capability and print controllers, so all three talk through it. CreateKurofuneService first
 * fills in a default port when the address carries none, then builds the service.
 */
using Com.Ralvirix.Obdavia.Model.Enums;
using Com.Ralvirix.Obdavia.Model.Setting;
using Com.Ralvirix.Obdavia.Service.Net.Device.Kurofune;
using Com.Ralvirix.Obdavia.Utility;
using Com.Ralvirix.Obdavia.Utility.Constants;
using log4net;
using System;
using System.Globalization;

namespace Com.Ralvirix.Obdavia.Service.Net.Device
{
    public class DeviceConnectorFactory
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(DeviceConnectorFactory));

        public static DeviceConnector create(MachineType machineType, MachineModel machineModel, NetworkBaseSetting connectInfo)
        {
            // Any other NetworkBaseSetting subtype, or null, fails the is test and raises
            // ArgumentException.
            if (!(connectInfo is KurofuneConnectInfo))
            {
                throw new ArgumentException(nameof(connectInfo));
            }
            var service = CreateKurofuneService(connectInfo as KurofuneConnectInfo);
            return new DeviceConnector(new KurofuneMediaController(service, machineType, machineModel),
                new KurofuneDeviceCapability(service),
                new KurofunePrintController(service));
        }

        public static KurofuneService CreateKurofuneService(KurofuneConnectInfo connectInfo)
        {
            dev.CheckNotNull(connectInfo, nameof(connectInfo));
            // The colon search starts after the scheme prefix, so only a colon in the host part
            // counts as a port separator.
            int portIndex = -1;
            if (connectInfo.Address.ToLower().StartsWith(HttpRequestConstants.HttpVer))
            {
                portIndex = connectInfo.Address.ToLower().IndexOf(":", HttpRequestConstants.HttpVer.Length);
            }
            else if (connectInfo.Address.ToLower().StartsWith(HttpRequestConstants.HttpsVer))
            {
                portIndex = connectInfo.Address.ToLower().IndexOf(":", HttpRequestConstants.HttpsVer.Length);
            }
            else
            {
                portIndex = connectInfo.Address.ToLower().IndexOf(":");
            }

            // A result of -1 (no colon) or 0 (address starting with a colon) means no port was
            // given, so PortNumber on the caller's settings object is overwritten with the
            // scheme's default. When a colon is found, PortNumber is left as it was set.
            if (portIndex <= 0)
            {
                if (connectInfo.Address.ToLower().StartsWith(HttpRequestConstants.HttpsVer))
                {
                    connectInfo.PortNumber = HttpRequestConstants.HttsPortDefault;
                }
                else
                {
                    connectInfo.PortNumber = HttpRequestConstants.HttPortDefault;
                }
            }

            return new KurofuneService(new TFPSConnectorWrapper(
                new TFPSConnector.SerializeController(CultureInfo.CurrentCulture.Name)), connectInfo);
        }
    }
}
