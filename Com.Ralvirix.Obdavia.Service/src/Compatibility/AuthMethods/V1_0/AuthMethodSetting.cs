/*
 * Reads the V1_0 authentication setting: Read loads the whole file, decrypts it with
 * SecurityHelper keyed by SecurityKeyWrapper.GetSecurityPassKey(), and deserializes the resulting
 * XML string into this class.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using Com.Ralvirix.Obdavia.Utility;
using Com.Ralvirix.Obdavia.Utility.Constants;
using Com.Ralvirix.Obdavia.Utility.Helper;

namespace Com.Ralvirix.Obdavia.Service.Compatibility.AuthMethods.V1_0
{
    [Serializable]
    public class AuthMethodSetting
    {
        public static AuthMethodSetting Read(string path)
        {
            // Read and decrypt failures are not caught here; the converter wraps them.
            var bytes = File.ReadAllBytes(path);
            var xmlString = new SecurityHelper(SecurityKeyWrapper.GetSecurityPassKey()).Decrypt(bytes);
            return XmlHelper.DeserializeFromMemory<AuthMethodSetting>(xmlString);
        }

        [XmlElement("AuthMethod")]
        public AuthMethodType AuthMethod { get; set; }

        [XmlElement("Version")]
        public int Version { get; set; } = 1;
    }
}
