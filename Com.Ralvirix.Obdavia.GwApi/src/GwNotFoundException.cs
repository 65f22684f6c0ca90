using System;

namespace Com.Ralvirix.Obdavia.GwApi
{
    /// <summary>
    /// NOT FOUND(404)が発生した場合にスローされるException
    /// </summary>
    public class GwNotFoundException : GwApiException
    {
        /// <summary>
        /// 新しいインスタンスを生成する
        /// </summary>
        /// <param name="rawResponse">GW/API実行結果</param>
        /// <param name="innerException">発生例外</param>
        public GwNotFoundException(string rawResponse, Exception innerException = null)
            : base("The specified resource is not found.", rawResponse, innerException)
        {
        }
    }
}
