/*
 * Serves as the XML-serializable root that holds three tray-image pattern and block collections:
 * catch tray, feed tray and image block info.
 */
using System;
using System.Xml.Serialization;
using Com.Ralvirix.Obdavia.Model.Setting;

namespace Com.Ralvirix.Obdavia.Service.Local
{
    [XmlRoot("MachineImageManagementSerializeObject")]
    [Serializable]
    public class MachineImageManagement
    {
        /// <summary>
        /// Each property is written under the element name given in its attribute, not under its C#
        /// name.
        /// </summary>
        [XmlElement("ListCatchTrayImagePatterns")]
        public MachineCatchTrayImagePatternManagement CatchTrayImagePaterns
        {
            get; set;
        }
        [XmlElement("ListFeedTrayImagesPatterns")]
        public MachineFeedTrayImagePatternManagement FeedTrayImagePaterns
        {
            get; set;
        }
        [XmlElement("TrayImageBlocksInfor")]
        public MachineTrayImageBlockManagement ImageBlockListInfor
        {
            get; set;
        }

        public MachineImageManagement()
        {
        }
    }
}
