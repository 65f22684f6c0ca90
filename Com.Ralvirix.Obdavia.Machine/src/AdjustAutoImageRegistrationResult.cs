/*
 * Outcome of an auto image registration run, pairing the machine status code with a completion
 * status and per-tray offsets. Callers read StatusCode first, then RegistrationStatus. The three
 * factories cover success, a command-level error and an aborted adjustment. Each factory sets
 * RegistrationResultItems to a fresh list, so it is never null; only success fills it.
 */
using Com.Ralvirix.Obdavia.Utility.Constants;
using System;
using System.Collections.Generic;

namespace Com.Ralvirix.Obdavia.Machine
{
    /// <summary>
    /// 自動微調整処理実行結果を格納
    /// </summary>
    public class AdjustAutoImageRegistrationResult : MachineResultBase
    {
        private AdjustAutoImageRegistrationResult() { }//< 静的ファクトリーメソッドを使う

        /// <summary>
        /// 成功時のインスタンスを作る
        /// </summary>
        /// <param name="resultItems">画像調整せっていのトレイ番号とオフセット値</param>
        public static AdjustAutoImageRegistrationResult CreateSuccessResult(IEnumerable<KeyValuePair<int, double>> resultItems)
        {
            // A null sequence is refused here rather than surfacing later when the offsets are
            // enumerated.
            if (resultItems == null) throw new ArgumentNullException("resultItems");

            // The items are copied into a new List, so later changes to the caller's sequence do
            // not alter this result. RegistrationStatus is not assigned and stays at its default,
            // Completed, the enum's first member.
            return new AdjustAutoImageRegistrationResult
            {
                StatusCode = ErrorCodeDef.None,
                RegistrationResultItems = new List<KeyValuePair<int, double>>(resultItems)
            };
        }

        /// <summary>
        /// コマンド共通の処理で発生したエラー時のインスタンスを作る
        /// </summary>
        /// <param name="statusCode">エラーコード</param>
        public static AdjustAutoImageRegistrationResult CreateErrorResult(ErrorCodeDef statusCode)
        {
            // None would make an error result indistinguishable from a success with no offsets.
            if (statusCode == ErrorCodeDef.None) throw new ArgumentException("invalid statusCode");

            // A command error always reports OtherError as the registration status, whatever the
            // status code is.
            return new AdjustAutoImageRegistrationResult
            {
                StatusCode = statusCode,
                RegistrationStatus = AdjustAutoImageRegistrationStatus.OtherError,
                RegistrationResultItems = new List<KeyValuePair<int, double>>()
            };
        }
        /// <summary>
        /// 調整を途中で打ち切った場合のインスタンスを作る。
        /// </summary>
        public static AdjustAutoImageRegistrationResult CreateAbortResult(AdjustAutoImageRegistrationStatus registrationStatus)
        {
            // Completed is refused because an abort with Completed and an empty offset list would
            // read as a finished run; any other status, including Executing, is accepted.
            if (registrationStatus == AdjustAutoImageRegistrationStatus.Completed) throw new ArgumentException("invalid registrationStatus");

            // StatusCode stays None because the command itself ran; the failure is carried only by
            // RegistrationStatus.
            return new AdjustAutoImageRegistrationResult
            {
                StatusCode = ErrorCodeDef.None,
                RegistrationStatus = registrationStatus,
                RegistrationResultItems = new List<KeyValuePair<int, double>>()
            };
        }

        /// <summary>
        /// 自動微調整処理の完了ステータス
        /// </summary>
        public AdjustAutoImageRegistrationStatus RegistrationStatus { get; private set; }

        /// <summary>
        /// 自動微調整で取得した各トレイに対するオフセット値（Key:トレイ番号、Value:オフセット値（単位mm））
        /// </summary>
        public IEnumerable<KeyValuePair<int, double>> RegistrationResultItems { get; private set; }
    }
}
