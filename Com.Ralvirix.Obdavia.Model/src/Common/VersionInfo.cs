using System;
using System.Xml.Serialization;

namespace Com.Ralvirix.Obdavia.Model.Common
{
    /// <summary>
    /// Contents of the data version file: the version of the data folders.
    /// </summary>
    [Serializable]
    [XmlRoot("VersionInfo")]
    public class VersionInfo
    {
        [XmlElement("Version")]
        public string Version { get; set; }
    }
}
