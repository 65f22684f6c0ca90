/*
 * Base type for parsed server replies: the JSON errors array becomes Errors, and ErrorCode reduces
 * it to an ErrorCodeDef. Parser deserializes a JSON string into a new instance of the runtime
 * subclass, so one instance can serve WebServiceBase as a type template.
 * ServerCapabilityGetResponseParam adds the version and server-time fields.
 */
using Com.Ralvirix.Obdavia.Utility;
using Com.Ralvirix.Obdavia.Utility.Constants;
using log4net;
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;

namespace Com.Ralvirix.Obdavia.Service.Net.Response
{
    [Serializable]
    [DataContract]
    public class ResponseBaseParams
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(ResponseBaseParams));
        [DataMember(Name = "errors")]
        public List<ErrorMessage> Errors { get; set; }

        [IgnoreDataMember]
        public ErrorCodeDef ErrorCode { get { return ParseErrorCode(); } }

        protected virtual ErrorCodeDef ParseErrorCode()
        {
            if (Errors == null || Errors.Count == 0)
            {
                return ErrorCodeDef.OK;
            }
            return ErrorCodeDef.ERROR_SERVER;
        }

        /// <summary>
        /// Returns the first mapping key, in dictionary enumeration order, whose list yields as
        /// many matching MessageIds as there are received errors. For example, with errors A and B
        /// and a key listing A, B and C, FindAll yields two entries, which equals the error count,
        /// so that key is returned. If no key matches, the result is ERROR_SERVER.
        /// </summary>
        protected ErrorCodeDef GetErrorCode(Dictionary<ErrorCodeDef, List<ErrorMessage>> errorMapping, List<ErrorMessage> errors)
        {
            if (errors == null || errors.Count == 0)
            {
                return ErrorCodeDef.OK;
            }

            foreach (var key in errorMapping.Keys)
            {
                var ret = errorMapping[key].FindAll(x => errors.Find(y => y.MessageId == x.MessageId) != null);

                if (ret != null && ret.Count == errors.Count)
                {
                    return key;
                }

            }
            return ErrorCodeDef.ERROR_SERVER;
        }

        public virtual ResponseBaseParams Parser(string json)
        {
            try
            {
                using (MemoryStream stm = new MemoryStream())
                {
                    StreamWriter sw = new StreamWriter(stm);
                    sw.Write(json);
                    sw.Flush();
                    DataContractJsonSerializer sr = new DataContractJsonSerializer(this.GetType());
                    stm.Position = 0;
                    return (ResponseBaseParams)sr.ReadObject(stm);
                }
            }
            catch (Exception)
            {
                // Malformed or mismatched JSON yields null instead of an exception; callers treat
                // null as an unknown error.
                return null;
            }
        }
    }

    [Serializable]
    [DataContract]
    public class ServerCapabilityGetResponseParam : ResponseBaseParams
    {
        [DataMember(Name = "version")]
        public string Version { get; set; }
        [DataMember(Name = "server_time")]
        public string ServerTime { get; set; }
    }
}
