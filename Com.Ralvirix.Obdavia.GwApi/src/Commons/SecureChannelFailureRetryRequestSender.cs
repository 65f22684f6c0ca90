/*
 * Wraps another IRequestSender and repeats its Send when the call throws an exception whose chain
 * contains a WebException with status SecureChannelFailure. It reacts to exceptions only: a
 * returned response, whatever its status, goes straight back. Other exceptions are rethrown at
 * once, and once the retry allowance is used up the last SecureChannelFailure exception is
 * rethrown with its stack kept by the bare throw.
 */
using log4net;
using System;
using System.Net;
using System.Net.Http;
using System.Reflection;
using System.Threading;

namespace Com.Ralvirix.Obdavia.GwApi.Commons
{
    /// <summary>
    /// SecureChannelFailureが返却された際にリトライを実施するリクエスト送信クラス
    /// </summary>
    class SecureChannelFailureRetryRequestSender : IRequestSender
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private IRequestSender _requestSender;

        /// <summary>
        /// Retries beyond the first attempt, at least 0, and the pause between them in
        /// milliseconds, at least 1, as the constructor checks.
        /// </summary>
        private int _retryTimes;
        private int _retryInterval;

        /// <summary>
        /// 新しいインスタンスを生成する
        /// </summary>
        /// <param name="requestSender">リクエスト送信インスタンス</param>
        /// <param name="retryTimes">リトライ回数</param>
        /// <param name="retryInterval">リトライ待ち時間</param>
        public SecureChannelFailureRetryRequestSender(IRequestSender requestSender, int retryTimes, int retryInterval)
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
            // Example: with _retryTimes = 1, a first failure logs retryCount=0, sleeps and
            // retries; a second failure logs retryCount=1 and is rethrown.
            int retryCount = 0;

            while (true)
            {
                try
                {
                    return _requestSender.Send();
                }
                catch (Exception ex)
                {
                    if (!isSecureChannelFailure(ex))
                    {
                        throw;
                    }
                    log.Warn(string.Format("SecureChannelFailure has occured. retryCount={0}", retryCount));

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
                        throw;
                    }
                }
            }
        }

        private bool isSecureChannelFailure(Exception e)
        {
            // Walks the InnerException chain, so a WebException wrapped in one or more outer
            // exceptions is still found; a null argument yields false.
            for (Exception ex = e; ex != null; ex = ex.InnerException)
            {
                var we = ex as WebException;
                if (we != null && we.Status == WebExceptionStatus.SecureChannelFailure)
                {
                    return true;
                }

            }
            return false;
        }
    }
}
