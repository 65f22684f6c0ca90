using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Media.Imaging;

using Com.Ralvirix.Obdavia.Service.Local;

namespace Com.Ralvirix.Obdavia.MachineImage
{
    /// <summary>
    /// One picture block of a machine image with its images loaded: the base image (tray number
    /// "0") and the overlays of its trays, as the image setting file describes them.
    /// </summary>
    public class TrayImagesBlockInfo
    {
        /// <summary>
        /// Folder of the machine picture images among the application's resources.
        /// </summary>
        private const string ImageFolder = "/MediaManagementTool;component/Resources/MachineImage/";

        public string TrayBlocName { get; private set; }

        public List<TrayImageInfo> ListTrayImageInfo { get; private set; }

        public TrayImagesBlockInfo(TrayImageBlockInfor blockInfor)
        {
            TrayBlocName = blockInfor.TrayBlocName;
            ListTrayImageInfo = blockInfor.ListTrayImageInfo.Select(x => new TrayImageInfo(x)).ToList();
        }

        /// <summary>
        /// An image of a block and where it goes. Trayimage is null when the setting names no
        /// image; the clickable areas (image type 2) use only the size and position.
        /// </summary>
        public class TrayImageInfo
        {
            public TrayImageSettingInfor ImageSettingInfro { get; private set; }

            public Image Trayimage { get; private set; }

            public TrayImageInfo(TrayImageInfor imageInfor)
            {
                ImageSettingInfro = imageInfor.ImageSettingInfro;
                if (!string.IsNullOrEmpty(imageInfor.ImageName))
                {
                    Trayimage = new Image { Source = new BitmapImage(new Uri(ImageFolder + imageInfor.ImageName, UriKind.Relative)) };
                }
            }
        }
    }
}
