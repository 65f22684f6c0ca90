/*
 * Reports whether a connection to the machine could be made, built only through its two factories.
 */
using Com.Ralvirix.Obdavia.Utility.Constants;

namespace Com.Ralvirix.Obdavia.Machine
{
    /// <summary>
    /// 機械への接続が成功したか調べた結果
    /// </summary>
    public class ConnectionResult : MachineResultBase
    {
        private ConnectionResult() { }//< 静的ファクトリーメソッドを使う

        /// <summary>
        /// 成功時のインスタンスを作る
        /// </summary>
        public static ConnectionResult CreateSuccessResult()
        {
            return new ConnectionResult
            {
                StatusCode = ErrorCodeDef.None
            };
        }

        /// <summary>
        /// エラー時のインスタンスを作る
        /// </summary>
        /// <param name="errorCode">機械へのアクセスに失敗した原因を示すエラーコード</param>
        public static ConnectionResult CreateErrorResult(ErrorCodeDef errorCode)
        {
            // Unlike the other result factories, this one does not check the code, so passing
            // ErrorCodeDef.None yields a result equal to CreateSuccessResult.
            return new ConnectionResult
            {
                StatusCode = errorCode
            };
        }
    }
}
