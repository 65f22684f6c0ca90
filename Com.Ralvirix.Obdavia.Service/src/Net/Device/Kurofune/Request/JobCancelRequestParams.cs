/*
 * Carries the job ID and sender ID for a job cancel request and turns them into a UTF-8 body
 * stream through the connector's cancel serializer. Both values are fixed at construction because
 * their setters are private.
 */
using System;
using System.IO;
using System.Text;
using log4net;

using Com.Ralvirix.Obdavia.Service.Net.Request;

namespace Com.Ralvirix.Obdavia.Service.Net.Device.Kurofune.Request
{
    public class JobCancelRequestParams : KurofunePostRequestBaseParams
    {
        // ジョブID
        public String JobId { get; private set; }

        // お客様認識番号
        public String SenderId { get; private set; }

        private static readonly ILog _log = LogManager.GetLogger(typeof(JobCancelRequestParams));

        /// <summary>
        /// 要求パラメータを取得
        /// </summary>
        /// <returns></returns>
        public override Stream GetRequestContentStream()
        {
            var stream = new MemoryStream();
            using (var writer = new StreamWriter(stream, new UTF8Encoding(false), 1024, true))
            {
                writer.Write(tfpsConnector.SerializeJobCancelRequestParams(this));
                // Flush must come before ToArray; otherwise buffered characters would be missing
                // from both the logged text and the returned stream.
                writer.Flush();
                _log.Info(writer.Encoding.GetString(stream.ToArray()));
            }
            stream.Position = 0;
            return stream;
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public JobCancelRequestParams(ITFPSConnectorWrapper connector,String jobId, String senderId)
            :base(connector)
        {
            JobId = jobId;
            SenderId = senderId;
        }
    }
}
