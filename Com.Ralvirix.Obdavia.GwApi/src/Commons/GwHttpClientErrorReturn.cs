/*
 * Replaces a GwHttpClient whose construction failed. Get, Post and Put each throw GwApiException
 * wrapping the original exception, send nothing and never call contentCreator.
 */
using System;
using System.Net.Http;
using log4net;

namespace Com.Ralvirix.Obdavia.GwApi.Commons
{
    // GwHttpClientの生成に失敗したとき、他のメソッドが呼ばれたときの通信エラーを実現するためのクラス。
    // Getなどが例外をスローするように、GwHttpClientクラスのメソッドをオーバーライド実装しました。
    internal class GwHttpClientErrorReturn : GwHttpClient
    {
        private Exception _exception;

        /// <summary>
        /// Uses the protected base constructor, so no HttpClient exists. The stored exception
        /// becomes the inner exception of every throw.
        /// </summary>
        public GwHttpClientErrorReturn(Exception exception)
        {
            _exception = exception;
        }

        public override HttpResponseMessage Get(string requestUri)
        {
            throw new GwApiException("Get: connection error", null, _exception);
        }

        public override HttpResponseMessage Post(string requestUri, Func<HttpContent> contentCreator)
        {
            throw new GwApiException("Post: connection error", null, _exception);
        }

        public override HttpResponseMessage Put(string requestUri, Func<HttpContent> contentCreator)
        {
            throw new GwApiException("Put: connection error", null, _exception);
        }
    }
}
