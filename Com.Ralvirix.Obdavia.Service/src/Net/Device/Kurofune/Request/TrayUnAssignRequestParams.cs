/*
 * Builds the body of a tray unassign request from the sender ID and tray number. The connector
 * serializes it into a UTF-8 stream, which is logged and rewound.
 */
using System;
using System.IO;
using System.Text;
using log4net;

using Com.Ralvirix.Obdavia.Service.Net.Request;

namespace Com.Ralvirix.Obdavia.Service.Net.Device.Kurofune.Request
{
    public class TrayUnAssignRequestParams : KurofunePostRequestBaseParams
    {
        /// <summary>
        /// お客様認識番号
        /// </summary>
        public String SenderId { get; set; }

        /// <summary>
        /// 用紙保持箇所
        /// </summary>
        public String TrayNumber { get; internal set; }

        private static readonly ILog _log = LogManager.GetLogger(typeof(TrayUnAssignRequestParams));

        /// <summary>
        /// 要求パラメータを取得
        /// </summary>
        /// <returns></returns>
        public override Stream GetRequestContentStream()
        {
            var stream = new MemoryStream();
            using (var writer = new StreamWriter(stream, new UTF8Encoding(false), 1024, true))
            {
                // TrayNumber has an internal setter, so only code in this assembly can set it; it
                // is null here unless such code assigned it after construction.
                writer.Write(tfpsConnector.SerializeTrayUnAssign(this));
                writer.Flush();
                _log.Info(writer.Encoding.GetString(stream.ToArray()));
            }
            stream.Position = 0;
            return stream;
        }

        public TrayUnAssignRequestParams(ITFPSConnectorWrapper connector, string senderId)
            :base(connector)
        {
            this.SenderId = senderId;
        }
    }
}
