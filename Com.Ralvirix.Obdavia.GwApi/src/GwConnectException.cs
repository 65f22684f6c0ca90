using System;

namespace Com.Ralvirix.Obdavia.GwApi
{
    /// <summary>
    /// サーバとの接続のも失敗した場合にスローされるException
    /// </summary>
    public class GwConnectException : GwApiException
    {
        /// <summary>
        /// 新しいインスタンスを生成する
        /// </summary>
        /// <param name="innerException">発生例外</param>
        public GwConnectException(Exception innerException)
            : base("Connection failure", null, innerException)
        {
        }
    }
}
