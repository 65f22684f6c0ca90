using System.Collections.Generic;
using Com.Ralvirix.Obdavia.Model.Enums;

namespace Com.Ralvirix.Obdavia.Model.Engine
{
    /// <summary>
    /// Reads the K4 default value table of one paper pattern.
    /// </summary>
    public interface IK4DefaultValueService
    {
        /// <summary>
        /// Rows of the table keyed by engine item id.
        /// </summary>
        Dictionary<int, List<K4InitValueConfig>> GetInitializeValue(MachineType machine, PaperCoatedCode paperCoated, PaperTypeCode paperType, bool textured, bool punched, PaperColorType color);
    }
}
