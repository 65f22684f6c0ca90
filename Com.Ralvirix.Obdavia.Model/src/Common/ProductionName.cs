using Com.Ralvirix.Obdavia.Model.Enums;
using System;
using System.Xml.Serialization;

namespace Com.Ralvirix.Obdavia.Model.Common
{
    /// <summary>
    /// A product name and the machine model it belongs to.
    /// </summary>
    [Serializable]
    public class ProductionName
    {
        [XmlElement("DefinedMachineModelType")]
        public MachineModel DefinedMachineModelType { get; set; }

        [XmlElement("Name")]
        public string Name { get; set; }
    }
}
