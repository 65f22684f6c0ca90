/*
 * Top-level shape of a GW/API error body holding the errors array; GwApiException deserializes raw
 * responses into it and keeps only Errors.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Com.Ralvirix.Obdavia.GwApi
{
    /// <summary>
    /// GW/APIが返却するエラーレスポンス
    /// </summary>
    internal class ErrorResponse
    {
        /// <summary>
        /// エラー情報の一覧
        /// </summary>
        [JsonProperty(PropertyName = "errors")]
        public List<Error> Errors
        {
            get;
            set;
        }
    }
}
