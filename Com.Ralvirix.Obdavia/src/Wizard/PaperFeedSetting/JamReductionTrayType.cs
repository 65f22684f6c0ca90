using Com.Ralvirix.Obdavia.Model.Enums;
using Com.Ralvirix.Obdavia.Model.Setting;

namespace Com.Ralvirix.Obdavia.Wizard.PaperFeedSetting
{
    /// <summary>
    /// Tray kind a machine's jam reduction page works with for the wizard's tray: A1 and T3 tell
    /// tray 1 and tray 2 from the others, T2 the multi bypass tray (A) from the machine's feeder
    /// layout (Anatolia or Siberia), which its detail dialog shows.
    /// </summary>
    public static class JamReductionTrayType
    {
        public static InputTrayInfoType Get(MachineType machine, MachineSetting machineSetting, string trayNumber)
        {
            if (machine == MachineType.TaurusC2 || machine == MachineType.TaurusP2)
            {
                if (trayNumber == "A")
                {
                    return InputTrayInfoType.MultiBypassTray;
                }
                return machineSetting == null ? InputTrayInfoType.Other : machineSetting.InputTrayInfoType;
            }
            switch (trayNumber)
            {
                case "1":
                    return InputTrayInfoType.Tray1;
                case "2":
                    return InputTrayInfoType.Tray2;
                default:
                    return InputTrayInfoType.Other;
            }
        }
    }
}
