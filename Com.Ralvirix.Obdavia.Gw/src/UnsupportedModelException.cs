using System;

namespace Com.Ralvirix.Obdavia.Gw
{
    /// <summary>
    /// Thrown when the device reports no model or vendor name, or a model the production table
    /// does not know.
    /// </summary>
    public class UnsupportedModelException : Exception
    {
        /// <summary>
        /// 新しいインスタンスを生成する
        /// </summary>
        /// <param name="message">メッセージ</param>
        public UnsupportedModelException(string message)
            : base(message)
        {
        }
    }
}
