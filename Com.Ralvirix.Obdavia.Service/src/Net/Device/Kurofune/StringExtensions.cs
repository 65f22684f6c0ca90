using System;

namespace Com.Ralvirix.Obdavia.Service.Net.Device.Kurofune
{
    /// <summary>
    /// 文字列拡張メソッドクラス
    /// </summary>
    static class StringExtensions
    {
        /// <summary>
        /// 文字列に指定された文字列が含まれているか判定
        /// </summary>
        /// <param name="source">ソース文字列</param>
        /// <param name="value">検索文字列</param>
        /// <returns>検索結果</returns>
        public static bool ContainsIgnoreCase(this string source, string value)
        {
            // A null source gives a null comparison, which is not >= 0, so the result is false
            // rather than an exception.
            return source?.IndexOf(value, StringComparison.OrdinalIgnoreCase) >= 0;
        }
    }
}
