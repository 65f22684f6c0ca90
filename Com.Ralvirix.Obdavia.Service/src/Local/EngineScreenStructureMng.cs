/*
 * XML index of screen-structure definitions: each EngineScreenStructureDataRef element becomes a
 * ReferenceMng naming a definition file.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Com.Ralvirix.Obdavia.Service.Local
{
    [Serializable]
    [XmlRoot("EngineScreenStructureMng")]
    public class EngineScreenStructureMng
    {
        [XmlElement("EngineScreenStructureDataRef")]
        public List<ReferenceMng> EngineScreenStructureDataRef { get; set; }
    }
}
