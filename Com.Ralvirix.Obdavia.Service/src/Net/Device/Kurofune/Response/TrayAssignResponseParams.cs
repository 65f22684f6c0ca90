/*
 * Parses the reply to a tray assign request. It returns either an error-only instance carrying the
 * sender ID, or the instance the connector deserializes from the JSON and the sender ID.
 */
using System;
using System.Runtime.Serialization;

using Com.Ralvirix.Obdavia.Service.Net.Response;
using Com.Ralvirix.Obdavia.Utility;

namespace Com.Ralvirix.Obdavia.Service.Net.Device.Kurofune.Response
{
    [Serializable]
    [DataContract]
    public class TrayAssignResponseParams : KurofunePostResponseBaseParams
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

            // Only null is checked, so an empty but non-null error list still counts as an error
            // and skips deserialization.
            if (err != null && err.Errors != null)
            {
                return new TrayAssignResponseParams(tfpsConnector, SenderId)
                {
                    Errors = err.Errors
                };
            }

            return tfpsConnector.DeserializeTrayAssigneResponseParams(json, SenderId);
        }

        public TrayAssignResponseParams(ITFPSConnectorWrapper connector, string senderId)
            : base(connector)
        {
            this.SenderId = senderId;
        }
    }
}
