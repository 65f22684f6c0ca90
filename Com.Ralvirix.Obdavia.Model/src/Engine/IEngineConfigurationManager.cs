using Com.Ralvirix.Obdavia.Model.Common;
using Com.Ralvirix.Obdavia.Model.Enums;

namespace Com.Ralvirix.Obdavia.Model.Engine
{
    /// <summary>
    /// Supplies the engine definitions of a machine: its engine parameters, the screens that show
    /// them and the configuration of the defaults that follow the paper.
    /// </summary>
    public interface IEngineConfigurationManager
    {
        /// <summary>
        /// Engine parameters of the machine type.
        /// </summary>
        EngineStructure GetEngineParamsStructure(MachineType machine);

        /// <summary>
        /// Screen layout of the engine items; the layout of the highest version not above
        /// systemVersion is chosen.
        /// </summary>
        EngineScreenSetting GetEngineScreenStructure(MachineType machine, string systemVersion);

        /// <summary>
        /// Configuration of the paper dependent defaults for the machine, model and destination.
        /// </summary>
        IFlexibleDefaultValueConfiguration GetFlexibleDefalutValueConfiguration(MachineType machine, MachineModel model, Destination destination);
    }
}
