/*
 * Associates a tray number with a media name and custom paper id, serialized under a Tray root
 * element. Instances come from XmlSerializer, from an XElement, or in bulk from a list of tray
 * numbers.
 */
namespace Com.Ralvirix.Obdavia.Model.Setting
{
    using System;
    using System.Collections.Generic;
    using System.Xml.Linq;
    using System.Xml.Serialization;

    [Serializable]
    [XmlRoot("Tray")]
    public class TrayAssign
    {
        [XmlElement("MediaName")]
        public string MediaName { get; set; }

        [XmlElement("TrayNumber")]
        public string TrayNumber { get; set; }

        [XmlElement("CustomPaperId")]
        public string CustomPaperId { get; set; }

        public TrayAssign()
        {
        }

        public TrayAssign(XElement element)
        {
            // Each missing child becomes an empty string, not null. Example:
            // <Tray><TrayNumber>2</TrayNumber></Tray> gives TrayNumber "2" and empty MediaName and
            // CustomPaperId.
            this.MediaName      = element.Element("MediaName")     != null ? element.Element("MediaName").Value     : string.Empty;
            this.TrayNumber     = element.Element("TrayNumber")    != null ? element.Element("TrayNumber").Value    : string.Empty;
            this.CustomPaperId  = element.Element("CustomPaperId") != null ? element.Element("CustomPaperId").Value : string.Empty;
        }

        public static IList<TrayAssign> CreateListFromTrayNumbers(IEnumerable<string> trayNumbers)
        {
            var list = new List<TrayAssign>();

            // A null sequence yields an empty list instead of throwing.
            if (trayNumbers == null)
            {
                return list;
            }

            foreach (var trayNumber in trayNumbers)
            {
                // Only TrayNumber is set, so MediaName and CustomPaperId stay null, unlike the
                // XElement path; input order and duplicates are kept.
                var item = new TrayAssign
                {
                    TrayNumber = trayNumber,
                };
                list.Add(item);
            }

            return list;
        }
    }
}
