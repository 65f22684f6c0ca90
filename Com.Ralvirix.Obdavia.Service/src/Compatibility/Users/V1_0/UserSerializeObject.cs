/*
 * Root element of the version 1.0 user file. Each user appears as a repeated Users element
 * directly under it, with no wrapping container element.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Com.Ralvirix.Obdavia.Service.Compatibility.Users.V1_0
{
    [Serializable()]
    [XmlRoot("UserManagement")]
    public class UserSerializeObject
    {
        [XmlElement("Users")]
        public List<User> Users { get; set; }

        [XmlElement("Version")]
        public int Version { get; set; } = 1;

    }
}
