/*
 * Payload returned after a job is added. Its "item" holds the result, whose only field is the new
 * job's id.
 */
using System.Net.Http;
using System.Net.Http.Headers;
using Com.Ralvirix.Obdavia.FieryApi.ApiProviders;
using Newtonsoft.Json;

namespace Com.Ralvirix.Obdavia.FieryApi.ApiProviders.Jobs
{
	[JsonObject]
	public class AddJobResponsePayload : ApiResponsePayloadBase
	{
		/// <summary>
		/// Job情報
		/// </summary>
		[JsonProperty(PropertyName = "item")]
		public AddJobResult? Item { get; set; }
	}
}
