/*
 * Innermost sender: each Send first records one call on the shared WaitingCounter and then runs
 * the supplied function that performs the HTTP request. The retrying senders in this namespace
 * take an IRequestSender, so when they wrap this one every retry is counted too.
 */
using System;
using System.Net.Http;

[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("MediaManagementTool.Tests")]

namespace Com.Ralvirix.Obdavia.GwApi.Commons
{
    /// <summary>
    /// リクエスト送信クラス
    /// </summary>
    class RequestSender : IRequestSender
    {
        private Func<HttpResponseMessage> _requestFunction;
        private WaitingCounter _waitingCounter;

        /// <summary>
        /// 新しいインスタンスを生成する
        /// </summary>
        /// <param name="requestFunction">HTTPリクエスト</param>
        /// <param name="waitingCounter">処理回数をカウントするインスタンス</param>
        public RequestSender(Func<HttpResponseMessage> requestFunction, WaitingCounter waitingCounter)
        {
            if (requestFunction == null)
            {
                throw new ArgumentNullException("requestFunction");
            }

            if (waitingCounter == null)
            {
                throw new ArgumentNullException("waitingCounter");
            }

            _requestFunction = requestFunction;
            _waitingCounter = waitingCounter;
        }

        /// <summary>
        /// Send実行関数
        /// </summary>
        /// <returns>送信結果</returns>
        public HttpResponseMessage Send()
        {
            // Counting happens before the request, so a call that throws has still been counted.
            _waitingCounter.Count();
            return _requestFunction();
        }
    }
}
