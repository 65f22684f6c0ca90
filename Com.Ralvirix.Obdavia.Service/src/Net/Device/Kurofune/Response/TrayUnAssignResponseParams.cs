/*
 * Parses the reply to a tray unassign request in the same two-way manner as the tray assign reply.
 * Errors from the base parse give an error-only instance; anything else goes to the connector's
 * unassign deserializer.
 */
using System;
using System.Runtime.Serialization;

using Com.Ralvirix.Obdavia.Service.Net.Response;
using Com.Ralvirix.Obdavia.Utility;

namespace Com.Ralvirix.Obdavia.Service.Net.Device.Kurofune.Response
{
    [Serializable]
    [DataContract]
    public class TrayUnAssignResponseParams : KurofunePostResponseBaseParams
    {
        /// <summary>
        /// お客様認識番号
        /// </summary>
        public String SenderId { get; private set; }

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
                return new TrayUnAssignResponseParams(tfpsConnector, SenderId)
                {
                    Errors = err.Errors
                };
            }

            // The sender ID given at construction is passed on so that the result keeps it, just
            // as the error branch above carries it.
            return tfpsConnector.DeserializeTrayUnAssigneResponseParams(json, SenderId);
        }

        public TrayUnAssignResponseParams(ITFPSConnectorWrapper connector, string senderId)
            : base(connector)
        {
            this.SenderId = senderId;
        }
    }
}
