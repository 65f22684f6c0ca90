/*
 * Builds equality predicates for doubles that accept a fixed absolute tolerance.
 */
using System;

namespace Com.Ralvirix.Obdavia.Model.Media.Comparision
{
    /// <summary>
    /// 倍精度小数の比較クラス
    /// </summary>
    class DoubleComparer
    {
        /// <summary>
        /// 許容誤差を考慮して、等価判定を行う比較関数
        /// 指定した許容誤差内であればtrue
        /// </summary>
        /// <param name="acceptableError">許容誤差: 非負であること</param>
        /// <returns>許容誤差を考慮して、等価判定を行う比較関数</returns>
        public static Func<double, double, bool> ErrorAcceptedComparer(double acceptableError)
        {
            // A negative tolerance throws, and zero makes the predicate an exact comparison. With
            // 0.5, the pair (2.0, 2.5) gives |-0.5| = 0.5 <= 0.5, so it is true, while (2.0, 2.6)
            // is false.
            if (acceptableError < 0)
            {
                throw new ArgumentException(string.Format("{0} is nagative.", "acceptableError"));
            }

            // 引数の許容誤差を参照する関数を返し、呼び出し側が比較できるようにする。
            return (a, b) => Math.Abs(a - b) <= acceptableError;
        }
    }
}
