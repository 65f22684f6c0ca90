/*
 * Contract for reading the device's tray list as one TraysPayload.
 */
using Com.Ralvirix.Obdavia.GwApi.ApiProviders.trays;

namespace Com.Ralvirix.Obdavia.GwApi.ApiProviders
{
    public interface ITraysApi
    {
        TraysPayload GetTrays();
    }
}
