/*
 * Base class for API classes that call the gateway over HTTP. The constructor builds one
 * GwHttpClient per instance from the connection info. The protected Get, Post and Put helpers send
 * requests through that client, hand each response to readResponseBody, and turn a JSON body into
 * T with Newtonsoft.Json. A status outside the 2xx range becomes a typed Gw exception. An
 * AggregateException from the blocking client calls is rethrown as GwConnectException carrying its
 * first inner exception.
 */
using Com.Ralvirix.Obdavia.GwApi.Commons;
using Newtonsoft.Json;
using System;
using System.IO;
using System.Net;
using System.Net.Http;

namespace Com.Ralvirix.Obdavia.GwApi.ApiProviders
{
    /// <summary>
    /// API実装クラスの基底クラス
    /// </summary>
    public abstract class ApiProviderBase
    {
        /// <summary>
        /// Created once in the constructor and reused by every helper. When the URI cannot be
        /// built, Create supplies an object whose calls throw GwApiException instead.
        /// </summary>
        private GwHttpClient _httpClient;

        public ApiProviderBase(ConnectionInfo connectionInfo)
        {
            if (connectionInfo == null)
            {
                throw new ArgumentNullException(nameof(connectionInfo));
            }
            _httpClient = GwHttpClient.Create(connectionInfo);
        }

        protected T Get<T>(string uri, QueryParameterCollection queryParams = null)
        {
            // A null collection leaves the URI unchanged. Otherwise the encoded pairs follow a
            // '?', so an empty collection still yields a trailing '?'.
            string requestUri = (queryParams == null) ? uri : string.Format("{0}?{1}", uri, queryParams.ToString());
            try
            {
                using (var responseMessage = _httpClient.Get(requestUri))
                {
                    string responseBody = readResponseBody(responseMessage);
                    // readResponseBody only returns on a 2xx status, so reaching this line means
                    // success. A null body maps to default(T), which is null for reference types.
                    return (responseBody != null) ? JsonConvert.DeserializeObject<T>(responseBody) : default(T);
                }
            }
            catch (AggregateException ex)
            {
                // The blocking .Result calls wrap failures in AggregateException, and only its
                // first inner exception is kept.
                throw new GwConnectException(ex.InnerException);
            }
        }

        /// <summary>
        /// Post処理
        /// </summary>
        /// <typeparam name="T">リクエスト結果のデータ型</typeparam>
        /// <param name="uri">リクエストURI</param>
        /// <param name="binaryContent">バイナリデータのストリーム</param>
        /// <returns>リクエスト圧Postのデータ型</returns>
        protected T Post<T>(string uri, Stream binaryContent)
        {
            try
            {
                // A lambda is handed over instead of a ready StreamContent, so each send attempt
                // wraps the same stream in a new StreamContent.
                using (HttpResponseMessage responseMessage = _httpClient.Post(uri, () => { return GwHttpClient.CreateStreamContent(binaryContent); }))
                {
                    string responseBody = readResponseBody(responseMessage);
                    return (responseBody != null) ? JsonConvert.DeserializeObject<T>(responseBody) : default(T);
                }
            }
            catch (AggregateException ex)
            {
                throw new GwConnectException(ex.InnerException);
            }
        }

        /// <summary>
        /// Post処理
        /// </summary>
        /// <typeparam name="T">リクエスト結果のデータ型</typeparam>
        /// <param name="uri">リクエストURI</param>
        /// <param name="toJsonRequestData">JSON形式に変換するリクエスト用のデータを格納したオブジェクト</param>
        /// <returns>リクエスト圧Postのデータ型</returns>
        protected T Post<T>(string uri, object toJsonRequestData)
        {
            try
            {
                // Serialization runs inside the lambda, so the object is converted to JSON again
                // for every send attempt.
                using (HttpResponseMessage responseMessage = _httpClient.Post(uri, () => { return GwHttpClient.CreateJsonStringContent(toJsonRequestData); }))
                {
                    string responseBody = readResponseBody(responseMessage);
                    return (responseBody != null) ? JsonConvert.DeserializeObject<T>(responseBody) : default(T);
                }
            }
            catch (AggregateException ex)
            {
                throw new GwConnectException(ex.InnerException);
            }
        }

        /// <summary>
        /// Post処理
        /// </summary>
        /// <param name="uri">リクエストURI</param>
        /// <param name="toJsonRequestData">JSON形式に変換するリクエスト用のデータを格納したオブジェクト</param>
        protected void Post(string uri, object toJsonRequestData)
        {
            try
            {
                using (HttpResponseMessage responseMessage = _httpClient.Post(uri, () => { return GwHttpClient.CreateJsonStringContent(toJsonRequestData); }))
                {
                    // The body is read only so that a status outside 2xx throws; its text is
                    // discarded.
                    readResponseBody(responseMessage);
                }
            }
            catch (AggregateException ex)
            {
                throw new GwConnectException(ex.InnerException);
            }
        }

        /// <summary>
        /// Put処理
        /// </summary>
        /// <param name="uri">リクエストURI</param>
        /// <param name="toJsonRequestData">JSON形式に変換するリクエスト用のデータを格納したオブジェクト</param>
        protected void Put(string uri, object toJsonRequestData)
        {
            try
            {
                // Same contract as the void Post: success returns nothing, and any other status
                // throws.
                using (HttpResponseMessage responseMessage = _httpClient.Put(uri, () => { return GwHttpClient.CreateJsonStringContent(toJsonRequestData); }))
                {
                    readResponseBody(responseMessage);
                }
            }
            catch (AggregateException ex)
            {
                throw new GwConnectException(ex.InnerException);
            }
        }

        /// <summary>
        /// HTTPレスポンスのBodyデータを返します。
        /// 但し、200番台以外の場合には、ステータスに応じた例外がスローされます。
        /// </summary>
        /// <param name="responseMessage"></param>
        /// <returns></returns>
        private string readResponseBody(HttpResponseMessage responseMessage)
        {
            string responseBody = null;
            try
            {
                // The body is read before the status check so that the exceptions below can carry
                // the server's message.
                responseBody = responseMessage.Content.ReadAsStringAsync().Result;
                if (responseMessage.IsSuccessStatusCode)
                {
                    return responseBody;
                }
            }
            catch { } // ここでの例外発生は無視

            // A failed read leaves responseBody null and falls through to here even for a 2xx
            // status. That case reaches the default branch, for example "HTTP OK, OK".
            switch (responseMessage.StatusCode)
            {
                case HttpStatusCode.Unauthorized:
                    throw new GwUnauthorizedException(responseBody, null);
                case HttpStatusCode.Forbidden:
                    throw new GwForbiddenException(responseBody, null);
                case HttpStatusCode.NotFound:
                    throw new GwNotFoundException(responseBody, null);
                case HttpStatusCode.ServiceUnavailable:
                    // 503 maps to the busy exception, which takes only the body.
                    throw new GwSystemBusyException(responseBody);
                case HttpStatusCode.BadRequest:
                    throw new GwBadRequestException(responseBody, null);
                default:
                    // Any other status, such as 500, is reported with its enum name and reason
                    // phrase, for example "HTTP InternalServerError, Internal Server Error".
                    throw new GwApiException(string.Format("HTTP {0}, {1}", responseMessage.StatusCode, responseMessage.ReasonPhrase), responseBody, null);
            }
        }
    }
}
