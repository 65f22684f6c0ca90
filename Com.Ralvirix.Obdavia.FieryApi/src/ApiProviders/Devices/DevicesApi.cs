/*
 * Fetches one device by numeric id over the session's authenticated client and turns HTTP failures
 * into the shared exception types.
 */
using System;
using System.Net.Http;
using Newtonsoft.Json;

namespace Com.Ralvirix.Obdavia.FieryApi.ApiProviders.Devices
{
	public class DevicesApi : ProtectedApiProviderBase
	{
		public DevicesApi(Session session) : base(session)
		{
		}

		/// <summary>
		/// デバイス情報を取得する。
		/// </summary>
		/// <returns></returns>
		public ApiResponse<GetDeviceResponsePayload> GetDevice(int id)
		{
			// Negative ids are rejected before any request is sent; zero is allowed.
			if (id < 0)
			{
				throw new ArgumentException($"{nameof(id)} must be greater than or equal to 0 (id={id})");
			}

			using (var httpClient = CreateAuthenticatedHttpClient())
			{
				try
				{
					using (var httpResponseMsg = httpClient.GetAsync($"devices/{id}").Result)
					{
						var error = this.HandleCommonHttpError(httpResponseMsg);
						if (error != null)
						{
							throw error;
						}

						return JsonConvert.DeserializeObject<ApiResponse<GetDeviceResponsePayload>>(httpResponseMsg.Content.ReadAsStringAsync().Result);
					}
				}
				catch (System.AggregateException e)
				{
					// .Result wraps connection failures and timeouts in AggregateException. The
					// exceptions returned by HandleCommonHttpError are thrown directly and pass
					// through this catch.
					throw new FieryApiException("failed to connect", e);
				}
			}
		}
	}
}
