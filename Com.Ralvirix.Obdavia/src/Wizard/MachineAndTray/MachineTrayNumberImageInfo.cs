/*
 * Holds an image object, null by default, together with a list of tray names.
 */
using System.Collections.Generic;

namespace Com.Ralvirix.Obdavia.Wizard.MachineAndTray
{
    public class MachineTrayNumberImageInfo
    {
        public object Image { set; get; }
        public List<string> TrayList { set; get; }
        public MachineTrayNumberImageInfo()
        {
            Image = null;
        }
    }
}
