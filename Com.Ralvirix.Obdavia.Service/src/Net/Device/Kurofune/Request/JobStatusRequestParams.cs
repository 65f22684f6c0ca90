/*
 * Carries the job ID, queue entry ID and sender ID for a job status query and serializes them
 * through the connector into a rewound UTF-8 stream. Only the constructor sets the job and sender
 * IDs. QueueEntryID can still be changed afterwards, and GetRequestContentStream reads whatever
 * value it holds when called.
 */
using System;
using System.IO;
using System.Text;
using log4net;

using Com.Ralvirix.Obdavia.Service.Net.Request;

namespace Com.Ralvirix.Obdavia.Service.Net.Device.Kurofune.Request
{
    public class JobStatusRequestParams : KurofunePostRequestBaseParams
    {
        // ジョブID
        public String JobId { get; private set; }

        /// <summary>
        /// Queue Entry ID
        /// </summary>
        public String QueueEntryID { get; set; }

        // お客様認識番号
        public String SenderId { get; private set; }

        private static readonly ILog _log = LogManager.GetLogger(typeof(JobStatusRequestParams));

        /// <summary>
        /// 要求パラメータを取得
        /// </summary>
        /// <returns></returns>
        public override Stream GetRequestContentStream()
        {
            var stream = new MemoryStream();
            using (var writer = new StreamWriter(stream, new UTF8Encoding(false), 1024, true))
            {
                writer.Write(tfpsConnector.SerializeJobStatusRequestParams(this));
                writer.Flush();
                _log.Info(writer.Encoding.GetString(stream.ToArray()));
            }
            // Rewinding to zero lets the reader start at the first byte; without it the stream
            // would read as empty after the write.
            stream.Position = 0;
            return stream;
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public JobStatusRequestParams(ITFPSConnectorWrapper connector, String jobId, String queueEntryId, String senderId)
            :base(connector)
        {
            JobId = jobId;
            QueueEntryID = queueEntryId;
            SenderId = senderId;
        }
    }
}
