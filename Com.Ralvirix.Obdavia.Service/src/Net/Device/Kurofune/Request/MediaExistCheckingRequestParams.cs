/*
 * Builds the body of a media existence check request. It passes the sender ID and the paper
 * catalog name through the connector's matching serializer into a rewound UTF-8 stream.
 */
using System;
using System.IO;
using System.Text;
using log4net;

using Com.Ralvirix.Obdavia.Service.Net.Request;

namespace Com.Ralvirix.Obdavia.Service.Net.Device.Kurofune.Request
{
    public class MediaExistCheckingRequestParams : KurofunePostRequestBaseParams
    {
         /// <summary>
        /// お客様認識番号
        /// </summary>
        public String SenderId { get; set; }

        /// <summary>
        /// The constructor does not set this property, so assign it before calling
        /// GetRequestContentStream, which passes the whole object to the serializer.
        /// </summary>
        public String PaperCatalog { get; set; }

        private static readonly ILog _log = LogManager.GetLogger(typeof(MediaExistCheckingRequestParams));

        /// <summary>
        /// 要求パラメータを取得
        /// </summary>
        /// <returns></returns>
        public override Stream GetRequestContentStream()
        {
            var stream = new MemoryStream();
            using (var writer = new StreamWriter(stream, new UTF8Encoding(false), 1024, true))
            {
                writer.Write(tfpsConnector.SerializeMediaExistCheckingRequestParams(this));
                writer.Flush();
                _log.Info(writer.Encoding.GetString(stream.ToArray()));
            }
            stream.Position = 0;
            return stream;
        }

        public MediaExistCheckingRequestParams(ITFPSConnectorWrapper connector, String senderId)
            : base(connector)
        {
            SenderId = senderId;
        }
    }
}
