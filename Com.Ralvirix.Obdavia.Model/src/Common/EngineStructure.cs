using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Com.Ralvirix.Obdavia.Model.Enums;

namespace Com.Ralvirix.Obdavia.Model.Common
{
    /// <summary>
    /// Engine parameters shared by the listed machine types, read from an engine structure
    /// definition file.
    /// </summary>
    [Serializable]
    public class EngineStructure
    {
        [XmlElement("MachineType")]
        public List<MachineType> Machines { get; set; } = new List<MachineType>();

        [XmlElement("EngineParam")]
        public List<EngineParam> EngineParams { get; set; } = new List<EngineParam>();
    }

    /// <summary>
    /// Definition of one engine item: where its value sits in the engine data, its range and
    /// default, and the conditions under which it is shown.
    /// </summary>
    [Serializable]
    public class EngineParam
    {
        [XmlElement("ItemId")]
        public int ItemId { get; set; }

        [XmlElement("SecondCategoryItemId")]
        public string SecondCategoryItemId { get; set; }

        [XmlElement("ThirdCategoryItemId")]
        public string ThirdCategoryItemId { get; set; }

        /// <summary>
        /// Offset of the value in the engine data.
        /// </summary>
        [XmlElement("ByteOffset")]
        public int ByteOffset { get; set; }

        /// <summary>
        /// Offset of the stored default; 0 or less when the item keeps none.
        /// </summary>
        [XmlElement("ByteDefOffset")]
        public int ByteDefOffset { get; set; }

        /// <summary>
        /// Width of the value in bytes, 1 or 2.
        /// </summary>
        [XmlElement("ByteNumber")]
        public int ByteNumber { get; set; } = 1;

        /// <summary>
        /// Factor between the stored integer and the value, e.g. 10 for one decimal place.
        /// </summary>
        [XmlElement("Convert")]
        public int Convert { get; set; } = 1;

        [XmlElement("Min")]
        public double Min { get; set; }

        [XmlElement("Max")]
        public double Max { get; set; }

        [XmlElement("Step")]
        public double Step { get; set; }

        /// <summary>
        /// Default of an item that is not flexible.
        /// </summary>
        [XmlElement("InitValue")]
        public double InitValue { get; set; }

        /// <summary>
        /// Resource name of the unit.
        /// </summary>
        [XmlElement("Unit")]
        public string Unit { get; set; }

        /// <summary>
        /// The default follows the paper through the flexible default configuration.
        /// </summary>
        [XmlElement("Flexible")]
        public bool Flexible { get; set; }

        /// <summary>
        /// The custom size range in which the item is shown; None shows it for every size.
        /// </summary>
        [XmlElement("CustomSize")]
        public CustomSize CustomSize { get; set; }

        /// <summary>
        /// Design-only item, never shown.
        /// </summary>
        [XmlElement("ForDesign")]
        public bool ForDesign { get; set; }

        /// <summary>
        /// The value is not carried over when the media is copied to another machine.
        /// </summary>
        [XmlElement("NotCopy")]
        public bool NotCopy { get; set; }

        /// <summary>
        /// The stored default is not carried over when the media is copied to another machine.
        /// </summary>
        [XmlElement("NotCopyDef")]
        public bool NotCopyDef { get; set; }

        /// <summary>
        /// Body tray group: 1 applies to every tray, 2 to trays 1 and 2.
        /// </summary>
        [XmlElement("Body")]
        public int Body { get; set; }

        /// <summary>
        /// Applies to the manual feed tray A.
        /// </summary>
        [XmlElement("TrayA")]
        public bool TrayA { get; set; }

        [XmlElement("AnatoliaTray")]
        public List<int> AnatoliaTrays { get; set; } = new List<int>();

        [XmlElement("SiberiaTray")]
        public List<int> SiberiaTrays { get; set; } = new List<int>();

        [XmlElement("IgnoreForLightModel")]
        public bool IgnoreForLightModel { get; set; }

        /// <summary>
        /// Hidden on machines without a fifth toner station.
        /// </summary>
        [XmlElement("IgnoreFor4stMachine")]
        public bool IgnoreFor4stMachine { get; set; }
    }
}
