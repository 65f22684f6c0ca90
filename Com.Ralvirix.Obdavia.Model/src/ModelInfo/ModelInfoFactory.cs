/*
 * Builds the IModelInfo for a machine type. TaurusC2 and TaurusP2 share Taurus2, TaurusC3 and
 * TaurusP3 share Taurus3, and each Andromeda type gets its own class built with the machine model.
 */
namespace Com.Ralvirix.Obdavia.Model.ModelInfo
{
    using System;
    using Com.Ralvirix.Obdavia.Model.Enums;
    using Com.Ralvirix.Obdavia.Model.Machine;
    using Com.Ralvirix.Obdavia.Model.Setting;

    public class ModelInfoFactory
    {
        /// <summary>
        /// MachineTypeに対するModelInfoオブジェクトを生成します。
        /// </summary>
        public IModelInfo Create(MachineType machineType, MachineModel model, string modelName = "")
        {
            // Each class receives only what it uses: modelName goes only to Taurus3, and model
            // only to the Andromeda classes. Unknown and any unlisted value throw
            // NotSupportedException.
            switch (machineType)
            {
                case MachineType.TaurusC2:
                case MachineType.TaurusP2:
                    return new Taurus2(machineType);
                case MachineType.TaurusC3:
                case MachineType.TaurusP3:
                    return new Taurus3(modelName, machineType);

                case MachineType.AndromedaP1:
                    return new AndromedaP1(model);
                case MachineType.AndromedaP2:
                    return new AndromedaP2(model);

                case MachineType.Unknown:
                default:
                    throw new NotSupportedException(string.Format("{0} not supported", machineType));
            }
        }
    }
}
