/*
 * Parses the reply to a media list query. Unlike most response classes here, it takes no sender
 * ID. Instead, Machine, Model and IsLogInfo must be set on the instance before Parser runs,
 * because they are passed to the connector's deserializer along with the JSON.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

using Com.Ralvirix.Obdavia.Model;
using Com.Ralvirix.Obdavia.Model.Media;
using Com.Ralvirix.Obdavia.Service.Net.Response;
using Com.Ralvirix.Obdavia.Model.Enums;

namespace Com.Ralvirix.Obdavia.Service.Net.Device.Kurofune.Response
{
    [Serializable]
    [DataContract]
    public class MediaListResponseParams : KurofunePostResponseBaseParams
    {
        /// <summary>
        /// メディア情報リスト
        /// </summary>
        public List<KurofuneMedia> MediaList { get; set; }

        public List<KurofuneMedia> ManualList { get; set; }

        public MachineType Machine { get; set; }

        public MachineModel Model { get; set; }

        /// <summary>
        /// メディア単位取得
        /// メディアの追加設定可能数
        /// </summary>
        public Double AvailableAmount { get; internal set; }

        public Boolean IsLogInfo { get; set; }

        public override ResponseBaseParams Parser(String json)
        {
            var err = base.Parser(json);

            if ((err != null) && (err.Errors != null))
            {
                // The error-only result does not copy Machine, Model or IsLogInfo, so those hold
                // their default values on it.
                return new MediaListResponseParams(tfpsConnector)
                {
                    Errors = err.Errors
                };
            }

            return tfpsConnector.DeserializeMediaListResponseParams(json, this.Machine, this.Model, this.IsLogInfo);
        }

        public MediaListResponseParams(ITFPSConnectorWrapper tfpsConnector)
            : base(tfpsConnector)
        {
        }
    }
}
