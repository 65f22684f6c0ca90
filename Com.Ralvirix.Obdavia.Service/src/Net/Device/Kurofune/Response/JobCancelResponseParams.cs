/*
 * Parses the reply to a job cancel request. The sender ID and job ID given at construction are
 * passed to whichever result Parser returns: an error-only instance, or the one the connector
 * deserializes.
 */
using System;
using System.Runtime.Serialization;

using Com.Ralvirix.Obdavia.Service.Net.Response;
using Com.Ralvirix.Obdavia.Utility.Constants;
using Com.Ralvirix.Obdavia.Utility;

namespace Com.Ralvirix.Obdavia.Service.Net.Device.Kurofune.Response
{
    /// <summary>
    /// JobCancelResponseParamsクラス
    /// ジョブキャンセルのレスポンス情報
    /// </summary>	
    [Serializable]
    [DataContract]
    public class JobCancelResponseParams : KurofunePostResponseBaseParams
    {
        /// <summary>
        /// お客様認識番号
        /// </summary>
        public String SenderId { get; private set; }

        /// <summary>
        /// ジョブID
        /// </summary>
        public String JobId
        {
            get;
            set;
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public JobCancelResponseParams(ITFPSConnectorWrapper tfpsConnector, String senderId, String jobId)
            : base(tfpsConnector)
        {
            SenderId = senderId;
            JobId    = jobId;
        }

        /// <summary>
        /// TFPSレスポンスJSONパース処理
        /// </summary>
        /// <param name="json"></param>
        /// <returns>パース結果</returns>
        public override ResponseBaseParams Parser(String json)
        {
            var err = base.Parser(json);

            // Only null is checked, so an error list that is present but empty still takes this
            // branch and skips deserialization.
            if (err != null && err.Errors != null)
            {
                return new JobCancelResponseParams(tfpsConnector, SenderId, JobId)
                {
                    Errors = err.Errors
                };
            }

            // The argument order here is the JSON first, then the sender and job IDs.
            return tfpsConnector.DeserializeJobCancelResponseParams(json, SenderId, JobId);
        }
    }
}
