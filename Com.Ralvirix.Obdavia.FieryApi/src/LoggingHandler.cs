/*
 * Sits in a client's handler chain and logs each request and response at Info level. How much of
 * the response is logged depends on the log level and the status.
 */
using System;
using log4net;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace Com.Ralvirix.Obdavia.FieryApi
{
	public class LoggingHandler : DelegatingHandler
	{
		static readonly ILog _log = LogManager.GetLogger(typeof(LoggingHandler));

		static readonly int MaxContentLengthForLog = 1048576; // 1MB

		public LoggingHandler(HttpMessageHandler innerHandler)
			: base(innerHandler)
		{
		}

		protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
		{
			LogHttpRequestMessage(request);

			var response = await base.SendAsync(request, cancellationToken);

			await LogHttpResponseMessage(response);

			return response;
		}

		private void LogHttpRequestMessage(HttpRequestMessage request)
		{
			var sb = new StringBuilder();
			sb.AppendLine("[HTTP Request]");
			sb.Append(request.ToString());

			_log.Info(sb.ToString());
		}

		private async Task LogHttpResponseMessage(HttpResponseMessage response)
		{
			var sb = new StringBuilder();
			sb.AppendLine("[HTTP Response]");
			// The status line and headers appear only at Debug level or for non-2xx responses; the
			// body is logged in either case.
			if (_log.IsDebugEnabled || !response.IsSuccessStatusCode)
			{
				sb.AppendLine(response.ToString());
			}

			if (response.Content != null)
			{
				// A missing Content-Length counts as -1, so such responses take the first branch
				// and are logged whole, whatever their size.
				var length = (response.Content.Headers.ContentLength != null) ? (long)response.Content.Headers.ContentLength! : -1L;
				if (length <= MaxContentLengthForLog)
				{
					// Reading the content here buffers it, which is why callers can still read the
					// body afterwards.
					sb.AppendLine(await response.Content.ReadAsStringAsync());
				}
				else
				{
					_log.Debug($"content length is too big to log ({length})");

					// An oversized body is still read in full and then cut to its first 1048576
					// characters.
					var content = await response.Content.ReadAsStringAsync();
					var truncated = content.Substring(0, Math.Min(content.Length, MaxContentLengthForLog));
					sb.AppendLine(truncated);
				}
			}

			_log.Info(sb.ToString());
		}
	}
}
