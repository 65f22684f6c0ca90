/*
 * Gathers a device's description, tray lists, status text, hole-making counts and toner settings,
 * alongside the inherited error list. Only the toner setting is initialized, to NotSet, so the
 * lists and strings stay null until assigned.
 */
using Com.Ralvirix.Obdavia.Model.Kurofune.Constants;

using System.Collections.Generic;
using System.Xml.Serialization;

namespace Com.Ralvirix.Obdavia.Model.Kurofune
{
    public class DeviceInfo : BaseInfos
    {
        public DeviceInfo()
        {
            FiveStationTonerSetting = KurofuneFiveStationTonerType.NotSet;
        }

        public DeviceDescription DeviceDescriptionInfo { get; set; }

        public List<string> OutputTrays { get; set; }

        public List<string> InputTrays { get; set; }

        public string DeviceStatus { get; set; }

        public string DeviceStatusDetail { get; set; }

        public List<int> HoleMakingCounts { get; set; }

        public string ErrorID { get; set; }

        public KurofuneFiveStationTonerType FiveStationTonerSetting { get; set; }

        public bool SwapKSpecialToners { get; set; }
    }
}
