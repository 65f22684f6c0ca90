using Com.Ralvirix.Obdavia.Model.Enums;

namespace Com.Ralvirix.Obdavia.Model.Common
{
    /// <summary>
    /// Product names used when the production table has no entry for a machine.
    /// </summary>
    public static class ProductionDefaultName
    {
        public static string GetProductName(MachineType machineType, MachineModel machineModel)
        {
            return machineModel == MachineModel.All ? machineType.ToString() : string.Format("{0}-{1}", machineType, machineModel);
        }
    }
}
