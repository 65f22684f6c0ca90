/*
 * XML index of engine-structure definitions: each EngineStructureDataRef element becomes a
 * ReferenceMng naming a definition file.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Com.Ralvirix.Obdavia.Service.Local
{
    [Serializable]
    [XmlRoot("EngineStructureMng")]
    public class EngineStructureMng
    {
        [XmlElement("EngineStructureDataRef")]
        public List<ReferenceMng> EngineStructureDataRef { get; set; }
    }
}
