using Com.Ralvirix.Obdavia.Model.Enums;

namespace Com.Ralvirix.Obdavia.Service
{
    /// <summary>
    /// Machine names as the paper library writes them (the start of the ParentName of the main
    /// body trays).
    /// </summary>
    public static class MachineTypeNameForPaperLibrary
    {
        /// <summary>Null for a machine the library does not describe.</summary>
        public static string GetMachineTypeName(MachineType machine)
        {
            switch (machine)
            {
                case MachineType.AndromedaP1: return "Andromeda-P1";
                case MachineType.AndromedaP2: return "Andromeda-P2";
                case MachineType.TaurusC2:
                case MachineType.TaurusP2: return "Taurus2";
                case MachineType.TaurusC3:
                case MachineType.TaurusP3: return "Taurus-C3";
                default: return null;
            }
        }
    }
}
