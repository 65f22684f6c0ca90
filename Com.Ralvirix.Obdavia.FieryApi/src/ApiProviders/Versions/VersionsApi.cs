/*
 * Reads the server's component versions without a session. It uses a plain handler instead of the
 * login cookies, so it can be called before logging in. Failures go through the same status
 * mapping and AggregateException wrapping as the other providers.
 */
using Newtonsoft.Json;

namespace Com.Ralvirix.Obdavia.FieryApi.ApiProviders.Versions
{
	/// <summary>
	/// Versions API プロバイダ
	/// </summary>
	public class VersionsApi : ApiProviderBase
	{
		public VersionsApi(ConnectionOptions connectionOptions) : base(connectionOptions)
		{
		}

		/// <summary>
		/// Fiery Server バージョン情報
		/// </summary>
		public ApiResponse<GetVersionsResponsePayload> GetVersions()
		{
			using (var loggingHandler = new LoggingHandler(new System.Net.Http.HttpClientHandler()))
			{
				using (var httpClient = new System.Net.Http.HttpClient(loggingHandler))
				{
					SetupHttpClient(httpClient);

					try
					{
						using (var httpResponseMsg = httpClient.GetAsync("versions").Result)
						{
							var error = this.HandleCommonHttpError(httpResponseMsg);
							if (error != null)
							{
								throw error;
							}

							return JsonConvert.DeserializeObject<ApiResponse<GetVersionsResponsePayload>>(httpResponseMsg.Content.ReadAsStringAsync().Result);
						}
					}
					catch (System.AggregateException e)
					{
						throw new FieryApiException("failed to connect", e);
					}
				}
			}
		}
	}
}
