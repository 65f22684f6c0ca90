/*
 * JSON shape for plotter details: the supported color setting, the feed tray info object and the
 * paper transport direction. Callers reach the feedTrayInfo value through the C# property
 * FeedTryaInfos, while the JSON key stays feedTrayInfo.
 */
using Com.Ralvirix.Obdavia.GwApi.ApiProviders.DeviceInfo;
using Com.Ralvirix.Obdavia.GwApi.JsonTypes.Enums;
using Newtonsoft.Json;

namespace Com.Ralvirix.Obdavia.GwApi.ApiProviders
{
    public class PlotterPayload
    {
        /// <summary>
        /// サポートされているカラー設定
        /// </summary>
        [JsonProperty(PropertyName = "colorSupported")]
        public ColorSupported ColorSupported { get; set; } 

        /// <summary>
        /// 給紙トレイ情報
        /// </summary>
        [JsonProperty(PropertyName = "feedTrayInfo")]
        public FeedTrayInfoPayload FeedTryaInfos { get; set; }

        /// <summary>
        /// プロッタ紙搬送の向きを示す値
        /// </summary>
        [JsonProperty(PropertyName = "paperTransportDirection")]
        public PaperTransportDirection PaperTransportDirection { get; set; }
    }

}
