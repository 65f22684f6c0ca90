using System.Runtime.Serialization;

namespace Com.Ralvirix.Obdavia.Utility
{
    /// <summary>One item of the "errors" array of a server or device response.</summary>
    [DataContract]
    public class ErrorMessage
    {
        [DataMember(Name = "message_id")]
        public string MessageId { get; set; }

        [DataMember(Name = "message")]
        public string Message { get; set; }
    }
}
