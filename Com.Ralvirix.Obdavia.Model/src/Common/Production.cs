using Com.Ralvirix.Obdavia.Model.Enums;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.Xml.Serialization;

namespace Com.Ralvirix.Obdavia.Model.Common
{
    /// <summary>
    /// One machine type and the product names (with their models) sold under it. Element names
    /// are those of the ProductionDefinition files and the embedded production table.
    /// </summary>
    [Serializable]
    public class Production
    {
        public Production()
        {
        }

        /// <summary>
        /// Reads a Productions element of a file without a Version element. Enum values may be
        /// written as names or numbers.
        /// </summary>
        public Production(XElement element)
        {
            this.DefinedMachineType = ParseEnum(element.Element("DefinedMachineType"), MachineType.Unknown);
            this.ProductionNameList = element.Elements("ProductionNameList").Select(x => new ProductionName
            {
                DefinedMachineModelType = ParseEnum(x.Element("DefinedMachineModelType"), MachineModel.All),
                Name = (string)x.Element("Name") ?? string.Empty
            }).ToList();
        }

        [XmlElement("DefinedMachineType")]
        public MachineType DefinedMachineType { get; set; }

        [XmlElement("ProductionNameList")]
        public List<ProductionName> ProductionNameList { get; set; } = new List<ProductionName>();

        /// <summary>Model of the first product name, or All when there is none.</summary>
        [XmlIgnore]
        public MachineModel FirstMachineModel
        {
            get { return ProductionNameList?.FirstOrDefault()?.DefinedMachineModelType ?? MachineModel.All; }
        }

        /// <summary>Whether one of the product names equals the model name a device reports.</summary>
        public bool Contains(string modelName)
        {
            return ProductionNameList != null && ProductionNameList.Any(x => x.Name == modelName);
        }

        private static T ParseEnum<T>(XElement element, T defaultValue) where T : struct
        {
            T value;
            return element != null && Enum.TryParse(element.Value.Trim(), out value) ? value : defaultValue;
        }
    }
}
