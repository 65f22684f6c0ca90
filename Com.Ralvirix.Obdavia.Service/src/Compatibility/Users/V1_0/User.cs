/*
 * XML shape of a single version 1.0 user, with a static reader that loads the whole encrypted user
 * file. Read decrypts the bytes with the shared pass key, deserialises a UserSerializeObject, and
 * returns its Users list.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.IO;
using System.Xml.Serialization;
using Com.Ralvirix.Obdavia.Utility;
using Com.Ralvirix.Obdavia.Utility.Helper;

namespace Com.Ralvirix.Obdavia.Service.Compatibility.Users.V1_0
{
    [Serializable()]
    [XmlRoot("User")]
    public class User
    {
        [XmlElement("Username")]
        public string Username { get; set; }

        [XmlElement("Password")]
        public string Password { get; set; }

        [XmlElement("Authority")]
        public AuthorityType Authority { get; set; }

        /// <summary>
        /// Stays 1 when the element is absent from the XML.
        /// </summary>
        [XmlElement("Version")]
        public int Version { get; set; } = 1;

        public static List<User> Read(string path)
        {
            // 1. Read encrypted message from file.
            byte[] encryptedMessage = File.ReadAllBytes(path);
            // 2. Decrypt message.
            string xml = new SecurityHelper(SecurityKeyWrapper.GetSecurityPassKey()).Decrypt(encryptedMessage);
            UserSerializeObject users = XmlHelper.DeserializeFromMemory<UserSerializeObject>(xml);
            return users.Users;

        }

    }
}
