/*
 * Builds the body of a tray assign request, carrying the sender ID, tray number and paper catalog
 * name. The constructor sets only the sender ID; the caller sets TrayNumber and PaperCatalog
 * before the connector's tray assign serializer turns the object into a UTF-8 stream.
 */
using System;
using System.IO;
using System.Text;
using log4net;

using Com.Ralvirix.Obdavia.Service.Net.Request;

namespace Com.Ralvirix.Obdavia.Service.Net.Device.Kurofune.Request
{
    public class TrayAssignRequestParams : KurofunePostRequestBaseParams
    {
        /// <summary>
        /// お客様認識番号
        /// </summary>
        public String SenderId { get; set; }

        /// <summary>
        /// 用紙保持箇所
        /// </summary>
        public String TrayNumber { get; set; }

        /// <summary>
        /// 用紙カタログの名前
        /// </summary>
        public String PaperCatalog { get; set; }

        private static readonly ILog _log = LogManager.GetLogger(typeof(TrayAssignRequestParams));

        /// <summary>
        /// 要求パラメータを取得
        /// </summary>
        /// <returns></returns>
        public override Stream GetRequestContentStream()
        {
            var stream = new MemoryStream();
            using (var writer = new StreamWriter(stream, new UTF8Encoding(false), 1024, true))
            {
                // ToArray copies the whole buffer regardless of Position, so the logging here does
                // not disturb the read position that is reset just below.
                writer.Write(tfpsConnector.SerializeTrayAssign(this));
                writer.Flush();
                _log.Info(writer.Encoding.GetString(stream.ToArray()));
            }
            stream.Position = 0;
            return stream;
        }

        public TrayAssignRequestParams(ITFPSConnectorWrapper connector, string senderId)
            :base(connector)
        {
            this.SenderId = senderId;
        }
    }
}
