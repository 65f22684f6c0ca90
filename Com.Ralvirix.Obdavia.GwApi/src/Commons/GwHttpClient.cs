/*
 * Wraps one HttpClient per connection. Requests go over https to the given host name with a
 * four-minute timeout, a JSON Accept header, optional Basic credentials and an access-token
 * header. Get, Post and Put block on the async calls and run each request through a freshly built
 * chain of retrying senders. The innermost sender shares one static WaitingCounter with every
 * other instance in the process. Create returns GwHttpClientErrorReturn instead when the host name
 * does not form a valid URI.
 */
using log4net;
using Newtonsoft.Json;
using System;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Reflection;
using System.Text;
using System.Threading;
using Com.Ralvirix.Obdavia.Utility;
using Com.Ralvirix.Obdavia.Utility.Helper;

namespace Com.Ralvirix.Obdavia.GwApi.Commons
{
    internal class GwHttpClient
    {
        /// <summary>
        /// HTTPリクエストのログ出力用
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        private static readonly string JsonContentType = "application/json";

        /// <summary>
        /// Passed to the secure-channel retry sender as its attempt limit and its wait between
        /// attempts.
        /// </summary>
        private static readonly int SecureChannelFailureRetryMaxCount = 10;
        private static readonly int SecureChannelFailureRetryInervalMillisec = 1000;
        
        /// <summary>
        /// 高機能のスマート公開にポーリングで短い周期でRESTリクエストを発行し続けると、プロビジョニングなどの処理ができなくなるため、
        /// 特定のリクエストURIに対して短い時間で過度のリクエストを発行し続けていないかを判定して、待ち合わせする仕組み。
        /// これにより、モバイルアプリが1秒間隔でポーリングを行っても、スマート公開がプロビジョニングを受け付けられない事態を防ぐことができます。
        /// </summary>
        private static readonly int ExcessiveAccessDetectionTimeSec = 15;
        /// <summary>
        /// Shared by all instances. Once 100 counts fall within 15 seconds, the next request waits
        /// until the oldest of them is 15 seconds old.
        /// </summary>
        private static readonly int AllowableTimes = 100;
        private static readonly WaitingCounter _excessiveAccessDetectionCounter = new WaitingCounter(ExcessiveAccessDetectionTimeSec, AllowableTimes);

        private HttpClient _httpClient;

        #region プロビジョニング中にリクエストを受け付けない事象に対するリトライ版

        /// <summary>
        /// Limit and interval for the outermost sender; 12 intervals of 5000 ms add up to 60
        /// seconds.
        /// </summary>
        private static readonly int CannotGetOfflineRetryMaxCount = 12;
        private static readonly int CannotGetOfflineRetryIntervalMillsec = 5000;

        #endregion

        /// <summary>
        /// Only UriFormatException, thrown when the host name does not form a valid URI, is turned
        /// into the error-returning client. Other constructor failures propagate.
        /// </summary>
        public static GwHttpClient Create(ConnectionInfo connInfo)
        {
            GwHttpClient instance = null;
            try
            {
                instance = new GwHttpClient(connInfo);
            }
            catch (UriFormatException e)
            {
                // GwApiProviderを生成しただけではゲートウェイと通信できない。
                // GwHttpClientの生成に失敗したとき、他のメソッドが呼ばれたときに通信エラーの扱いとするため
                // ダミーのGwHttpClient派生クラスのインスタンスを生成する。
                instance = new GwHttpClientErrorReturn(e);
            }
            return instance;
        }

        /// <summary>
        /// Leaves _httpClient null, so a subclass built with this constructor must override Get,
        /// Post and Put.
        /// </summary>
        protected GwHttpClient()
        {
        }

        protected GwHttpClient(ConnectionInfo connInfo)
        {
            // HttpClientを1インスタンスだけ生成して静的な変数に保持するのをやめた。
            // HttpClientを使い回して、毎回同じBaseAddressを指定して使えば、ポートの使い過ぎによるエラーは起きなかった。
            // ただ、オンプレミスコネクタで拠点ごとに通信先が変わる場合には、
            // 都度HttpClientのインスタンスを生成する必要が出てくるため、GwHttpClientの都度生成に変更した。
            _httpClient = new HttpClient(new LoggingHandler());
            // The scheme is fixed to https and the host name is used verbatim, so it may carry a
            // port. Request URIs are resolved against this base.
            _httpClient.BaseAddress = new Uri(string.Format("https://{0}", connInfo.HostName));
            _httpClient.Timeout = new TimeSpan(0, 4, 0); // 4 min.

            setHeaders(_httpClient, connInfo.UserName, connInfo.Password);
        }

        public static StringContent CreateJsonStringContent(object content)
        {
            return new StringContent(JsonConvert.SerializeObject(content), Encoding.UTF8, JsonContentType);
        }

        public static StreamContent CreateStreamContent(System.IO.Stream content)
        {
            return new StreamContent(content) { Headers = { ContentType = new MediaTypeHeaderValue("application/octet-stream") } };
        }

        public virtual HttpResponseMessage Get(string requestUri)
        {
            return sendRetriable(() =>
            {
                // .Result blocks the thread, so failures surface as AggregateException, which
                // ApiProviderBase unwraps.
                return _httpClient.GetAsync(requestUri).Result;
            });
        }

        public virtual HttpResponseMessage Post(string requestUri, Func<HttpContent> contentCreator)
        {
            return sendRetriable(() =>
            {
                // MEMO: 一度呼び出し側のfunc内でStreamから読み出してしまうとリトライできないため、引数にStreamクラス等ではなくFuncを受け取るようにした。
                return _httpClient.PostAsync(requestUri, contentCreator()).Result;
            });
        }

        public virtual HttpResponseMessage Put(string requestUri, Func<HttpContent> contentCreator)
        {
            return sendRetriable(() =>
            {
                // MEMO: 一度呼び出し側のfunc内でStreamから読み出してしまうとリトライできないため、引数にStreamクラス等ではなくFuncを受け取るようにした。
                return _httpClient.PutAsync(requestUri, contentCreator()).Result;
            });
        }

        private HttpResponseMessage sendRetriable(Func<HttpResponseMessage> requestAction)
        {
            // Built inside out: RequestSender receives the action and the shared counter,
            // SecureChannelFailureRetryRequestSender wraps it, and
            // CannotGetOfflineRetryRequestSender wraps that. A new chain is built per call, while
            // the counter persists across calls.
            var excessiveReqAccessRetryRequestSender = new CannotGetOfflineRetryRequestSender(new SecureChannelFailureRetryRequestSender(new RequestSender(requestAction, _excessiveAccessDetectionCounter), SecureChannelFailureRetryMaxCount, SecureChannelFailureRetryInervalMillisec), CannotGetOfflineRetryMaxCount, CannotGetOfflineRetryIntervalMillsec);
            return excessiveReqAccessRetryRequestSender.Send();
        }

        private bool isSecureChannelFailure(Exception e)
        {
            // Walks the whole InnerException chain, so a WebException nested inside an
            // AggregateException or HttpRequestException is still found.
            for (Exception ie = e; ie != null; ie = ie.InnerException)
            {
                WebException we = ie as WebException;
                if (we != null && we.Status == WebExceptionStatus.SecureChannelFailure)
                {
                    return true;
                }
            }
            return false;
        }

        private static void setHeaders(HttpClient client, string user, string password)
        {
            client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue(JsonContentType));
            // Basic auth is set when either value is non-empty, and a null part formats as empty.
            // For example, user "user" and password "pass" give "user:pass", which encodes as
            // dXNlcjpwYXNz.
            if (!string.IsNullOrEmpty(user) || !string.IsNullOrEmpty(password))
            {
                string authInfo = Convert.ToBase64String(Encoding.UTF8.GetBytes(string.Format("{0}:{1}", user, password)));
                client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Basic", authInfo);
            }

            // アクセストークンの指定
            client.DefaultRequestHeaders.Add("X-SS-AccessToken", getAccessToken());
        }

        private static readonly byte[] EncryptedAccessToken = new byte[] { /* ENCRYPTED_ACCESS_TOKEN */ };
        private static string accessToken;
        private static string getAccessToken()
        {
            // Decrypted on first use and cached in a static field, so every later client reuses
            // the same token string.
            if (accessToken == null)
            {
                accessToken = new SecurityHelper(SecurityKeyWrapper.GetSecurityPassKey()).Decrypt(EncryptedAccessToken);
            }
            return accessToken;
        }

    }
}
