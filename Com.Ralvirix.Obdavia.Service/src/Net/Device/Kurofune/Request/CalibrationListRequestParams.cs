/*
 * Builds the request body for a calibration list query. The connector serializes this whole object
 * to text, which is written into a memory stream as UTF-8 without a byte order mark. The text is
 * then logged at info level, and the stream is rewound and returned to the caller.
 */
using System;
using System.IO;
using System.Text;
using log4net;

using Com.Ralvirix.Obdavia.Service.Net.Request;

namespace Com.Ralvirix.Obdavia.Service.Net.Device.Kurofune.Request
{
    public class CalibrationListRequestParams : KurofunePostRequestBaseParams
    {
        public CalibrationListRequestParams(ITFPSConnectorWrapper connector, string senderId)
            :base(connector)
        {
            this.SenderId = senderId;
        }
        /// <summary>
        /// お客様認識番号
        /// </summary>
        public String SenderId { get; set; }

        private static readonly ILog _log = LogManager.GetLogger(typeof(CalibrationListRequestParams));

        /// <summary>
        /// 要求パラメータを取得
        /// </summary>
        /// <returns></returns>
        public override Stream GetRequestContentStream()
        {
            var stream = new MemoryStream();
            // leaveOpen is true so that disposing the writer does not close the stream being
            // returned; the 1024 is only the writer's buffer size.
            using (var writer = new StreamWriter(stream, new UTF8Encoding(false), 1024, true))
            {
                writer.Write(tfpsConnector.SerializeCalibrationListRequestParams(this));
                writer.Flush();
                _log.Info(writer.Encoding.GetString(stream.ToArray()));
            }
            stream.Position = 0;
            return stream;
        }
    }
}
