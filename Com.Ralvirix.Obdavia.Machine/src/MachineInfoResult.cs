/*
 * Wraps machine information on success, or an error code when it could not be read. When
 * StatusCode is None, the factories guarantee that Information is non-null. An error result needs
 * a non-None code and leaves Information null.
 */
using Com.Ralvirix.Obdavia.Utility.Constants;
using log4net;
using System;

namespace Com.Ralvirix.Obdavia.Machine
{
    /// <summary>
    /// 機械情報取得結果
    /// </summary>
    public class MachineInfoResult : MachineResultBase
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(MachineInfoResult));

        private MachineInfoResult() { }//< 静的ファクトリーメソッドを使う

        /// <summary>
        /// A null info is refused, so a success result always carries information to read.
        /// </summary>
        public static MachineInfoResult CreateSuccessResult(MachineInformation info)
        {
            if (info == null) throw new ArgumentNullException("info");

            return new MachineInfoResult
            {
                StatusCode = ErrorCodeDef.None,
                Information = info
            };
        }

        /// <summary>
        /// エラー時のインスタンスを作る
        /// </summary>
        /// <param name="statusCode">エラーコード</param>
        public static MachineInfoResult CreateErrorResult(ErrorCodeDef statusCode)
        {
            // None is refused so an error result, whose Information is null, cannot pass for a
            // success.
            if (statusCode == ErrorCodeDef.None) throw new ArgumentException("invalid status code");

            return new MachineInfoResult
            {
                StatusCode = statusCode
            };
        }

        /// <summary>
        /// 機械情報を取得する
        /// </summary>
        public MachineInformation Information { get; private set; }
    }
}
