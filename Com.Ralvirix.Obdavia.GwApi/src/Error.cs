/*
 * One entry of the errors array in a GW/API error body, mapped from the JSON keys message_id and
 * message; GwSystemBusyException compares Message against cannot_get_offline.
 */
using Newtonsoft.Json;

namespace Com.Ralvirix.Obdavia.GwApi
{
    /// <summary>
    /// GW/APIが返却するエラー情報
    /// </summary>
    public class Error
    {
        /// <summary>
        /// メッセージID
        /// </summary>
        [JsonProperty(PropertyName = "message_id")]
        public string MessageId
        {
            get;
            set;
        }

        /// <summary>
        /// メッセージ
        /// </summary>
        [JsonProperty(PropertyName = "message")]
        public string Message
        {
            get;
            set;
        }
    }
}
