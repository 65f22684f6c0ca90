/*
 * Defines the JSON envelope that endpoint responses are deserialized into, and the base classes
 * the endpoint providers build on. A provider sets up each HttpClient through SetupHttpClient,
 * blocks on the request, and passes the response to HandleCommonHttpError. For a failed status
 * that method returns an exception object rather than throwing it, and the caller throws it.
 * ProtectedApiProviderBase builds clients that share the Session's cookie container, so cookies
 * stored at login go out with later requests.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Reflection;
using System.Text;
using log4net;
using Newtonsoft.Json;

namespace Com.Ralvirix.Obdavia.FieryApi.ApiProviders
{
	/// <summary>
	/// Wraps each payload: the server time is parsed by the ISO date converter and the payload is
	/// read from "data". Either stays null when its key is absent.
	/// </summary>
	[JsonObject]
	public class ApiResponse<T> where T : ApiResponsePayloadBase
	{
		[JsonProperty(PropertyName = "time")]
		[JsonConverter(typeof(Newtonsoft.Json.Converters.IsoDateTimeConverter))]
		public DateTime? Time;

		[JsonProperty(PropertyName = "data")]
		public T? Data;
	}

	/// <summary>
	/// Common part of the payload types here; each subclass adds an "item" or "items" member.
	/// </summary>
	[JsonObject]
	public abstract class ApiResponsePayloadBase
	{
		/// <summary>
		/// リソースの種別
		/// </summary>
		[JsonProperty(PropertyName = "kind")]
		public string? Kind { get; set; }

		[JsonProperty(PropertyName = "_links")]
		public List<Links>? Links { get; set; }
	}

	public class Links
	{
		[JsonProperty(PropertyName = "rel")]
		public string? Relations { get; set; }

		[JsonProperty(PropertyName = "href")]
		public Uri? HRef { get; set; }
	}

	/// <summary>
	/// Session が必要な API プロバイダ基底クラス
	/// </summary>
	public abstract class ProtectedApiProviderBase : ApiProviderBase
	{
		/// <summary>
		/// Held only to reach its cookie container; the connection options go to the base
		/// constructor.
		/// </summary>
		private Session Session;

		protected ProtectedApiProviderBase(Session session) : base(session.ConnectionOptions)
		{
			Session = session;
		}

		/// <summary>
		/// 認証 Cookie を含む HTTPクライアントを生成する。
		/// </summary>
		protected HttpClient CreateAuthenticatedHttpClient()
		{
			// The handler is given the session's own container, so login cookies are sent and
			// cookies set by later responses update that same session.
			var httpClientHandler = new HttpClientHandler() { UseCookies = true, CookieContainer = Session.SessionCookies };
			var httpClient = new HttpClient(new LoggingHandler(httpClientHandler));
			SetupHttpClient(httpClient);

			return httpClient;
		}
	}

	/// <summary>
	/// 2016r1 以降の API プロバイダの基底クラス
	/// </summary>
	public abstract class ApiProviderBase
	{
		private static readonly ILog _log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

		protected ConnectionOptions ConnectionOptions { get; private set; }

		protected const string JsonContentType = "application/json";

		internal ApiProviderBase(ConnectionOptions connectionOptions)
		{
			ConnectionOptions = connectionOptions;
		}

		/// <summary>
		/// JSON の文字列表現から <see cref="StringContent"/> オブジェクトを生成する。
		/// </summary>
		protected StringContent ToJsonStringContent(string json) => new StringContent(json, Encoding.UTF8, JsonContentType);

		/// <summary>
		/// 使用する <see cref="HttpClient"/> オブジェクトをセットアップする。
		/// </summary>
		/// <param name="httpClient">セットアップ対象となる HTTP クライアント</param>
		protected void SetupHttpClient(HttpClient httpClient)
		{
			httpClient.BaseAddress = ConnectionOptions.ApiUrl;
			// Four minutes instead of the 100-second HttpClient default. A longer request is
			// cancelled, and because callers block on .Result, it reaches them as an
			// AggregateException.
			httpClient.Timeout = TimeSpan.FromMinutes(4);
		}

		/// <summary>
		/// Returns null for any 2xx status and otherwise builds an exception for the caller to
		/// throw. It never throws for a status itself.
		/// </summary>
		protected virtual FieryApiException? HandleCommonHttpError(HttpResponseMessage httpResponseMsg)
		{
			if (httpResponseMsg.IsSuccessStatusCode)
			{
				return null;
			}

			string? responseBody = null;

			try
			{
				// Reading the body is best effort: if it fails, responseBody stays null and the
				// status mapping still runs.
				responseBody = httpResponseMsg.Content.ReadAsStringAsync().Result;
			}
			catch
			{
			}

			switch (httpResponseMsg.StatusCode)
			{
				case System.Net.HttpStatusCode.Unauthorized:
					return createUnauthorizedException(responseBody);
				case System.Net.HttpStatusCode.Forbidden:
					return new ForbiddenException("The client is not allowed to access the requested resource.", responseBody);
				case System.Net.HttpStatusCode.NotFound:
					return new NotFoundException("The specified resource is not found.", responseBody);
				case System.Net.HttpStatusCode.ServiceUnavailable:
					// A 503 becomes an unauthorized error only when its JSON lists the
					// user-not-found entry. A body that is unparsable or null logs a warning and
					// falls through to the general exception.
					FieryErrorResponse? err = null;
					try
					{
						err = JsonConvert.DeserializeObject<FieryErrorResponse>(responseBody);
					}
					catch (Exception ex)
					{
						_log.Warn("failed to parse error response", ex);
					}

					if (err != null && err.HasUserNotFoundError)
					{
						return createUnauthorizedException(responseBody);
					}
					return createGeneralFieryApiException(httpResponseMsg, responseBody);
				default:
					return createGeneralFieryApiException(httpResponseMsg, responseBody);
			}
		}

		private UnauthorizedException createUnauthorizedException(string? responseBody)
		{
			return new UnauthorizedException("The client is not authorized to access the requested resource.", responseBody);
		}

		private FieryApiException createGeneralFieryApiException(HttpResponseMessage httpResponseMsg, string? responseBody)
		{
			return new FieryApiException($"HTTP {httpResponseMsg.StatusCode}, {httpResponseMsg.ReasonPhrase}", responseBody);
		}
	}
}
