/*
 * Connection settings for a Kurofune device, holding only the address given to the constructor.
 */
using Com.Ralvirix.Obdavia.Model.Setting;

namespace Com.Ralvirix.Obdavia.Service.Net.Device.Kurofune
{
    public class KurofuneConnectInfo : NetworkBaseSetting
    {
        public KurofuneConnectInfo(string address)
        {
            this.Address = address;
        }
    }
}
