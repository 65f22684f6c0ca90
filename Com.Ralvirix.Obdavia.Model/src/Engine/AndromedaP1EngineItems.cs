/*
 * Engine item set for one machine type with a fixed engine data size of 200 and an empty
 * dependency hook, so no item here enables or disables another.
 */
using System.Collections.Generic;
using Com.Ralvirix.Obdavia.Model.Common;

namespace Com.Ralvirix.Obdavia.Model.Engine
{
    public class AndromedaP1EngineItems : EngineItems
    {
        public AndromedaP1EngineItems(IEnumerable<EngineParam> parameters, IFlexibleDefaultValueConfiguration defaultValueConfig)
            : base(parameters, defaultValueConfig)
        {
        }

        public override int EngineDataSize
        {
            get { return 200; }
        }

        protected override void SetDependencyRelations(Setting.MachineSetting machineSetting)
        {
        }
    }
}
