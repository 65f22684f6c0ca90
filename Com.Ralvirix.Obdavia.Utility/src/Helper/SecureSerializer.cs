using System.IO;
using System.Runtime.Serialization;
using System.Text;
using System.Xml;

namespace Com.Ralvirix.Obdavia.Utility.Helper
{
    /// <summary>Files of [DataContract] objects, encrypted with the program's pass key.</summary>
    public static class SecureSerializer
    {
        /// <summary>Writes the object encrypted, creating the folder.</summary>
        public static void Serialize(object obj, string filePath)
        {
            var builder = new StringBuilder();
            using (var writer = XmlWriter.Create(builder))
            {
                new DataContractSerializer(obj.GetType()).WriteObject(writer, obj);
            }
            FileUtils.SafeCreateDirectory(Path.GetDirectoryName(filePath));
            File.WriteAllBytes(filePath, Helper().Encrypt(builder.ToString()));
        }

        /// <summary>Reads the object; default(T) when the file does not exist, throws when it cannot be decrypted or read.</summary>
        public static T Deserialize<T>(string filePath)
        {
            if (!File.Exists(filePath))
            {
                return default(T);
            }
            var xml = Helper().Decrypt(File.ReadAllBytes(filePath));
            using (var reader = XmlReader.Create(new StringReader(xml)))
            {
                return (T)new DataContractSerializer(typeof(T)).ReadObject(reader);
            }
        }

        private static SecurityHelper Helper()
        {
            return new SecurityHelper(SecurityKeyWrapper.GetSecurityPassKey());
        }
    }
}
