/*
 * Payload for the versions call. "item" stays a raw JObject because the shape of the component
 * list varies.
 */
using Com.Ralvirix.Obdavia.FieryApi.ApiProviders;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Com.Ralvirix.Obdavia.FieryApi.ApiProviders.Versions
{
	[JsonObject]
	public class GetVersionsResponsePayload : ApiResponsePayloadBase
	{
		/// <summary>
		/// 各コンポーネントのバージョン情報
		/// <para>構造は不定のため、動的に解析した結果が格納される。</para>
		/// </summary>
		[JsonProperty(PropertyName = "item")]
		public JObject? Item { get; set; }
	}
}
