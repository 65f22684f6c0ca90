/*
 * Wraps another IRequestSender and repeats its Send while the server answers 503 with an error
 * body whose message is cannot_get_offline. The body is parsed by building a
 * GwSystemBusyException, which turns the JSON into an error list; that exception is only
 * inspected, never thrown. Any other status, an unreadable or empty body, or a different message
 * returns the response as is. Retries are spaced by Thread.Sleep, so Send blocks the calling
 * thread.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Reflection;
using System.Threading;
using log4net;

namespace Com.Ralvirix.Obdavia.GwApi.Commons
{
    /// <summary>
    /// cannot_get_offlineが返却された際にリトライを実施するリクエスト送信クラス
    /// </summary>
    class CannotGetOfflineRetryRequestSender : IRequestSender
    {
        /// <summary>
        /// Inner sender called once per attempt; it may itself be another wrapping sender.
        /// </summary>
        private IRequestSender _requestSender;

        /// <summary>
        /// Extra attempts allowed after the first, so 0 means exactly one call; the interval is in
        /// milliseconds, as passed to Thread.Sleep, and must be at least 1.
        /// </summary>
        private int _retryTimes;
        private int _retryInterval;

        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// 新しいインスタンスを生成する
        /// </summary>
        /// <param name="requestSender">リクエスト送信インスタンス</param>
        /// <param name="retryTimes">リトライ回数</param>
        /// <param name="retryInterval">リトライ待ち時間</param>
        public CannotGetOfflineRetryRequestSender(IRequestSender requestSender, int retryTimes, int retryInterval)
        {
            if (requestSender == null)
            {
                throw new ArgumentNullException("requestSender");
            }

            if (retryTimes < 0)
            {
                throw new ArgumentException(string.Format("{0} must be 0 or greater than 0", "retryTimes"));
            }
            if (retryInterval < 1)
            {
                throw new ArgumentException(string.Format("{0} must be greater than 0", "retryInterval"));
            }

            _requestSender = requestSender;
            _retryTimes = retryTimes;
            _retryInterval = retryInterval;
        }

        /// <summary>
        /// 監視対象処理を投げ、
        /// 指定した条件に合致した場合リトライを行う
        /// </summary>
        public HttpResponseMessage Send()
        {
            // Counts retries already made: with _retryTimes = 2 the inner sender is called at most
            // three times, and a third 503 cannot_get_offline response is returned to the caller.
            int retryCount = 0;

            while (true)
            {
                var response = _requestSender.Send();

                // HTTPコードがServiceUnavailable以外は終了
                if (response.StatusCode != HttpStatusCode.ServiceUnavailable)
                {
                    return response;
                }

                // メッセージｍがなければ終了
                string responseContent = null;
                try
                {
                    // A body that cannot be read is treated as not retryable, and the 503 response
                    // goes back to the caller.
                    responseContent = response.Content.ReadAsStringAsync().Result;
                }
                catch
                {
                    return response;
                }
                if (string.IsNullOrEmpty(responseContent))
                {
                    return response;
                }

                // cannot_get_offlineでなければ終了
                var ex = new GwSystemBusyException(responseContent);
                if (!ex.IsCannotGetOffineError)
                {
                    return response;
                }

                log.Warn(string.Format("cannot_get_offline has occured. retryCount={0}", retryCount));

                if (retryCount < _retryTimes)
                {
                    ++retryCount;
                    // sleep
                    Thread.Sleep(_retryInterval);
                    // リトライ
                    continue;
                }
                else
                {
                    log.Warn("retryCount is over");
                    return response;
                }
            }
        }
    }
}
