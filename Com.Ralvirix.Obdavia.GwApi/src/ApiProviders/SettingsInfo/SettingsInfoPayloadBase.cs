using System.Collections.Generic;
using Newtonsoft.Json;

namespace Com.Ralvirix.Obdavia.GwApi.ApiProviders.SettingsInfo
{
    /// <summary>
    /// SettingsInfo APIのリクエストデータに返す
    /// SettingsInfoモデル
    /// 用紙管理の設定情報のデータを示す抽象クラスです。
    /// </summary>
    /// <typeparam name="T">カスタムペーパー情報のデータ型</typeparam>
    [JsonObject]
    public abstract class SettingsInfoPayloadBase<T>
    {
        /// <summary>
        /// カスタムペーパーの情報
        /// </summary>
        [JsonProperty(PropertyName = "customPapers")]
        public List<T> CustomPapers { get; set; }
    }
}
