/*
 * Sorts failed Kurofune responses into specific error cases for callers such as TrayAssign. Each
 * check returns false for a successful response; otherwise it looks at message IDs, the response's
 * comment text, or both. Comment matching uses ContainsIgnoreCase, so letter case is ignored but
 * the phrase, including its trailing period, must appear as written. The assembly attribute makes
 * these internal helpers visible to the MediaManagementTool.Tests assembly.
 */
using Com.Ralvirix.Obdavia.Model.Kurofune.Constants;
using Com.Ralvirix.Obdavia.Service.Net.Device.Kurofune.Response;
using Com.Ralvirix.Obdavia.Service.Net.Response;
using Com.Ralvirix.Obdavia.Utility.Constants;
using System.Linq;

[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("MediaManagementTool.Tests")]

namespace Com.Ralvirix.Obdavia.Service.Net.Device.Kurofune
{
    /// <summary>
    /// レスポンスエラーチェッカー
    /// </summary>
    static class ResponseErrorChecker
    {
        /// <summary>
        /// キャンセルエラー（104002）判定
        /// </summary>
        /// <param name="response">レスポンス</param>
        /// <returns>キャンセルエラー：true / その他エラー：false</returns>
        public static bool IsCancelError(ResponseBaseParams response)
        {
            // エラー無しはfalse
            if (response.ErrorCode == ErrorCodeDef.SUCCESSFUL)
            {
                return false;
            }

            // A failed response with null Errors is not treated as a cancel.
            if (response.Errors != null)
            {
                // True if any one of possibly several errors is the cancel error, even when other
                // errors are present too.
                if (response.Errors.Any(x => x.MessageId == ServerErrorConstants.ERROR_CONNECTION_CANCELED))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// モード変更の保存先指定が正しくない
        /// </summary>
        /// <param name="response">レスポンス</param>
        /// <returns>保存先指定が正しくない：true / その他エラー：false</returns>
        public static bool IsMediaNotAssignedToTrayError(MediaModifyResponseParams response)
        {
            // エラー無しはfalse
            if (response.ErrorCode == ErrorCodeDef.SUCCESSFUL)
            {
                return false;
            }

            // This check relies on the comment text alone; message IDs are not consulted.
            if (response.CommentDescription == null)
            {
                return false;
            }

            // Example: a failed response with comment "Media Not Assigned To Tray." matches,
            // because case is ignored.
            return response.CommentDescription.ContainsIgnoreCase("media not assigned to tray.");
        }

        /// <summary>
        /// メディア名に使用できない文字が含まれている
        /// </summary>
        /// <param name="response">レスポンス</param>
        /// <returns>メディア名に使用できない文字が含まれている：true / その他エラー：false</returns>
        public static bool IsNameContainsUnsupportedCharError(MediaModifyResponseParams response)
        {
            // エラー無しはfalse
            if (response.ErrorCode == ErrorCodeDef.SUCCESSFUL)
            {
                return false;
            }
            if (response.CommentDescription == null)
            {
                return false;
            }

            return response.CommentDescription.ContainsIgnoreCase("Name string contains unsupported char.");
        }

        /// <summary>
        /// 登録可能メディア数オーバー
        /// </summary>
        /// <param name="response">レスポンス</param>
        /// <returns>登録可能メディア数オーバー：true / その他エラー：false</returns>
        public static bool IsCountOverError(MediaModifyResponseParams response)
        {
            // エラー無しはfalse
            if (response.ErrorCode == ErrorCodeDef.SUCCESSFUL)
            {
                return false;
            }
            // Both Errors and the comment must be present, because the result needs a message id
            // and a phrase together.
            if (response.Errors == null)
            {
                return false;
            }
            if (response.CommentDescription == null)
            {
                return false;
            }

            // Example: error_invalid_resource_parameters with comment "No more room." returns
            // true; the same comment under another message id returns false.
            return response.Errors.Any(x => x.MessageId == KurofuneErrorConstants.error_invalid_resource_parameters) &&
                   response.CommentDescription.ContainsIgnoreCase("no more room.");
        }
    }
}
