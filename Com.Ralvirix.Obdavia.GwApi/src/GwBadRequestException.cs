using System;

namespace Com.Ralvirix.Obdavia.GwApi
{
    /// <summary>
    /// BAD REQUEST(400)が発生した場合にスローされるException
    /// </summary>
    public class GwBadRequestException : GwApiException
    {
        /// <summary>
        /// 新しいインスタンスを生成する
        /// </summary>
        /// <param name="rawResponse">GW/API実行結果</param>
        /// <param name="innerException">発生例外</param>
        public GwBadRequestException(string rawResponse, Exception innerException = null)
            : base("bad request", rawResponse, innerException)
        {
        }
    }
}
