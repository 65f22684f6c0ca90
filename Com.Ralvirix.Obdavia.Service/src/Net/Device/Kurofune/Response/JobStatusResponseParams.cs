/*
 * Holds the result of a job status query: job status and detail, device status and detail, and
 * percent completed. Parser asks the base class for errors first. When the base result has a
 * non-null error list, it returns an error-only instance with the same sender and job IDs.
 * Otherwise it delegates to the connector, which builds the result from the JSON.
 */
using System;
using System.Runtime.Serialization;

using Com.Ralvirix.Obdavia.Service.Net.Response;
using Com.Ralvirix.Obdavia.Model.Enums;

namespace Com.Ralvirix.Obdavia.Service.Net.Device.Kurofune.Response
{
    /// <summary>
    /// JobStatusResponseParamsクラス
    /// ジョブステータス取得のレスポンス情報
    /// </summary>	
    [Serializable]
    [DataContract]
    public class JobStatusResponseParams : KurofunePostResponseBaseParams
    {
        /// <summary>
        /// ジョブステータス情報
        /// </summary>
        public KurofuneJobStatusDetail JobStatusDetail
        {
            get;
            set;
        }

        /// <summary>
        /// お客様認識番号
        /// </summary>
        public String SenderId { get; private set; }

        /// <summary>
        /// ジョブID
        /// </summary>
        public String JobId { get; set; }

        /// <summary>
        /// ジョブステータス
        /// </summary>
        public KurofuneJobStatus JobStatus { get; set; }

        /// <summary>
        /// The internal setters on these device status members mean only code inside this assembly
        /// can write them; callers elsewhere can only read them.
        /// </summary>
        public KurofuneDeviceStatus DeviceStatus { get; internal set; }

        public KurofuneDeviceStatusDetail DeviceStatusDetail { get; internal set; }

        public double PercentCompleted { get; internal set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public JobStatusResponseParams(ITFPSConnectorWrapper tfpsConnector, String senderId, String jobId)
            : base(tfpsConnector)
        {
            SenderId = senderId;
            JobId = jobId;
        }

        /// <summary>
        /// TFPSレスポンスJSONパース処理
        /// </summary>
        /// <param name="json"></param>
        /// <returns>パース結果</returns>
        public override ResponseBaseParams Parser(String json)
        {
            var err = base.Parser(json);

            if (err != null && err.Errors != null)
            {
                return new JobStatusResponseParams(tfpsConnector, SenderId, JobId)
                {
                    Errors = err.Errors
                };
            }

            // The parsed values come back on the returned object, and this instance is not passed
            // to the connector, so callers should read the return value.
            return tfpsConnector.DeserializeJobStatusResponseParams(json, SenderId, JobId);
        }
    }
}
