/*
 * Shared base for the request classes here. It stores the connector that subclasses use to
 * serialize themselves, and it fixes the resource directory and content type for each request
 * built on it.
 */
using Com.Ralvirix.Obdavia.Service.Net.Request;
using Com.Ralvirix.Obdavia.Utility.Constants;

namespace Com.Ralvirix.Obdavia.Service.Net.Device.Kurofune.Request
{
    public class KurofunePostRequestBaseParams : PostRequestBaseParams
    {
        protected ITFPSConnectorWrapper tfpsConnector;

        /// <summary>
        /// キューロフネJMFデバイスパラメータを初期化
        /// </summary>
        public KurofunePostRequestBaseParams(ITFPSConnectorWrapper tfpsConnector)
        {
            this.tfpsConnector = tfpsConnector;
            _directory = HttpRequestConstants.KUROFUNE_JMF_DEVICE_RESOURCE_NAME;
            this.ContentType = HttpRequestConstants.KurofuneContentType;
        }
    }
}
