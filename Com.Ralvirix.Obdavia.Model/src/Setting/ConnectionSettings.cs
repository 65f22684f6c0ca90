/*
 * Holds the host name, user name and password for a connection. It can be built from an XML
 * element, from plain values, or by XmlSerializer through the parameterless constructor. The
 * password is held and serialized exactly as given.
 */
namespace Com.Ralvirix.Obdavia.Model.Setting
{
    using Com.Ralvirix.Obdavia.Utility.Helper;
    using System;
    using System.Xml.Linq;
    using System.Xml.Serialization;

    [Serializable]
    public class ConnectionSettings
    {
        /// <summary>
        /// Obsolete only to warn code callers; XmlSerializer still needs a public parameterless
        /// constructor.
        /// </summary>
        [Obsolete("Use the another complete constractor. This default constrator is used only for serializing.")]
        public ConnectionSettings() { }

        public ConnectionSettings(XElement element)
        {
            // string.Empty is passed as the fallback for each element, whereas the host-only
            // constructor leaves UserName and Password null.
            this.HostName = XmlHelper.ParseElementValue(element, "HostName", string.Empty);
            this.UserName = XmlHelper.ParseElementValue(element, "UserName", string.Empty);
            this.Password = XmlHelper.ParseElementValue(element, "Password", string.Empty);
        }

        /// <summary>
        /// UserName and Password stay null here.
        /// </summary>
        public ConnectionSettings(string hostName)
        {
            this.HostName = hostName;
        }

        public ConnectionSettings(string hostName, string userName, string password)
        {
            this.HostName = hostName;
            this.UserName = userName;
            this.Password = password;
        }

        [XmlElement("HostName")]
        public string HostName { get; set;}

        [XmlElement("UserName")]
        public string UserName { get; set;}

        [XmlElement("Password")]
        public string Password { get; set;}
    }
}
