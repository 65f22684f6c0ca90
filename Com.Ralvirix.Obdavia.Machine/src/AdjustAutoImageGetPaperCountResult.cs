/*
 * Holds the paper counts read back for auto image registration, or an error code in their place.
 * Instances come only from the two static factories, and the count properties have private
 * setters. A success result carries ErrorCodeDef.None with the four counts. An error result
 * carries a non-None code and leaves every count at zero.
 */
using Com.Ralvirix.Obdavia.Utility.Constants;
using System;

namespace Com.Ralvirix.Obdavia.Machine
{
    /// <summary>
    /// 用紙カウント結果取得を格納
    /// </summary>
    public class AdjustAutoImageGetPaperCountResult : MachineResultBase
    {
        /// <summary>
        /// Private so the factories are the only way to pair a status code with its counts.
        /// </summary>
        private AdjustAutoImageGetPaperCountResult() { }//< 静的ファクトリーメソッドを使う
        /// <summary>
        /// 成功時のインスタンスを作る
        /// </summary>
        public static AdjustAutoImageGetPaperCountResult CreateSuccessResult(int front, int front_and_back, int test_front, int test_front_and_back)
        {

            return new AdjustAutoImageGetPaperCountResult
            {
                StatusCode = ErrorCodeDef.None,
                FrontCount = front,
                FrontAndBackCount = front_and_back,
                TestFrontCount = test_front,
                TestFrontAndBackCount = test_front_and_back
            };
        }

        /// <summary>
        /// エラー時のインスタンスを作る
        /// </summary>
        /// <param name="statusCode">エラーコード</param>
        public static AdjustAutoImageGetPaperCountResult CreateErrorRseult(ErrorCodeDef statusCode)
        {
            // None is rejected so an error result, whose counts are all zero, can never look like
            // a success that counted zero sheets.
            if (statusCode == ErrorCodeDef.None) throw new ArgumentException("invalid status code");

            return new AdjustAutoImageGetPaperCountResult
            {
                StatusCode = statusCode
            };
        }

        /// <summary>
        /// 用紙をカウント（印刷）した枚数
        /// </summary>
        public int FrontCount { get; private set; }

        /// <summary>
        /// 用紙をカウント（両面印刷）した枚数
        /// </summary>
        public int FrontAndBackCount { get; private set; }

        /// <summary>
        /// 試し印刷で用紙をカウントした枚数
        /// </summary>
        public int TestFrontCount { get; private set; }

        /// <summary>
        /// 両面で試し印刷で用紙をカウントした枚数
        /// </summary>
        public int TestFrontAndBackCount { get; private set; }
    }
}
