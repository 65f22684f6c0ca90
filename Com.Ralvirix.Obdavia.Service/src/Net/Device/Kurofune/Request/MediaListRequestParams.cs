/*
 * Holds the inputs of a media list query and turns them into the POST body by handing the whole
 * object to the connector's media list serializer. The values sent are the ones this instance
 * holds at the moment GetRequestContentStream runs, so every property must be set before that
 * call.
 */
using System;
using System.IO;
using System.Text;
using log4net;

using Com.Ralvirix.Obdavia.Service.Net.Request;
using Com.Ralvirix.Obdavia.Model.Kurofune.Constants;

namespace Com.Ralvirix.Obdavia.Service.Net.Device.Kurofune.Request
{
    /// <summary>
    /// Request to list media. ResourceType defaults to Media, and IsInfo and
    /// TrayNumbers are left for the caller to set.
    /// </summary>
    public class MediaListRequestParams : KurofunePostRequestBaseParams
    {
        public Boolean IsInfo { get; set; }

        public String TrayNumbers { get; set; }

        public String SenderId { get; set; }

        /// <summary>
        /// XMLリソースタイプ取得
        /// </summary>
        public KurofuneResourceName ResourceType
        {
            // A plain wrapper over the backing field with no validation, so any
            // KurofuneResourceName value is accepted.
            get
            {
                return resourceType;
            }
            set
            {
                resourceType = value;
            }
        }

        /// <summary>
        /// XMLリソースタイプ
        /// </summary>
        private KurofuneResourceName resourceType = KurofuneResourceName.Media; 

        public MediaListRequestParams(ITFPSConnectorWrapper connector,string senderId)
            : base(connector)
        {
            this.SenderId = senderId;
        }

        /// <summary>
        /// 要求パラメータを取得
        /// </summary>
        /// <returns></returns>
        public override Stream GetRequestContentStream()
        {
            var stream = new MemoryStream();
            using (var writer = new StreamWriter(stream, new UTF8Encoding(false), 1024, true))
            {
                writer.Write(tfpsConnector.SerializeMediaListRequestParams(this));
                writer.Flush();
                _log.Info(writer.Encoding.GetString(stream.ToArray()));
            }
            stream.Position = 0;
            return stream;
        }

        /// <summary>
        /// Static and shared by all instances; it records each serialized body at info level.
        /// </summary>
        private static readonly ILog _log = LogManager.GetLogger(typeof(MediaListRequestParams));
    }
}
