/*
 * Builds the body of a device information request. Unlike the other request classes here, it
 * passes only the sender ID string to the connector rather than the whole object, so no other
 * state of this instance reaches the serializer.
 */
using System;
using System.IO;
using System.Text;
using log4net;

using Com.Ralvirix.Obdavia.Service.Net.Request;

namespace Com.Ralvirix.Obdavia.Service.Net.Device.Kurofune.Request
{
    /// <summary>
    /// StatusSystemRequestParamsクラス
    /// デバイス情報取得のリクエスト情報
    /// </summary>	
    public class StatusSystemRequestParams : KurofunePostRequestBaseParams
    {
        /// <summary>
        /// お客様認識番号
        /// </summary>
        public String SenderId { get; set; }

        /// <summary>
        /// ロガー
        /// </summary>
        private static readonly ILog _log = LogManager.GetLogger(typeof(StatusSystemRequestParams));

        /// <summary>
        /// 要求パラメータを取得
        /// </summary>
        /// <returns></returns>
        public override Stream GetRequestContentStream()
        {
            var stream = new MemoryStream();
            using (var writer = new StreamWriter(stream, new UTF8Encoding(false), 1024, true))
            {
                // SenderId is read here at call time, so a change made after construction still
                // takes effect.
                writer.Write(tfpsConnector.SerializeDeviceInfosRequestParams(SenderId));
                writer.Flush();
                _log.Info(writer.Encoding.GetString(stream.ToArray()));
            }
            // The returned stream is open and positioned at zero; the caller owns it and must
            // dispose of it.
            stream.Position = 0;
            return stream;
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="senderId"></param>
        public StatusSystemRequestParams(ITFPSConnectorWrapper connector, string senderId)
            : base(connector)
        {
            this.SenderId = senderId;
        }
    }
}
