/*
 * Parses the reply to a job submission, which carries a job ID and a queue entry ID. Errors found
 * by the base parse produce an error-only instance with the sender ID. Otherwise the connector
 * deserializes the JSON together with the sender ID.
 */
using System;
using System.Runtime.Serialization;

using Com.Ralvirix.Obdavia.Service.Net.Response;

namespace Com.Ralvirix.Obdavia.Service.Net.Device.Kurofune.Response
{
    [Serializable]
    [DataContract]
    public class SubmitJobResponseParams : KurofunePostResponseBaseParams
    {
        /// <summary>
        /// ジョブID
        /// </summary>
        public String JobId { get; set; }

        /// <summary>
        /// デバイスキューエントリ ID
        /// デバイス内でジョブを一意に判別するID
        /// </summary>
        public String QueueEntryId { get; set; }

        /// <summary>
        /// お客様認識番号
        /// </summary>
        public String SenderId { get; private set; }

        /// <summary>
        /// JobId and QueueEntryId are not set here and stay null until assigned.
        /// </summary>
        public SubmitJobResponseParams(ITFPSConnectorWrapper connector, string senderid)
            :base(connector)
        {
            this.SenderId = senderid;
        }

        public override ResponseBaseParams Parser(String json)
        {
            var err = base.Parser(json);

            if (err != null && err.Errors != null)
            {
                return new SubmitJobResponseParams(tfpsConnector, SenderId)
                {
                    Errors = err.Errors
                };
            }
            return tfpsConnector.DeserializeSubmitJobResponseParams(json, SenderId);
        }
    }
}
