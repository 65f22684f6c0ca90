/*
 * Builds the body of a media modify request from the update method, media list, tray number and
 * engine data flag, with the sender ID fixed at construction. The connector serializes the whole
 * object. The text is written as UTF-8 without a byte order mark into a memory stream, which is
 * logged and rewound before it is returned.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Text;
using log4net;

using Com.Ralvirix.Obdavia.Service.Net.Request;
using Com.Ralvirix.Obdavia.Model.Media;
using Com.Ralvirix.Obdavia.Utility.Constants;

namespace Com.Ralvirix.Obdavia.Service.Net.Device.Kurofune.Request
{
    public class MediaModifyRequestParams : KurofunePostRequestBaseParams
    {
        /// <summary>
        /// 依頼メソッド
        /// </summary>
        public String UpdateMethod { get; set; }

        /// <summary>
        /// お客様識別番号
        /// </summary>
        public String SenderId { get; private set;}

        /// <summary>
        /// メディアリスト取得
        /// </summary>
        public List<KurofuneMedia> MediaList { get; set; }

        /// <summary>
        /// 用紙保持箇所
        /// </summary>
        public String TrayNumber { get; set; }

        /// <summary>
        /// メディア属性
        /// </summary>
        public bool EngineDataIsNotChanged { get; set; }

        /// <summary>
        /// 要求パラメータを取得
        /// </summary>
        /// <returns></returns>
        public override Stream GetRequestContentStream()
        {
            var stream = new MemoryStream();
            using (var writer = new StreamWriter(stream, new UTF8Encoding(false), 1024, true))
            {
                // The constructor does not set UpdateMethod, MediaList or TrayNumber, so each
                // stays null unless it is assigned before this call.
                writer.Write(tfpsConnector.SerializeMediaModifyRequestParams(this));
                writer.Flush();
                _log.Info(writer.Encoding.GetString(stream.ToArray()));
            }
            stream.Position = 0;
            return stream;
        }

        public MediaModifyRequestParams(ITFPSConnectorWrapper connector,String senderId)
            : base(connector)
        {
            SenderId = senderId;
            // Sets false explicitly; a bool already defaults to false, so this only makes the
            // starting value visible.
            EngineDataIsNotChanged = false;
        }

        private static readonly ILog _log = LogManager.GetLogger(typeof(MediaModifyRequestParams));
    }
}
