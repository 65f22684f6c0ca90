/*
 * Builds the body of a media delete request. The constructor fixes the sender ID and the caller
 * assigns MediaList afterwards. The connector then serializes the whole object into a UTF-8 memory
 * stream, which is logged and rewound.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using log4net;

using Com.Ralvirix.Obdavia.Service.Net.Request;
using Com.Ralvirix.Obdavia.Utility.Constants;

namespace Com.Ralvirix.Obdavia.Service.Net.Device.Kurofune.Request
{
    public class MediaDeleteRequestParams : KurofunePostRequestBaseParams
    {
        /// <summary>
        /// メディアリスト
        /// </summary>
        public List<string> MediaList { get; set; }

        /// <summary>
        /// お客様認識番号
        /// </summary>
        public String SenderId { get; set; }

        private static readonly ILog _log = LogManager.GetLogger(typeof(MediaDeleteRequestParams));

        /// <summary>
        /// 要求パラメータを取得
        /// </summary>
        /// <returns></returns>
        public override Stream GetRequestContentStream()
        {
            var stream = new MemoryStream();
            using (var writer = new StreamWriter(stream, new UTF8Encoding(false), 1024, true))
            {
                // MediaList is not set by the constructor, so it is still null here unless the
                // caller assigned it first; how a null list is serialized depends on the
                // connector.
                writer.Write(tfpsConnector.SerializeMediaDeleteRequestParams(this));
                writer.Flush();
                _log.Info(writer.Encoding.GetString(stream.ToArray()));
            }
            stream.Position = 0;
            return stream;
        }

        public MediaDeleteRequestParams(ITFPSConnectorWrapper connector,string senderId)
            :base(connector)
        {
            this.SenderId = senderId;
        }
    }
}
