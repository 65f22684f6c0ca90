using System;

namespace Com.Ralvirix.Obdavia.Model.Enums
{
    /// <summary>
    /// How media that differ between the tool and a machine are synchronised: the tool's media
    /// win, the machine's media win, or the user chooses.
    /// </summary>
    public enum MachineUpdateType
    {
        ByLocalMedia,
        ByMachine,
        Auto,
    }

    public static class MachineUpdateTypeEx
    {
        public static bool IsDefined(MachineUpdateType type)
        {
            return Enum.IsDefined(typeof(MachineUpdateType), type);
        }
    }
}
