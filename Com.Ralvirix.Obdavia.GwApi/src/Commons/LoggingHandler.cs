/*
 * Sits in the HttpClient pipeline ahead of a default HttpClientHandler. It logs each request
 * before sending and each response after it arrives, both at Info level. Credential header lines
 * are stripped from the request text, and bodies under 1 MB are included in full.
 */
using log4net;
using System;
using System.Net.Http;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;

namespace Com.Ralvirix.Obdavia.GwApi.Commons
{
    /// <summary>
    /// HTTPリクエストログ出力用のHttpClientHandler
    /// </summary>
    public class LoggingHandler : DelegatingHandler
    {
        private static readonly ILog _log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// '.' stops at a newline, so each match removes exactly one header line, with its line
        /// break, that mentions either header name.
        /// </summary>
        private static readonly Regex _secureHeaderPattern = new Regex(".*(X-SS-AccessToken|Authorization).*\n");

        // ログにボディを出力する時の上限の1MB
        private static readonly long MaxContentLengthForLog = 1L * 1024 * 1024;

        public LoggingHandler()
            : base(new HttpClientHandler())
        {
        }

        protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            _log.Info(requestToString(request));

            // If sending throws, the exception propagates and no response is logged.
            HttpResponseMessage response = await base.SendAsync(request, cancellationToken);
            _log.Info(await responseToString(response));
            return response;
        }

        private string requestToString(HttpRequestMessage request)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("[HTTP Request]");
            string requestString = _secureHeaderPattern.Replace(request.ToString(), ""); // 認証情報があるとまずいので、削除
            sb.AppendLine(requestString);
            if (request.Content != null)
            {
                long length = (request.Content.Headers.ContentLength.HasValue) ? request.Content.Headers.ContentLength.Value : -1L;
                // An unknown length becomes -1 and so counts as small. A body of 1048576 bytes or
                // more is reported only by its length.
                if (length < MaxContentLengthForLog)
                {
                    // Reading here buffers the request content before it is sent.
                    sb.AppendLine(request.Content.ReadAsStringAsync().Result);
                }
                else
                {
                    sb.Append("content length is too big to log ("+length+")");
                }
            }
            return sb.ToString();
        }

        private async Task<string> responseToString(HttpResponseMessage response)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("[HTTP Response]");
            sb.AppendLine(response.ToString());
            if (response.Content != null)
            {
                long length = (response.Content.Headers.ContentLength.HasValue) ? response.Content.Headers.ContentLength.Value : -1L;
                if (length < MaxContentLengthForLog)
                {
                    // Reading the response body buffers it, so ApiProviderBase can still read it
                    // afterwards.
                    sb.AppendLine(await response.Content.ReadAsStringAsync());
                }
                else
                {
                    sb.Append("content length is too big to log ("+length+")");
                }
            }

            return sb.ToString();
        }

    }
}
