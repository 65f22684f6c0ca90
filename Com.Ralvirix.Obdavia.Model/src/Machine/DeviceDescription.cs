/*
 * Data-contract record describing a device. The eight properties marked DataMember serialize under
 * the lower-camel names given. ControlVersion, CatalogMaxEntries and AdvancedInfoMax carry no
 * DataMember, so data-contract serialization leaves them out.
 */
namespace Com.Ralvirix.Obdavia.Model.Machine
{
    using System;
    using System.Runtime.Serialization;

    [Serializable]
    [DataContract]
    public class DeviceDescription
    {
        [DataMember(Name = "serialNumber")]
        public string SerialNumber { get; set; }

        [DataMember(Name = "destination")]
        public string Destination { get; set; }

        [DataMember(Name = "location")]
        public string Location { get; set; }

        [DataMember(Name = "description")]
        public string Description { get; set; }

        [DataMember(Name = "modelName")]
        public string ModelName { get; set; }

        [DataMember(Name = "vendorName")]
        public string VendorName { get; set; }

        [DataMember(Name = "deviceUUID")]
        public string DeviceUUID { get; set; }

        [DataMember(Name = "paperSizeType")]
        public string PaperSizeType { get; set; }

        /// <summary>
        /// Excluded from the contract, so after a data-contract round trip this comes back null and
        /// the two integers come back 0.
        /// </summary>
        public string ControlVersion { get; set; }

        public int CatalogMaxEntries { get; set; }

        public int AdvancedInfoMax { get; set; }
    }
}
