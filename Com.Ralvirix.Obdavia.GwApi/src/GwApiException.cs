/*
 * Base exception for failed GW/API calls that keeps the raw response text and, when it can, the
 * parsed error list. The constructor deserializes the text into ErrorResponse and copies its
 * Errors, so the 400, 401, 403, 404 and 503 subclasses gain the parsed list just by passing their
 * response to this constructor.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text;
using log4net;
using Newtonsoft.Json;

namespace Com.Ralvirix.Obdavia.GwApi
{
    /// <summary>
    /// GW/APIの実行に失敗した場合にスローされるException
    /// </summary>
    public class GwApiException : Exception
    {
        private static ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// GW/API実行結果
        /// </summary>
        public string RawResponse
        {
            get;
            private set;
        }

        /// <summary>
        /// GW/API実行結果に含まれるエラー情報
        /// </summary>
        public IList<Error> Errors
        {
            get;
            private set;
        }

        /// <summary>
        /// 新しいインスタンスを生成する
        /// </summary>
        /// <param name="message">メッセージ</param>
        /// <param name="rawResponse">GW/API実行結果</param>
        /// <param name="innerException">発生例外</param>
        public GwApiException(string message, string rawResponse, Exception innerException = null)
            : base(message, innerException)
        {
            RawResponse = rawResponse;
            if (rawResponse != null)
            {
                try
                {
                    // Errors is never null: a missing errors key, a null response or a parse
                    // failure all leave an empty list. For the JSON text null, DeserializeObject
                    // returns null and the Errors access throws, which the catch turns into an
                    // empty list.
                    Errors = JsonConvert.DeserializeObject<ErrorResponse>(rawResponse).Errors ?? new List<Error>();
                }
                catch (Exception e)
                {
                    log.Warn("failed to convert response to Errors", e);
                    Errors = new List<Error>();
                }
            }
            else
            {
                Errors = new List<Error>();
            }
        }

        /// <summary>
        /// 例外情報を文字列で返す
        /// </summary>
        /// <returns>例外情報とGW/API実行結果</returns>
        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.AppendLine(base.ToString());
            // RawResponse follows the base text so logged exceptions show the server body; a null
            // response prints as empty brackets.
            sb.AppendLine(string.Format("RawResponse=[{0}]", RawResponse));
            return sb.ToString();
        }
    }
}
