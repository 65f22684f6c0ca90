/*
 * Bundles one MediaController, one DeviceCapability and one PrintController in a read-only holder,
 * so callers reach all three device services through a single object.
 */
using log4net;

namespace Com.Ralvirix.Obdavia.Service.Net.Device
{
    public class DeviceConnector
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(DeviceConnector));

        public MediaController MediaController { get; }
        public DeviceCapability DeviceCapability { get; }
        public PrintController PrintController { get; }

        public DeviceConnector(MediaController mediaController, DeviceCapability deviceCapability, PrintController printController)
        {
            MediaController = mediaController;
            DeviceCapability = deviceCapability;
            PrintController = printController;
        }
    }
}
