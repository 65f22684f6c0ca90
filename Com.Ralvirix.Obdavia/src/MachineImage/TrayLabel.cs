using System.Windows.Controls;

namespace Com.Ralvirix.Obdavia.MachineImage
{
    /// <summary>
    /// The clickable area of a tray on the machine image; it knows the tray it stands for.
    /// </summary>
    public class TrayLabel : Label
    {
        public string TrayName { get; set; }
    }
}
