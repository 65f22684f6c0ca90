using System.IO;
using System.Runtime.Serialization.Json;
using System.Text;

namespace Com.Ralvirix.Obdavia.Utility.Helper
{
    /// <summary>JSON text of [DataContract] types through DataContractJsonSerializer.</summary>
    public static class JsonHelper
    {
        public static string SerializerJson(object obj)
        {
            using (var stream = new MemoryStream())
            {
                new DataContractJsonSerializer(obj.GetType()).WriteObject(stream, obj);
                return Encoding.UTF8.GetString(stream.ToArray());
            }
        }

        /// <summary>Reads JSON text; throws SerializationException when it is not JSON of type T.</summary>
        public static T DeserializeJson<T>(string json)
        {
            using (var stream = new MemoryStream(Encoding.UTF8.GetBytes(json ?? string.Empty)))
            {
                return (T)new DataContractJsonSerializer(typeof(T)).ReadObject(stream);
            }
        }
    }
}
