/*
 * Joins the added commands' text in insertion order and prefixes the result with an escape
 * character and %-12345X, the PJL universal exit language sequence. With no commands, or commands
 * whose text is all empty, it returns an empty string with no prefix.
 */
using System.Collections.Generic;
using System.Text;

namespace Com.Ralvirix.Obdavia.GwApi.Pjl
{
    /// <summary>
    /// PJLの各種コマンドを生成するクラス
    /// </summary>
    sealed class PjlCommandBuilder
    {
        private List<IPjlCommand> _commands = new List<IPjlCommand>();

        /// <summary>
        /// コマンドを追加する
        /// </summary>
        /// <param name="command">追加するコマンド</param>
        public void AddCommand(IPjlCommand command)
        {
            _commands.Add(command);
        }

        /// <summary>
        /// 追加したコマンドの文字列を生成する
        /// </summary>
        /// <returns>PJLコマンド文字列</returns>
        public string CreateCommand()
        {
            var sb = new StringBuilder();
            foreach (var command in _commands)
            {
                sb.Append(command.GetCommand());
            }

            if (sb.Length > 0)
            {
                // The escape goes in at index 0 and the rest at index 1, so the prefix reads
                // ESC%-12345X before the first @PJL line.
                sb.Insert(0, '\u001B');
                sb.Insert(1, "%-12345X");
            }
            return sb.ToString();
        }
    }
}
