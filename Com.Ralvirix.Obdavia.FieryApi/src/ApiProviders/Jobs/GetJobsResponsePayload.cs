/*
 * Job-list payload. Each element of "items" stays a raw JObject, and the list is null when the key
 * is missing.
 */
using System.Collections.Generic;

using Com.Ralvirix.Obdavia.FieryApi.ApiProviders;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Com.Ralvirix.Obdavia.FieryApi.ApiProviders.Jobs
{
	[JsonObject]
	public class GetJobsResponsePayload : ApiResponsePayloadBase
	{
		/// <summary>
		/// Job一覧情報のリスト
		/// </summary>
		[JsonProperty(PropertyName = "items")]
		public List<JObject>? Items { get; set; }
	}
}
