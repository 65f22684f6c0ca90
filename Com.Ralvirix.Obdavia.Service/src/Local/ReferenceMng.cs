/*
 * One reference entry: a definition file name and the machine types it serves. Each repeated
 * MachineType element adds one value to the list.
 */
using Com.Ralvirix.Obdavia.Model.Enums;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Com.Ralvirix.Obdavia.Service.Local
{
    [Serializable]
    [XmlRoot("ReferenceMng")]
    public class ReferenceMng
    {
        [XmlElement("DefinationFilename")]
        public string DefinationFilename { get; set; }
        [XmlElement("MachineType")]
        public List<MachineType> MachineTypes { get; set; }
    }
}
