/*
 * Collects PJL commands and writes them ahead of a print data stream. Write passes the commands
 * through PjlCommandBuilder to get the header text, logs it, writes it as ASCII bytes to the
 * destination when it is not empty, and then copies the source stream after it. Commands are added
 * before Write, and the same list is used on every call.
 */
using System.Collections.Generic;
using log4net;
using System;
using System.Reflection;
using System.IO;
using System.Text;

namespace Com.Ralvirix.Obdavia.GwApi.Pjl
{
    /// <summary>
    /// PJLを出力するクラス。
    /// PJLを出力するには以下の通りコードを記述する。
    /// <code>
    ///   var writer = new PjlWriter();
    ///   writer.AddCommand(new FuserSetCommand(false));
    ///   writer.AddCommand(new InputTraySetCommand(MediaTray.Tray1));
    ///   writer.Write(source, destination);
    /// </code>
    /// </summary>
    public sealed class PjlWriter
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private List<IPjlCommand> _commands = new List<IPjlCommand>();

        /// <summary>
        /// 新しいインスタンスを生成する
        /// </summary>
        public PjlWriter()
        {
        }

        /// <summary>
        /// PJLコマンドを追加する
        /// </summary>
        /// <param name="command">追加するコマンド</param>
        public void AddCommand(IPjlCommand command)
        {
            _commands.Add(command);
        }

        /// <summary>
        /// 指定したストリームに追加されているPJLコマンドを出力する
        /// </summary>
        /// <param name="source">PJLコマンドを付与するストリーム情報</param>
        /// <param name="destination">PJLを出力するストリーム情報</param>
        public void Write(Stream source, Stream destination)
        {
            var builder = new PjlCommandBuilder();
            foreach (var command in _commands)
            {
                builder.AddCommand(command);
            }
            var pjlCommand = builder.CreateCommand();

            log.Info(string.Format("PJL command=[{0}]", pjlCommand));

            // Without commands nothing is prepended and the output is a plain copy of the source,
            // starting from the source's current position.
            if (pjlCommand.Length > 0)
            {
                var buff = Encoding.ASCII.GetBytes(pjlCommand);
                destination.Write(buff, 0, buff.Length);
            }
            source.CopyTo(destination);
        }
    }
}
