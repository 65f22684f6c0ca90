/*
 * Base for PJL SET commands: subclasses supply the variable name and the value, and GetCommand
 * formats them as one line, @PJL SET VARIABLE=VALUE ending in a line feed.
 */
using System;

namespace Com.Ralvirix.Obdavia.GwApi.Pjl
{
    /// <summary>
    /// PJLのSETコマンド情報を保持するクラス
    /// </summary>
    public abstract class PjlSetCommand : IPjlCommand
    {
        /// <summary>
        /// PJL設定名
        /// </summary>
        protected abstract String Variable
        {
            get;
        }

        /// <summary>
        /// 設定値
        /// </summary>
        protected abstract String Value
        {
            get;
        }

        public string GetCommand()
        {
            return string.Format("@PJL SET {0}={1}\n", Variable, Value);
        }
    }
}
