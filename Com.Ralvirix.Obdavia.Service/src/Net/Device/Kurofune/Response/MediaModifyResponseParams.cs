/*
 * Parses the reply to a media modify request. It carries no sender ID, so the error-only instance
 * gets only the connector, and the deserializer gets only the JSON.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

using Com.Ralvirix.Obdavia.Model.Media;
using Com.Ralvirix.Obdavia.Service.Net.Response;

namespace Com.Ralvirix.Obdavia.Service.Net.Device.Kurofune.Response
{
    [Serializable]
    [DataContract]
    public class MediaModifyResponseParams : KurofunePostResponseBaseParams
    {
        public List<string> ModifiedMedias{ get; set; }

        public String MediaGuid { get; set; }

        public String ErrorId { get; internal set; }

        public String CommentDescription { get; internal set; }

        /// <summary>
        /// This flag and the other internal setters here can be written only from inside this
        /// assembly; outside callers can set only ModifiedMedias and MediaGuid.
        /// </summary>
        public bool NeedUpdateToCustomSize { get; internal set; }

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
                return new MediaModifyResponseParams(tfpsConnector)
                {
                    Errors = err.Errors
                };
            }
            return tfpsConnector.DeserializeMediaModifyResponseParams(json);
        }

        public MediaModifyResponseParams(ITFPSConnectorWrapper connector)
            : base(connector)
        {
        }
    }
}
