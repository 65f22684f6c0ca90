/*
 * Shows the stored machine settings as numbered rows and lets the user create, edit and delete
 * them. Create and edit open a modal MachineConnectionSettingView owned by the management window.
 * When that dialog returns true, the view model writes to the repository, rebuilds the whole row
 * list from GetAll, raises the matching event and shows a result dialog. Delete asks for
 * confirmation, removes the machine's custom media files and then its repository entry. The
 * repository and dialog service are created lazily on first use. The dialog service field is
 * static, so a service assigned on one instance is seen by all of them.
 */
using log4net;
using Com.Ralvirix.Obdavia.Common;
using Com.Ralvirix.Obdavia.Logic;
using Com.Ralvirix.Obdavia.Model.Machine;
using Com.Ralvirix.Obdavia.Model.Media;
using Com.Ralvirix.Obdavia.Model.Setting;
using Com.Ralvirix.Obdavia.Service;
using Com.Ralvirix.Obdavia.Service.Local;
using Com.Ralvirix.Obdavia.Service.Repositories.Machines;
using Com.Ralvirix.Obdavia.Utility;
using Com.Ralvirix.Obdavia.ViewModel;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Reflection;

namespace Com.Ralvirix.Obdavia.Machine
{
    class MachineConManagementViewModel : ViewModelBase
    {
        #region Fields
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        private readonly Window _ownerWindow;
        /// <summary>
        /// Static, unlike the repository field, so every instance of this view model shares one
        /// dialog service.
        /// </summary>
        private static IDialogService _dialogService;
        private IMachineRepository _machineRepository;
        private DelegateCommand _createNewMachineConCommand;
        private DelegateCommand _editMachineConCommand;
        private DelegateCommand _deleteMachineConCommand;
        private ObservableCollection<MachineConnnectionViewModel> _machineSettingListResource;
        private MachineConnnectionViewModel _selectedMachineConnection;
        private bool _createNewMachineBtnIsEnable;
        private bool _deleteEditBtnIsEnabled;

        /// <summary>
        /// Only used to build the creation dialog's view model; editing does not receive it.
        /// </summary>
        private IMediaContainer _mediaContainer;
        #endregion

        /// <summary>
        /// Creates a DialogService on first read. The setter can swap it for another
        /// implementation, which then applies to every instance because the field is static.
        /// </summary>
        public IDialogService DialogService
        {
            get
            {
                if (_dialogService == null)
                    _dialogService = new DialogService();
                return _dialogService;
            }
            set
            {
                _dialogService = value;
            }
        }

        /// <summary>
        /// Falls back to the repository singleton on first read. The constructor already reads this
        /// property to load the list, so a repository assigned afterwards only affects later
        /// commands and reloads.
        /// </summary>
        public IMachineRepository MachineRepository
        {
            get
            {
                if (_machineRepository == null)
                    _machineRepository = Com.Ralvirix.Obdavia.Service.Repositories.Machines.MachineRepository.GetInstance();
                return _machineRepository;
            }
            set
            {
                _machineRepository = value;
            }
        }

        /// <summary>
        /// The form becomes the owner of the child dialogs. The list is loaded at once through
        /// SettingParameters, so the repository is queried during construction.
        /// </summary>
        public MachineConManagementViewModel(Window form, IMediaContainer mediaContainer)
        {
            _ownerWindow = form;
            _mediaContainer = mediaContainer;
            SettingParameters();
        }

        #region Event
        /// <summary>
        /// Raised after a successful create with the custom media gathered by the dialog. None of
        /// the bool values returned by handlers is read here.
        /// </summary>
        public event NotifyRegistMachineSuccessfulDlegate OnRegistMachineSuccessful;
        public delegate bool NotifyRegistMachineSuccessfulDlegate(List<CustomMedia> listCustomMedias, MachineSetting machinesetting);

        /// <summary>
        /// Raised after the media files and the repository entry are deleted, but before the list
        /// is rebuilt.
        /// </summary>
        public event NotifyDeleteMachineSuccessfulDlegate OnDeletedMachineSuccessful;
        public delegate bool NotifyDeleteMachineSuccessfulDlegate(MachineSetting machinesetting);

        /// <summary>
        /// Receives the repository's entry looked up before Update ran and the edited setting from
        /// the dialog.
        /// </summary>
        public event NotifyChangeMachineSuccessfulDlegate OnChangedMachineSuccessful;
        public delegate bool NotifyChangeMachineSuccessfulDlegate(MachineSetting oldMachine, MachineSetting editedMachine);


        #endregion

        #region Properties

        public bool CreateNewMachineBtnIsEnable
        {
            get { return _createNewMachineBtnIsEnable; }
            set { SetPropertyAndNotify(ref _createNewMachineBtnIsEnable, value, "CreateNewMachineBtnIsEnable"); }
        }
        public bool DeleteEditBtnIsEnabled
        {
            get { return _deleteEditBtnIsEnabled; }
            set { SetPropertyAndNotify(ref _deleteEditBtnIsEnabled, value, "DeleteEditBtnIsEnabled"); }
        }
        public ObservableCollection<MachineConnnectionViewModel> MachineSettingItemsListResource
        {
            get { return _machineSettingListResource; }
            set { SetPropertyAndNotify(ref _machineSettingListResource, value, "MachineSettingItemsListResource"); }
        }
        /// <summary>
        /// Selected machine connection row
        /// </summary>
        public MachineConnnectionViewModel SelectedMachineConnection
        {
            get
            {
                return _selectedMachineConnection;
            }
            set
            {
                // The edit and delete buttons follow the selection, so clearing the selection to
                // null disables both.
                DeleteEditBtnIsEnabled = (value != null) ? true : false;
                SetPropertyAndNotify(ref _selectedMachineConnection, value, "SelectedMachineConnection");
            }
        }
        /// <summary>
        /// Number of registered machines
        /// </summary>
        private string numberOfUsers;
        public string NumberOfUsers
        {
            get
            {
                return numberOfUsers;
            }
            set
            {
                // The stored text is the count plus "/" plus the maximum. For example, "3" becomes
                // "3/10" if MaxNumberOfMachines is 10. Callers pass only the bare count, because
                // passing the getter's value back would append the suffix again.
                SetPropertyAndNotify(ref numberOfUsers, value + "/" + ParameterDefine.MaxNumberOfMachines, "NumberOfUsers");
            }
        }
        /// <summary>
        /// Command to create a machine connection
        /// </summary>
        public DelegateCommand CreateNewMachineConCommand
        {
            // Created once on first access and then reused. Each command runs its handler
            // directly.
            get
            {
                if (_createNewMachineConCommand == null)
                    _createNewMachineConCommand = new DelegateCommand(CreateNewMachineConnection);
                return _createNewMachineConCommand;
            }
        }
        /// <summary>
        /// Command to edit a machine connection
        /// </summary>
        public DelegateCommand EditMachineConCommand
        {
            get
            {
                if (_editMachineConCommand == null)
                    _editMachineConCommand = new DelegateCommand(EditMachineConnection);
                return _editMachineConCommand;
            }
        }
        /// <summary>
        /// Command to delete a machine connection
        /// </summary>
        public DelegateCommand DeleteMachineConCommand
        {
            get
            {
                if (_deleteMachineConCommand == null)
                    _deleteMachineConCommand = new DelegateCommand(DeleteMachineConnection);
                return _deleteMachineConCommand;
            }
        }

        #endregion
        /// <summary>
        /// Disables edit and delete and reloads the rows. The selection itself is not cleared here.
        /// </summary>
        public void SettingParameters()
        {
            DeleteEditBtnIsEnabled = false;
            GridViewResourceSetting(MachineRepository.GetAll());
        }

        /// <summary>
        /// Replaces the whole collection instead of clearing it, so the grid sees a property
        /// change. Ids are 1-based and follow the order that the repository returns. For example,
        /// three settings give the rows 1, 2 and 3.
        /// </summary>
        private void GridViewResourceSetting(IList<MachineSetting> settingList)
        {
            MachineSettingItemsListResource = new ObservableCollection<MachineConnnectionViewModel>();
            int cout = 1;
            foreach (MachineSetting settingdata in settingList)
            {
                MachineConnnectionViewModel numberResourceRow = new MachineConnnectionViewModel(settingdata);
                numberResourceRow.Id = cout++;
                MachineSettingItemsListResource.Add(numberResourceRow);
            }
            this.NumberOfUsers = settingList.Count.ToString();
            // Creation stays enabled only below the limit; a count equal to the limit disables it.
            this.CreateNewMachineBtnIsEnable = (settingList.Count < ParameterDefine.MaxNumberOfMachines) ? true : false;
        }

        /// <summary>
        /// A dialog result of null or false means the user cancelled, and nothing is saved. If
        /// Create throws, the error is logged and shown, and the method returns before the list
        /// reload, the event and the success message.
        /// </summary>
        private void CreateNewMachineConnection(object sender)
        {
            CreateNewMachineConnectionViewModel view = new CreateNewMachineConnectionViewModel(_mediaContainer);
            var machineCon = new MachineConnectionSettingView(view) { Owner = _ownerWindow };
            machineCon.ShowDialog();
            if (machineCon.DialogResult.HasValue && machineCon.DialogResult.Value)
            {
                try
                {
                    this.MachineRepository.Create(view.MachineSetting);
                }
                catch(Exception e)
                {
                    log.Error("Failed to register machine setting", e);
                    DialogService.ShowErrorDialog(SiteCode.MachineConnectionSetting,
                        "MSG_0015_MachineConnectionMediaSaveErrorMsg");
                    return;
                }
                log.Info("Added machine setting infor:");
                log.Info("Machine Type: " + view.MachineSetting.Machine.ToString());
                log.Info("Machine Model: " + view.MachineSetting.MachineModel);
                log.Info("Machine ModelName: " + view.MachineSetting.ModelName);
                log.Info("Machine Name: " + view.MachineSetting.MachineName);

                // The list is reloaded before the event is raised, so subscribers run against the
                // refreshed rows.
                GridViewResourceSetting(this.MachineRepository.GetAll());
                OnRegistMachineSuccessful?.Invoke(view.ListCustomMedia, view.MachineSetting);
                DialogService.ShowInformationDialog("OBDAVIA_MSG_0016_RegisterMachineSuccess");
            }
        }
        /// <summary>
        /// Does nothing without a selection. The stored entry is found by the selected row's Guid
        /// after the dialog closes. If either the stored entry or the dialog's edited setting is
        /// null, an error is shown and nothing is updated.
        /// </summary>
        private void EditMachineConnection(object sender)
        {
            if (SelectedMachineConnection == null)
                return;
            var editModel = new EditMachineConnectionViewModel(this.SelectedMachineConnection.MachineSettingModel);
            var machineCon = new MachineConnectionSettingView(editModel) { Owner = _ownerWindow };
            machineCon.ShowDialog();
            if (machineCon.DialogResult.HasValue && machineCon.DialogResult.Value)
            {
                var oldMachine = MachineRepository.GetById(SelectedMachineConnection.MachineSettingModel.Guid);
                var editedMachine = editModel.EditedMachineSetting;
                if (oldMachine == null || editedMachine == null)
                {
                    log.Warn("machine setting not found in repository");
                    DialogService.ShowErrorDialog(SiteCode.MachineConnectionSetting,
                        "MSG_0019_MachineConnectionEditFailed");
                    return;
                }

                try
                {
                    // The success log lines sit inside the try, so an exception during logging is
                    // reported as an edit failure too.
                    this.MachineRepository.Update(editedMachine);

                    log.Info("Edited machine setting  infor:");
                    log.Info("Machine Type: " + editedMachine.Machine.ToString());
                    log.Info("Machine ModelName: " + editedMachine.ModelName);
                    log.Info("Machine Name: " + editedMachine.MachineName);
                }
                catch (Exception e)
                {
                    log.Error("failed to save machineSettings to MachineRepository", e);
                    DialogService.ShowErrorDialog(SiteCode.MachineConnectionSetting, "MSG_0019_MachineConnectionEditFailed");
                    return;
                }
                // Unlike creation, this shows the success message first, then raises the event,
                // then rebuilds the list.
                DialogService.ShowInformationDialog("MSG_0020_MachineConnectionEditSuccessful");
                OnChangedMachineSuccessful?.Invoke(oldMachine, editedMachine);
                GridViewResourceSetting(this.MachineRepository.GetAll());
            }
        }
        /// <summary>
        /// The dev.LogMethod scope wraps the whole method, including the early returns. Media files
        /// are deleted before the repository entry. If the media deletion throws, the entry stays.
        /// Any exception from the delete, the event handlers or the reload shows the same
        /// delete-error dialog, even after the entry is already gone.
        /// </summary>
        private void DeleteMachineConnection(object sender)
        {
            using (dev.LogMethod(log, "DeleteMachineConnection"))
            {
                if (SelectedMachineConnection == null)
                    return;

                if (!DialogService.ShowYesNoDialog("MSG_0021_MachineConnectionSelectMachineContoDeleteQuestion"))
                    return;

                try
                {
                    DeleteSynchronismMedias(SelectedMachineConnection.MachineSettingModel);
                    this.MachineRepository.Delete(SelectedMachineConnection.MachineSettingModel);
                    // Passes the selected row's setting before the reload replaces the rows, so
                    // the selection still refers to the deleted machine here.
                    OnDeletedMachineSuccessful?.Invoke(SelectedMachineConnection.MachineSettingModel);
                    GridViewResourceSetting(this.MachineRepository.GetAll());
                    this.DialogService.ShowInformationDialog("MSG_0022_MachineConnectionSelectMachineContoDeleteSuccessful");
                }
                catch (Exception e)
                {
                    log.Error(e);
                    DialogService.ShowErrorDialog(SiteCode.MachineConnectionSetting, "MSG_0023_MachineConnectionSelectMachineContoDeleteError");
                }
            }
        }
        /// <summary>
        /// Removes all custom media stored locally for the machine through the LocalFileService
        /// singleton, then logs which machine it was. Exceptions are not caught here and reach the
        /// caller's catch.
        /// </summary>
        private void DeleteSynchronismMedias(MachineSetting machine)
        {
            using (dev.LogMethod(log, "DeleteSynchronismMedias"))
            {
                var export = LocalFileService.GetInstance();
                export.DeleteCustomMediaAll(machine);
                log.Info("Deleted machine setting  infor:");
                log.Info("Machine Type: " + machine.Machine.ToString());
                log.Info("Machine ModelName: " + machine.ModelName);
                log.Info("Machine Name: " + machine.MachineName);
            }
        }
    }
}
