using System.Windows;

namespace Com.Ralvirix.Obdavia.Service.Repositories.AppSettings
{
    /// <summary>
    /// Main window position, size and state kept between runs. A height and width of 0 mean
    /// nothing was saved yet.
    /// </summary>
    public class MediaManagementToolSize
    {
        public double WindowWidth { get; set; }

        public double WindowHight { get; set; }

        public WindowState WindowState { get; set; }

        public double Top { get; set; }

        public double Left { get; set; }
    }
}
