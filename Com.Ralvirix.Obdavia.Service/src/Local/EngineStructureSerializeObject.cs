/*
 * XmlSerializer shape for a document rooted at "EngineStructureDefination" whose EngineStructure
 * element fills EngineStructureInfo.
 */
using System;
using System.Xml.Serialization;
using Com.Ralvirix.Obdavia.Model.Common;
using Com.Ralvirix.Obdavia.Model.Enums;

namespace Com.Ralvirix.Obdavia.Service.Local
{
    [Serializable]
    [XmlRoot("EngineStructureDefination")]
    public class EngineStructureSerializeObject
    {
        [XmlElement("EngineStructure")]
        public EngineStructure EngineStructureInfo { get; set; }
    }

}
