using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace Com.Ralvirix.Obdavia.MachineImage
{
    /// <summary>
    /// The canvas a machine image is drawn on. It keeps the highlight images of each tray, shows
    /// them while the tray is selected, and reports the tray that was selected.
    /// </summary>
    public class MachineImageCanvas : Canvas
    {
        private readonly Dictionary<string, List<Image>> _traySelectedImages = new Dictionary<string, List<Image>>();

        /// <summary>Raised with the tray number when a tray is selected on the image.</summary>
        public event MachineImageCreator.SelectedTrayChangedDelegate SelectedTrayChanged;

        /// <summary>
        /// Adds a highlight image of a tray to the canvas; it stays as it is until the tray is
        /// selected or unselected.
        /// </summary>
        public void SetTraySelectedImage(string trayNumber, Image image)
        {
            List<Image> images;
            if (!_traySelectedImages.TryGetValue(trayNumber ?? string.Empty, out images))
            {
                images = new List<Image>();
                _traySelectedImages[trayNumber ?? string.Empty] = images;
            }
            images.Add(image);
            Children.Add(image);
        }

        /// <summary>Shows the highlight of the tray and reports the selection.</summary>
        public void SelectTray(string trayNumber)
        {
            setTrayImageVisibility(trayNumber, Visibility.Visible);
            SelectedTrayChanged?.Invoke(trayNumber);
        }

        /// <summary>Hides the highlight of the tray.</summary>
        public void UnselectTray(string trayNumber)
        {
            setTrayImageVisibility(trayNumber, Visibility.Hidden);
        }

        private void setTrayImageVisibility(string trayNumber, Visibility visibility)
        {
            List<Image> images;
            if (trayNumber != null && _traySelectedImages.TryGetValue(trayNumber, out images))
            {
                foreach (Image image in images)
                {
                    image.Visibility = visibility;
                }
            }
        }
    }
}
