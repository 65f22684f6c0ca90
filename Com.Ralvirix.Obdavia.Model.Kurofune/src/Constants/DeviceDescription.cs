namespace Com.Ralvirix.Obdavia.Model.Kurofune.Constants
{
    /// <summary>
    /// Description of the device as the controller reports it in a device info reply.
    /// </summary>
    public class DeviceDescription
    {
        public string Description { get; set; }

        public string Destination { get; set; }

        public string DeviceID { get; set; }

        public string Location { get; set; }

        public string Manufacture { get; set; }

        public string ModelNumber { get; set; }

        public string PaperSizeType { get; set; }

        public string SerialNumber { get; set; }

        public string ControlVersion { get; set; }

        public int CatalogMaxEntries { get; set; }
    }
}
