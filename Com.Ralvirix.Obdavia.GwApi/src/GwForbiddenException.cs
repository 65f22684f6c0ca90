using System;

namespace Com.Ralvirix.Obdavia.GwApi
{
    /// <summary>
    /// FORBIDDEN(403)が発生した場合にスローされるException
    /// </summary>
    public class GwForbiddenException : GwApiException
    {
        /// <summary>
        /// 新しいインスタンスを生成する
        /// </summary>
        /// <param name="rawResponse">GW/API実行結果</param>
        /// <param name="innerException">発生例外</param>
        public GwForbiddenException(string rawResponse, Exception innerException = null)
            : base("The client is not allowed to access the requested resource.", rawResponse, innerException)
        {
        }
    }
}
