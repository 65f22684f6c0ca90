/*
 * Typed view of a job record. Some JSON keys contain spaces, such as "print status" and "num
 * pages", and the mappings must match them exactly.
 */
using System;
using Com.Ralvirix.Obdavia.FieryApi.ApiProviders;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Com.Ralvirix.Obdavia.FieryApi.ApiProviders.Jobs
{
	/// <remarks>
	/// プロパティの定義を以下に定義
	/// 
	/// source/bb/com/efi/efirest/job/ServerAttribute.java
	/// </remarks>
	[JsonObject]
	public class Job
	{
		[JsonProperty(PropertyName = "id")]
		public string? Id { get; set; }

		[JsonProperty(PropertyName = "title")]
		public string? Title { get; set; }

		[JsonProperty(PropertyName = "username")]
		public string? UserName { get; set; }

		[JsonProperty(PropertyName = "status")]
		public string? Status { get; set; }

		[JsonProperty(PropertyName = "print status")]
		public string? PrintStatus { get; set; }

		/// <summary>
		/// Reads the "date" key into Time using Json.NET's default date parsing, since no converter
		/// is set.
		/// </summary>
		[JsonProperty(PropertyName = "date")]
		public DateTime? Time { get; set; }

		[JsonProperty(PropertyName = "num pages")]
		public int? Pages { get; set; }
	}
}
