/*
 * Single-job payload. "item" stays a raw JObject, so callers can read whatever fields the server
 * returns.
 */
using Com.Ralvirix.Obdavia.FieryApi.ApiProviders;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Com.Ralvirix.Obdavia.FieryApi.ApiProviders.Jobs
{
	[JsonObject]
	public class GetJobResponsePayload : ApiResponsePayloadBase
	{
		/// <summary>
		/// Job情報
		/// 仕様が不定なので解析済みデータ形式で格納される。
		/// </summary>
		[JsonProperty(PropertyName = "item")]
		public JObject? Item { get; set; }
	}
}
