/*
 * Exception for a 503 system-busy answer; besides the base error parsing it reports whether any
 * parsed error carries the message cannot_get_offline, which the retrying sender uses to decide on
 * a retry.
 */
using System.Linq;

namespace Com.Ralvirix.Obdavia.GwApi
{
    /// <summary>
    /// system busy(503)が発生した場合にスローされるException
    /// </summary>
    public class GwSystemBusyException : GwApiException
    {
        /// <summary>
        /// 新しいインスタンスを生成する
        /// </summary>
        /// <param name="rawResponse">GW/API実行結果</param>
        public GwSystemBusyException(string rawResponse)
            : base("system is busy now", rawResponse)
        {
        }

        /// <summary>
        /// cannot_get_offineエラーを検出する
        /// </summary>
        public bool IsCannotGetOffineError
        {
            get
            {
                // The match is exact and case-sensitive; an empty error list gives false.
                return Errors.Any(x => x.Message == "cannot_get_offline");
            }
        }

    }
}
