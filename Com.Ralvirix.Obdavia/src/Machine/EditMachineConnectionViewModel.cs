/*
 * Edits an existing machine connection. The constructor copies the stored machine setting into the
 * base view model's entry setting so the form opens filled in. The apply command validates the
 * entries and rebuilds a setting from the form under the original Guid. It then rejects
 * duplicates, re-queries the machine, requires the same type and model, and asks the user to
 * confirm if the serial number changed. On success a clone is published as EditedMachineSetting
 * and the window closes with a true result, while BaseMachineSetting stays the instance the dialog
 * was opened with.
 */
namespace Com.Ralvirix.Obdavia.Machine
{
    using System;

    using Com.Ralvirix.Obdavia.Machine;
    using Com.Ralvirix.Obdavia.Model.Enums;
    using Com.Ralvirix.Obdavia.Model.Setting;
    using Com.Ralvirix.Obdavia.Service;
    using Com.Ralvirix.Obdavia.Utility;
    using Constants = Com.Ralvirix.Obdavia.Utility.Constants;
    using Com.Ralvirix.Obdavia.ViewModel;

    using log4net;

    public class EditMachineConnectionViewModel : MachineConnectionCommonViewModel
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(EditMachineConnectionViewModel));

        private DelegateCommand _applyCommand;

        public EditMachineConnectionViewModel(MachineSetting machineSetting)
        {
            BaseMachineSetting = machineSetting;
            _setting.Name = BaseMachineSetting.MachineName;
            _setting.Destination = BaseMachineSetting.Destination;
            // The DFE model is looked up from the stored external type and vendor pair, and it
            // decides which sub-settings validation will require.
            _setting.DfeModel = DfeModel.GetDfeModel(BaseMachineSetting.ExternalType, BaseMachineSetting.DfeVendor);

            // Only externally controlled machines carry DFE connection values; for None, the host,
            // user and password stay as the entry setting's constructor left them.
            if (BaseMachineSetting.ExternalType != ExternalControlType.None)
            {
                _setting.ExtSetting.HostName = BaseMachineSetting.DfeConnectionSettings.HostName;
                _setting.FierySetting.UserName = BaseMachineSetting.DfeConnectionSettings.UserName;
                _setting.FierySetting.Password = BaseMachineSetting.DfeConnectionSettings.Password;
            }

            // A machine may have no printer connection; the printer fields then stay null, so
            // validation fails until a printer host is entered, unless the DFE is Kurofune, which
            // accepts all three empty.
            if (BaseMachineSetting.PrinterConnectionSettings != null)
            {
                _setting.PrinterSetting.HostName = BaseMachineSetting.PrinterConnectionSettings.HostName;
                _setting.PrinterSetting.UserName = BaseMachineSetting.PrinterConnectionSettings.UserName;
                _setting.PrinterSetting.Password = BaseMachineSetting.PrinterConnectionSettings.Password;
            }

            ProductionName = BaseMachineSetting.ModelName;
        }

        public override string HelpFileName
        {
            get
            {
                return "menu_connect_edit.html";
            }
        }

        public override EditMode EditMode
        {
            get
            {
                return EditMode.Edit;
            }
        }

        public MachineSetting BaseMachineSetting { get; private set; }

        public MachineSetting EditedMachineSetting { get; private set; }

        /// <summary>Gets registration command.</summary>
        public override DelegateCommand ApplyCommand
        {
            get
            {
                if (_applyCommand == null)
                {
                    _applyCommand = new DelegateCommand(
                        ApplyEditMachineConnection,
                        o => _setting.IsValid);
                }

                return _applyCommand;
            }
        }

        private void ApplyEditMachineConnection(object sender)
        {
            if (!_setting.Validate())
            {
                return;
            }

            var machineSetting = CreateMachineSettingFromProperties();
            // Reusing the stored Guid makes the rebuilt setting identify the same machine rather
            // than a new one.
            machineSetting.Guid = BaseMachineSetting.Guid;

            if (!CheckDuplication(machineSetting))
            {
                DialogService.ShowWarningDialog(SiteCode.MachineConnectionSetting, "MSG_165_ConflictsWithRegisteredDevices");
                return;
            }

            MachineInfoResult res = GetMachineInfoAsync(machineSetting);

            if (res.StatusCode != Constants.ErrorCodeDef.ERR_CODE_OK)
            {
                ShowErrorDialogGetDeviceInformation(res.StatusCode);
                return;
            }

            // A different type or model is a hard stop with a warning; no confirmation is offered.
            if (!BaseMachineSetting.IsSameTypeAndModel(machineSetting.Machine, machineSetting.MachineModel))
            {
                DialogService.ShowWarningDialog(SiteCode.MachineConnectionSetting, "MSG_0017_MediaManagementModelNotMatchMsg");
                return;
            }

            // A changed serial number only needs a Yes; No ends the command without publishing a
            // result.
            if (!BaseMachineSetting.SerialNumber.Equals(machineSetting.SerialNumber)
                && !DialogService.ShowYesNoDialog("MSG_0018_MediaManagementDestinationNotMatchMsg"))
            {
                return;
            }

            // Published only after every check passes, so callers read EditedMachineSetting after
            // a true dialog result.
            EditedMachineSetting = machineSetting.Clone();

            if (Window != null)
            {
                Window.DialogResult = true;
            }
        }
    }
}
