/*
 * Holds V1_0 media property and sort settings read from XML. MediaProperty.Read deserializes a
 * file with root element Property into MediaPropertySerializeObjest and returns its PropertyList
 * entries; each entry pairs a display name with a database column name and a checked flag.
 * MediaPropertySortDirection.Read loads the sort column and its direction.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Com.Ralvirix.Obdavia.Model;
using Com.Ralvirix.Obdavia.Utility.Helper;

namespace Com.Ralvirix.Obdavia.Service.Compatibility.DisplaySettings.V1_0
{
    [Serializable]
    [XmlRoot("Property")]
    public class MediaPropertySerializeObjest
    {
        [XmlElement("PropertyList")]
        public List<MediaProperty> MediaPropertyList { get; set; }
        [XmlElement("Version")]
        public int Version { get; set; } = 1;
    }

    public class MediaProperty
    {
        public static List<MediaProperty> Read(string path)
        {
            var readProperties = XmlHelper.Deserialize<MediaPropertySerializeObjest>(path);
            // A null deserialization result or a null list both become an empty list, so callers
            // can iterate without null checks.
            return readProperties?.MediaPropertyList ?? new List<MediaProperty>();
        }

        private bool isChecked;

        [XmlElement("IsChecked")]
        public bool IsChecked
        {
            get
            {
                return this.isChecked;
            }
            set
            {
                this.isChecked = value;
            }
        }

        [XmlElement("DisplayName")]
        public string DisplayName { get; set; }

        [XmlElement("DataBaseColumnName")]
        public string DataBaseColumnName { get; set; }

        [XmlElement("Version")]
        public int Version { get; set; } = 1;
    }

    public class SortColumn
    {
        public string PropertyName { get; set; }
        public System.ComponentModel.ListSortDirection SortDirection { get; set; }
    }

    public class MediaPropertySortDirection
    {
        public static MediaPropertySortDirection Read(string path)
        {
            return XmlHelper.Deserialize<MediaPropertySortDirection>(path);
        }
        [XmlElement("Version")]
        public int Version { get; set; } = 1;
        public SortColumn SortColumn { get; set; }
    }
}
