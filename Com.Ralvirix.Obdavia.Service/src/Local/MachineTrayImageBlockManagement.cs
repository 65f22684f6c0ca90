using System.Collections.Generic;
using System.Xml.Serialization;

namespace Com.Ralvirix.Obdavia.Service.Local
{
    /// <summary>
    /// The picture blocks (main body, feeders, finishers ...) a machine picture is built from.
    /// </summary>
    public class MachineTrayImageBlockManagement
    {
        [XmlElement("TrayImageBlock")]
        public List<TrayImageBlockInfor> ImageBlockInforList { get; set; } = new List<TrayImageBlockInfor>();
    }

    /// <summary>
    /// One block: its base image (tray number "0") and the overlays of its trays.
    /// </summary>
    public class TrayImageBlockInfor
    {
        public string TrayBlocName { get; set; }

        [XmlElement("TrayImage")]
        public List<TrayImageInfor> ListTrayImageInfo { get; set; } = new List<TrayImageInfor>();
    }

    /// <summary>
    /// An image of a block; ImageName is the image file under the application's MachineImage
    /// resources.
    /// </summary>
    public class TrayImageInfor
    {
        public string ImageName { get; set; }

        public TrayImageSettingInfor ImageSettingInfro { get; set; }
    }

    /// <summary>
    /// Where an image goes in its block. ImageType 0 is a fixed overlay, 1 the highlight shown when
    /// the tray is selected, 2 the clickable area (only its size and position are used).
    /// </summary>
    public class TrayImageSettingInfor
    {
        public string TrayNumber { get; set; }

        public int ImageType { get; set; }

        public double ImageWidth { get; set; }

        public double ImageHeight { get; set; }

        public double CoordinateX { get; set; }

        public double CoordinateY { get; set; }
    }
}
