using Com.Ralvirix.Obdavia.GwApi.JsonConverters;
using Com.Ralvirix.Obdavia.GwApi.JsonTypes.Enums;
using Com.Ralvirix.Obdavia.GwApi.JsonTypes.Primitives;
using Newtonsoft.Json;
using System;

namespace Com.Ralvirix.Obdavia.GwApi.ApiProviders.SettingsInfo
{
    /// <summary>
    /// トレイへのアサイン要求情報のデータを示すクラスです。
    /// </summary>
    public class AssignCustomPaperToTrayPayload
    {
        #region カスタム用紙情報

        /// <summary>
        /// カスタムペーパーID
        /// </summary>
        [JsonProperty(PropertyName = "customPaperId")]
        public string CustomPaperId { get; set; }

        /// <summary>
        /// トレイ名称
        /// </summary>
        [JsonProperty(PropertyName = "tray")]
        public MediaTray Tray { get; set; }

        /// <summary>
        /// 用紙サイズ
        /// </summary>
        [JsonProperty(PropertyName = "sizeName", NullValueHandling = NullValueHandling.Ignore)]
        public SizeName? SizeName { get; set; }

        /// <summary>
        /// タテ(mm)
        /// </summary>
        [JsonProperty(PropertyName = "freeMain", NullValueHandling = NullValueHandling.Ignore)]
        public int? FreeMain { get; set; }

        /// <summary>
        /// ヨコ(mm)
        /// </summary>
        [JsonProperty(PropertyName = "freeSub", NullValueHandling = NullValueHandling.Ignore)]
        public int? FreeSub { get; set; }

        /// <summary>
        /// 紙厚
        /// </summary>
        [JsonProperty(PropertyName = "weight", NullValueHandling = NullValueHandling.Ignore)]
        public Weight? Weight { get; set; }

        /// <summary>
        /// 用紙種類
        /// </summary>
        [JsonProperty(PropertyName = "type", NullValueHandling = NullValueHandling.Ignore)]
        [JsonConverter(typeof(CustomizableEnumConverter<PaperType>))]
        public CustomizableEnum<PaperType> Type { get; set; }

        /// <summary>
        /// シフト度数
        /// </summary>
        [JsonProperty(PropertyName = "indexShift", NullValueHandling = NullValueHandling.Ignore)]
        public int? IndexShift { get; set; }

        /// <summary>
        /// スレット数
        /// </summary>
        [JsonProperty(PropertyName = "indexNum", NullValueHandling = NullValueHandling.Ignore)]
        public int? IndexNum { get; set; }

        /// <summary>
        /// 両面印刷
        /// </summary>
        [JsonProperty(PropertyName = "duplex", NullValueHandling = NullValueHandling.Ignore)]
        public bool? Duplex { get; set; }

        /// <summary>
        /// ペーパー自動切替
        /// </summary>
        [JsonProperty(PropertyName = "autoPaperSelect", NullValueHandling = NullValueHandling.Ignore)]
        public bool? AutoPaperSelect { get; set; }

        #endregion
    }
}
