/*
 * Base request parameters. GetUri builds the path appended to the host, and
 * GetRequestContentStream serializes the object's data-contract members as JSON for the body.
 */
using Com.Ralvirix.Obdavia.Utility.Constants;
using log4net;
using System;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;

namespace Com.Ralvirix.Obdavia.Service.Net.Request
{
    [Serializable]
    [DataContract]
    public class RequestBaseParams
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(RequestBaseParams));

        [IgnoreDataMember]
        public string Version { get; set; }

        [IgnoreDataMember]
        public HttpRequestMethod MethodType { get; protected set; }

        [IgnoreDataMember]
        public string ContentType = HttpRequestConstants.ContentType;

        protected string _directory;

        public virtual string GetUri()
        {
            // With Version "v2" and _directory "media" the result is "/v2/media"; an empty Version
            // gives "/media".
            if (string.IsNullOrEmpty(Version))
            {
                return string.Format("/{0}", _directory);
            }

            return string.Format("/{0}/{1}", Version, _directory);
        }

        public virtual Stream GetRequestContentStream()
        {
            var stm = new MemoryStream();
            new DataContractJsonSerializer(this.GetType()).WriteObject(stm, this);

            // Rewinds the stream so the caller copies the JSON from its start; the caller owns and
            // disposes the stream.
            stm.Position = 0;
            return stm;
        }
    }
}
