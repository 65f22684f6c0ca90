/*
 * JSON shape of a job submission. Json.NET writes the file bytes as a Base64 string.
 */
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using Newtonsoft.Json;

namespace Com.Ralvirix.Obdavia.FieryApi.ApiProviders.Jobs
{
	/// <summary>
	/// Job追加リクエスト
	/// </summary>
	[JsonObject]
	public class AddJobRequest
	{
		[JsonProperty(PropertyName = "file")]
		public byte[]? File { get; set; }

		/// <summary>
		/// Marked obsolete, so using QueueName or Attributes raises a build warning; Json.NET still
		/// serializes them.
		/// </summary>
		[JsonProperty(PropertyName = "queue")]
		[System.Obsolete("仕様不明。有効なのかも不明。")]
		public string? QueueName { get; set; }

		[JsonProperty(PropertyName = "attributes")]
		[System.Obsolete("仕様不明。有効なのかも不明。")]
		public Dictionary<string, string>? Attributes { get; set; }
	}
}
