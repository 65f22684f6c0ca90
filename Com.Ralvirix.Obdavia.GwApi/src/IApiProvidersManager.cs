/*
 * Hands out one accessor for each of seven API areas. AdvancedInfoApi and AutoRegistAdjustmentApi
 * are the shown classes that implement two of these interfaces.
 */
using Com.Ralvirix.Obdavia.GwApi.ApiProviders;

namespace Com.Ralvirix.Obdavia.GwApi
{
    public interface IApiProvidersManager
    {
        IDeviceInfoApi DeviceInfoApi { get; }

        ISettingsInfoApi SettingsInfoApi { get; }

        IAutoRegistAdjustmentApi AutoRegistAdjustmentApi { get; }

        IPrinterApi PrinterApi { get; }

        IPaperCapabilityApi PaperCapabilityApi { get; }

        IAdvancedInfoApi AdvancedInfoApi { get; }

        ITraysApi TraysApi { get; }
    }
}
