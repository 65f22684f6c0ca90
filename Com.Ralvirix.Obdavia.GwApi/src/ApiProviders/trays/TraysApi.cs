/*
 * Fetches the current tray status from the device with one GET. SettingsInfoApi calls GetTrays to
 * learn which trays hold each custom paper it returns.
 */
using System.Net.Http;
using Com.Ralvirix.Obdavia.GwApi.Commons;
using Com.Ralvirix.Obdavia.GwApi.JsonTypes.Enums;
using Com.Ralvirix.Obdavia.GwApi.Utils;

namespace Com.Ralvirix.Obdavia.GwApi.ApiProviders.trays
{
    public class TraysApi : ApiProviderBase, ITraysApi
    {
        private static readonly string RequestUri = $"/rws/status/trays";
        public TraysApi(ConnectionInfo connectionInfo) : base(connectionInfo)
        {

        }

        public TraysPayload GetTrays()
        {
            return this.Get<TraysPayload>(RequestUri);
        }
    }
}
