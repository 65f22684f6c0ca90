/*
 * Holds a network address and port, serialized to XML under a NetworkBaseSetting root.
 */
using System;

namespace Com.Ralvirix.Obdavia.Model.Setting
{
    [Serializable]
    [System.Xml.Serialization.XmlRootAttribute("NetworkBaseSetting")]
    public class NetworkBaseSetting
    {
        public NetworkBaseSetting()
        {
        }

        [System.Xml.Serialization.XmlElementAttribute("Address")]
        public string Address
        {
            get;
            set;
        }

        /// <summary>
        /// Defaults to 0 when not set or absent from the XML.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("PortNumber")]
        public int PortNumber
        {
            get;
            set;
        }
    }

}
