/*
 * Wraps one stored MachineSetting as a read-only grid row. It adds an Id number that the list sets
 * rather than the setting. The host columns show an empty string when the setting has no DFE or
 * printer connection.
 */
using Com.Ralvirix.Obdavia.Common;
using Com.Ralvirix.Obdavia.Model.Enums;
using Com.Ralvirix.Obdavia.Model.Machine;
using Com.Ralvirix.Obdavia.Model.Setting;
using Com.Ralvirix.Obdavia.ViewModel;

namespace Com.Ralvirix.Obdavia.Machine
{
    class MachineConnnectionViewModel : ViewModelBase
    {
        private MachineSetting _machineSetting;
        private int _id;

        public MachineConnnectionViewModel(MachineSetting machineSetting)
        {
            this._machineSetting = machineSetting;
        }
        public MachineSetting MachineSettingModel
        {
            get
            {
                return _machineSetting;
            }
        }
        /// <summary>
        /// Row number shown in the grid, set by the owning list in repository order starting at 1.
        /// It is not stored in the setting.
        /// </summary>
        public int Id
        {
            get { return _id; }
            set { SetPropertyAndNotify(ref _id, value, "Id"); }
        }
        public string MachineName
        {
            get
            {
                return _machineSetting.MachineName;
            }
        }
        public string ProductionName
        {
            get
            {
                return _machineSetting.ModelName;
            }
        }
        public Destination Destination
        {
            get {
                return _machineSetting.Destination;
            }
        }
        public string ExternalControllerIPAddress
        {
            get
            {
                // Empty when no DFE connection exists, as with the None DFE model.
                return _machineSetting.DfeConnectionSettings?.HostName ?? string.Empty;
            }
        }
        public string PrinterIpAddress
        {
            get
            {
                return _machineSetting.PrinterConnectionSettings?.HostName ?? string.Empty;
            }
        }
        // this method updates bindings when any module changes property.
        public void SetRaisePropertyChanged()
        {
            RaisePropertyChanged(null);
        }
    }
}
