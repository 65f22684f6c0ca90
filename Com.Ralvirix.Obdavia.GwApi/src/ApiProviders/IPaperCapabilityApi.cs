using Com.Ralvirix.Obdavia.GwApi.JsonTypes.Enums;
using Com.Ralvirix.Obdavia.GwApi.ApiProviders.PaperCapability;

namespace Com.Ralvirix.Obdavia.GwApi.ApiProviders
{
    /// <summary>
    /// One overload returns all trays; the other returns a single tray.
    /// </summary>
    public interface IPaperCapabilityApi
    {
        /// <summary> 用紙搭載能力を取得する </summary>
        PaperCapabilityPayload GetPaperCapability();

        /// <summary> 用紙搭載能力を取得する </summary>
        /// <param name="tray">トレイ</param>
        /// <returns></returns>
        TrayCapability GetPaperCapability(MediaTray tray);
    }
}
