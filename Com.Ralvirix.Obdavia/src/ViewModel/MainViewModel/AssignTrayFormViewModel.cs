using System.Collections.Generic;
using System.Linq;
using Com.Ralvirix.Obdavia.Logic;
using Com.Ralvirix.Obdavia.Model.Enums;
using Com.Ralvirix.Obdavia.Model.Media;
using Com.Ralvirix.Obdavia.Model.ModelInfo;
using Com.Ralvirix.Obdavia.Model.Setting;
using Com.Ralvirix.Obdavia.Service;
using Com.Ralvirix.Obdavia.Model.Machine;
using Com.Ralvirix.Obdavia.View.MainView;
using Com.Ralvirix.Obdavia.Wizard.MachineAndTray;

namespace Com.Ralvirix.Obdavia.ViewModel.MainViewModel
{
    /// <summary>
    /// View model of the tray assignment window, which hosts the tray page of the wizard
    /// (AssignTrayPage). For a custom media the trays of its machine are chosen and OK updates
    /// the media on the machine and locally. For a master media a machine is chosen first; the
    /// master is copied into a new custom media of that machine, and OK registers it with the
    /// chosen trays.
    /// </summary>
    public class AssignTrayFormViewModel : ViewModelBase
    {
        private readonly AssignTrayFormView _window;
        private readonly Media _media;
        private readonly TrayAssignType _trayAssignType;
        private CustomMedia _customMedia;
        private MachineSetting _selectedMachine;
        private DelegateCommand _okCommand;
        private DelegateCommand _cancelCommand;
        private IMachineRepository _machineRepository;

        public AssignTrayFormViewModel(AssignTrayFormView window, Media media, TrayAssignType trayAssignType)
        {
            _window = window;
            _media = media;
            _trayAssignType = trayAssignType;
            if (IsMachineSelectable)
            {
                Machines = new ModelInfoFactory().Create(media.Machine, media.MachineModel, string.Empty).GetSupportedMachines(MachineRepository).ToList();
                SelectedMachine = Machines.FirstOrDefault();
            }
            else
            {
                _customMedia = (CustomMedia)media.Clone();
                _selectedMachine = MachineRepository.GetById(_customMedia.MachineGuid);
                Machines = new List<MachineSetting> { _selectedMachine };
                showTrayPage();
            }
        }

        public IMachineRepository MachineRepository
        {
            get { return _machineRepository ?? (_machineRepository = Service.Repositories.Machines.MachineRepository.GetInstance()); }
            set { _machineRepository = value; }
        }

        /// <summary>Result of the registration; a failure until OK succeeded.</summary>
        public RegistrationResult RegistrationResult { get; private set; } = RegistrationResult.Failure();

        /// <summary>Only a master media can go to a machine of choice.</summary>
        public bool IsMachineSelectable
        {
            get { return _trayAssignType == TrayAssignType.MasterTrayAssign; }
        }

        /// <summary>The machines the media can be assigned on.</summary>
        public IList<MachineSetting> Machines { get; private set; }

        /// <summary>
        /// For a master media: the machine of the new custom media, whose trays are then shown.
        /// </summary>
        public MachineSetting SelectedMachine
        {
            get { return _selectedMachine; }
            set
            {
                if (!IsMachineSelectable || value == null || !SetPropertyAndNotify(ref _selectedMachine, value))
                {
                    return;
                }
                _customMedia = MediaFactory.CreateFromMasterMedia(value, _media);
                _customMedia.SynchState = ModelContainer.MediaContainer == null
                    || ModelContainer.MediaContainer.GetSyncMediaCount(value.Guid) < value.CatalogMaxEntries;
                showTrayPage();
            }
        }

        public DelegateCommand OkCommand
        {
            get { return _okCommand ?? (_okCommand = new DelegateCommand(apply, o => _customMedia != null)); }
        }

        public DelegateCommand CancelCommand
        {
            get { return _cancelCommand ?? (_cancelCommand = new DelegateCommand(o => _window.DialogResult = false)); }
        }

        private void showTrayPage()
        {
            _window.viewPage.Content = new AssignTrayPage(_customMedia, _trayAssignType);
        }

        private void apply(object parameter)
        {
            // The checked trays are written into the media before it is sent.
            (((AssignTrayPage)_window.viewPage.Content).DataContext as AssignTrayViewModel).CommitMediaChanges(_customMedia);
            RegistrationResult = IsMachineSelectable
                ? new RegisterNewCustomMediaLogic(_window, SiteCode.AssignTrays).Register(_customMedia, false)
                : new UpdateCustomMediaLogic(SiteCode.AssignTrays, _window).UpdateCustomMedia(_customMedia, false);
            if (RegistrationResult.Status)
            {
                _window.DialogResult = true;
            }
        }
    }
}
