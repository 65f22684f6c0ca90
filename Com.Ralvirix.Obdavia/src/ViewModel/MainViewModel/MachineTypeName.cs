using Com.Ralvirix.Obdavia.Model.Enums;
using Com.Ralvirix.Obdavia.Service.Local;

namespace Com.Ralvirix.Obdavia.ViewModel.MainViewModel
{
    /// <summary>
    /// Display name of a machine type: the production name of the type for all models.
    /// </summary>
    public static class MachineTypeName
    {
        public static string GetMachineTypeName(MachineType machine)
        {
            return LocalFileService.GetProductionName(machine, MachineModel.All);
        }
    }
}
