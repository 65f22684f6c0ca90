/*
 * Result of adding a job: the server's job id, kept as a string.
 */
using Newtonsoft.Json;

namespace Com.Ralvirix.Obdavia.FieryApi.ApiProviders.Jobs
{
	/// <summary>
	/// Jobの追加結果
	/// </summary>
	[JsonObject]
	public class AddJobResult
	{
		[JsonProperty(PropertyName = "id")]
		public string? Id { get; set; }
	}
}
