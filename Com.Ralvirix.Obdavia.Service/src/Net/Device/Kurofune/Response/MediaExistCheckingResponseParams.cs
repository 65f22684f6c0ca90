/*
 * Parses the reply to a media existence check. When the base parse finds an error list, Parser
 * returns an error-only instance tagged with the sender ID. Otherwise it returns the instance the
 * connector deserializes from the JSON.
 */
using System;
using System.Runtime.Serialization;

using Com.Ralvirix.Obdavia.Service.Net.Response;
using Com.Ralvirix.Obdavia.Utility.Constants;
using Com.Ralvirix.Obdavia.Utility;

namespace Com.Ralvirix.Obdavia.Service.Net.Device.Kurofune.Response
{
    [Serializable]
    [DataContract]
    public class MediaExistCheckingResponseParams : KurofunePostResponseBaseParams
    {
        /// <summary>
        /// Has a public setter and is not set by the constructor, so it starts as null until
        /// something assigns it.
        /// </summary>
        public String CommentDescription {get; set;}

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
                return new MediaExistCheckingResponseParams(tfpsConnector, SenderId)
                {
                    Errors = err.Errors
                };
            }

            return tfpsConnector.DeserializeMediaExistCheckingResponseParams(json, SenderId);
        }

        public MediaExistCheckingResponseParams(ITFPSConnectorWrapper connector, String senderId)
            : base(connector)
        {
            SenderId = senderId;
        }
    }
}
