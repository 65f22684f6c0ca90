/*
 * Logs in by posting the credentials as JSON to "login" on a client whose cookie container is
 * created here. On success it wraps that container in a Session, which later providers reuse for
 * authenticated calls. On success only the status and the cookies set by the response matter; the
 * response body is never read.
 */
using System.Net;
using System.Net.Http;
using Com.Ralvirix.Obdavia.FieryApi.ApiProviders;
using Newtonsoft.Json;

namespace Com.Ralvirix.Obdavia.FieryApi.ApiProviders.Login
{
	/// <summary>
	/// Login API プロバイダ
	/// </summary>
	public class LoginApi : ApiProviderBase
	{
		public LoginApi(ConnectionOptions connectionOptions) : base(connectionOptions)
		{
		}

		private StringContent credentialsToPostContent(Credentials credentials) => ToJsonStringContent(JsonConvert.SerializeObject(credentials));

		public Session GetSession(Credentials credentials)
		{
			// This container outlives the using blocks: the handler writes the login cookies into
			// it, and the returned Session keeps it.
			var cookies = new CookieContainer();
			var httpClientHandler = new HttpClientHandler { UseCookies = true, CookieContainer = cookies };

			using (var loggingHandler = new LoggingHandler(httpClientHandler))
			{
				using (var httpClient = new HttpClient(loggingHandler))
				{
					using (var httpContent = credentialsToPostContent(credentials))
					{
						SetupHttpClient(httpClient);
						try
						{
							using (var httpResponseMsg = httpClient.PostAsync("login", httpContent).Result)
							{
								var error = this.HandleCommonHttpError(httpResponseMsg);
								if (error != null)
								{
									throw error;
								}

								// The Session is built only after HandleCommonHttpError finds no
								// error, so a rejected login throws and never yields a session.
								return new(cookies, ConnectionOptions);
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

	/// <summary>
	/// 認証情報
	/// </summary>
	/// <remarks>
	/// プロパティは source/bb/openapi-java/src/main/api/1/Ralvirix.Contracts.v1.0.json に定義
	/// </remarks>
	[JsonObject]
	public class Credentials
	{
		/// <summary>
		/// Fiery REST API キー
		/// </summary>
		[JsonProperty(PropertyName = "apikey")]
		public string ApiKey { get; set; }

		/// <summary>
		/// ユーザ名
		/// </summary>
		[JsonProperty(PropertyName = "username", NullValueHandling = NullValueHandling.Ignore)]
		public string UserName { get; set; }

		/// <summary>
		/// パスワード
		/// </summary>
		[JsonProperty(PropertyName = "password", NullValueHandling = NullValueHandling.Ignore)]
		public string Password { get; set; }

		public Credentials(string apiKey, string userName, string password)
		{
			ApiKey = apiKey;
			// A null user name or password becomes "", so an object built here serializes both
			// keys even with NullValueHandling.Ignore.
			UserName = userName ?? string.Empty;
			Password = password ?? string.Empty;
		}
	}
}
