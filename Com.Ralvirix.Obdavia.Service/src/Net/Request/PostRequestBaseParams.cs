/*
 * Request parameters whose constructor fixes MethodType to POST, so SendAndReceive serializes them
 * and writes them as the request body.
 */
using Com.Ralvirix.Obdavia.Utility.Constants;
using log4net;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;

namespace Com.Ralvirix.Obdavia.Service.Net.Request
{
    [System.Serializable]
    [DataContract]
    public class PostRequestBaseParams : RequestBaseParams
    {
        public PostRequestBaseParams()
        {
            this.MethodType = HttpRequestMethod.HTTP_POST;
        }
    }
}
