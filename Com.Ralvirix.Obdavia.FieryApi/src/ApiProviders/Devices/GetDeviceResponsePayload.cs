/*
 * Single-device payload: the common kind and links, plus the device read from "item".
 */
using Com.Ralvirix.Obdavia.FieryApi.ApiProviders;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Com.Ralvirix.Obdavia.FieryApi.ApiProviders.Devices
{
	[JsonObject]
	public class GetDeviceResponsePayload : ApiResponsePayloadBase
	{
		/// <summary>
		/// Device 情報
		/// </summary>
		[JsonProperty(PropertyName = "item")]
		public Device? Item { get; set; }
	}
}
