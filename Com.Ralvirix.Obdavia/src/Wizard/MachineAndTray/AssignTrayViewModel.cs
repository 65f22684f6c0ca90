using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows;
using Com.Ralvirix.Obdavia.Model.Enums;
using Com.Ralvirix.Obdavia.Model.Machine;
using Com.Ralvirix.Obdavia.Model.Media;
using Com.Ralvirix.Obdavia.Model.Setting;
using Com.Ralvirix.Obdavia.Service.Repositories.Machines;
using Com.Ralvirix.Obdavia.Utility;
using Com.Ralvirix.Obdavia.ViewModel;
using log4net;

namespace Com.Ralvirix.Obdavia.Wizard.MachineAndTray
{
    /// <summary>
    /// View model of AssignTrayPage. For the wizard (TrayAssignType.PrintTest) the page chooses
    /// the machine and the one tray the media is made for: a new machine is first offered to the
    /// wizard through NotifyCreateNewMediaEvent (which builds the media for it, or refuses), then
    /// announced with NotifyChangeMachineSetting; a new tray goes out through
    /// NotifyTrayNumberChange. For a tray assignment of a stored media (TrayAssign,
    /// MasterTrayAssign) the page shows the trays of the media's machine with check boxes, and
    /// CommitMediaChanges writes the checked trays into a media.
    /// </summary>
    internal class AssignTrayViewModel : ViewModelBase
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private readonly TrayAssignType _trayAssignType;
        private CustomMedia _media;
        private IList<MachineSetting> _machines = new List<MachineSetting>();
        private MachineSetting _selectedMachine;
        private List<KeyValuePair<string, string>> _trays = new List<KeyValuePair<string, string>>();
        private string _selectedTrayName;

        /// <summary>Raised for every change the user makes on the page.</summary>
        public event Action NotifyChanged;

        public event NotifyParameterChangeDelegate ParameterChangedEvent;

        public event AssignTrayAndTestChartViewModel.NotifyCreateNewMediaDelegate NotifyCreateNewMediaEvent;

        public event AssignTrayAndTestChartViewModel.NotifyTrayNumberChangeDelegate NotifyTrayNumberChange;

        public event AssignTrayAndTestChartViewModel.NotifyChangeMachineSettingDelegate NotifyChangeMachineSetting;

        public AssignTrayViewModel(CustomMedia mediaInfo, TrayAssignType trayAssignType)
        {
            _media = mediaInfo;
            _trayAssignType = trayAssignType;
            TraySelection = new TraySelectionViewModel();
            if (trayAssignType != TrayAssignType.PrintTest)
            {
                // The media stays on its machine; only its trays are chosen.
                MachineSetting machine = mediaInfo == null ? null : MachineRepository.GetById(mediaInfo.MachineGuid);
                _machines = machine == null ? new List<MachineSetting>() : new List<MachineSetting> { machine };
                _selectedMachine = machine;
                FillTraySelection();
            }
        }

        private IMachineRepository _machineRepository;
        public IMachineRepository MachineRepository
        {
            get { return _machineRepository ?? (_machineRepository = Service.Repositories.Machines.MachineRepository.GetInstance()); }
            set { _machineRepository = value; }
        }

        /// <summary>True for the wizard's single tray choice, false for the check boxes.</summary>
        public bool IsPrintTest { get { return _trayAssignType == TrayAssignType.PrintTest; } }

        public bool IsTrayAssign { get { return !IsPrintTest; } }

        public IList<MachineSetting> Machines
        {
            get { return _machines; }
            private set { SetPropertyAndNotify(ref _machines, value); }
        }

        /// <summary>
        /// A machine picked on the page is offered to the wizard first; if it refuses (for
        /// example the user keeps the current settings) the previous machine stays selected.
        /// </summary>
        public MachineSetting SelectedMachine
        {
            get { return _selectedMachine; }
            set
            {
                if (value == null || value == _selectedMachine)
                {
                    return;
                }
                if (!SelectMachine(value))
                {
                    // Tell the combo box to show the old machine again.
                    RaisePropertyChanged(nameof(SelectedMachine));
                    return;
                }
                OnChanged();
            }
        }

        /// <summary>Trays of the selected machine: tray name and its screen label.</summary>
        public List<KeyValuePair<string, string>> Trays
        {
            get { return _trays; }
            private set { SetPropertyAndNotify(ref _trays, value); }
        }

        /// <summary>The tray the wizard's media is made for (a tray name such as "1" or "A").</summary>
        public string SelectedTrayName
        {
            get { return _selectedTrayName; }
            set
            {
                if (SetPropertyAndNotify(ref _selectedTrayName, value))
                {
                    log.Info("SelectedTrayName: " + value);
                    NotifyTrayNumberChange?.Invoke(value);
                    OnChanged();
                }
            }
        }

        /// <summary>The check boxes of the tray assignment (up to six trays).</summary>
        public TraySelectionViewModel TraySelection { get; private set; }

        /// <summary>
        /// Fills the machine list and picks the starting machine and tray: the media's own machine
        /// and first assigned tray when it has them, otherwise the first of each. A customized
        /// master media can only go to a machine of its own type; an edited media stays on its own
        /// machine.
        /// </summary>
        public void InitTrayList(WizardType wizardType)
        {
            using (dev.LogMethod(log))
            {
                if (!IsPrintTest)
                {
                    return;
                }
                IList<MachineSetting> all = MachineRepository.GetAll() ?? new List<MachineSetting>();
                Machines = wizardType == WizardType.Edit && _media != null
                    ? all.Where(x => x.Guid == _media.MachineGuid).ToList()
                    : wizardType == WizardType.Customize && _media != null
                    ? all.Where(x => x.Machine == _media.Machine).ToList()
                    : all;
                MachineSetting start = (_media == null ? null : Machines.FirstOrDefault(x => x.Guid == _media.MachineGuid)) ?? Machines.FirstOrDefault();
                if (start != null)
                {
                    SelectMachine(start);
                }
            }
        }

        private bool SelectMachine(MachineSetting machine)
        {
            MachineSetting previous = _selectedMachine;
            // Selected before the wizard is asked, so a media it builds for the machine (which
            // comes back through ResetMedia) already sees the new machine's trays.
            _selectedMachine = machine;
            // The wizard answers false both when the user refuses and, once, when it keeps the
            // media it is editing; the first choice is kept in either case.
            bool accepted = NotifyCreateNewMediaEvent == null || NotifyCreateNewMediaEvent(machine);
            if (!accepted && previous != null)
            {
                _selectedMachine = previous;
                return false;
            }
            RaisePropertyChanged(nameof(SelectedMachine));
            FillTrays();
            NotifyChangeMachineSetting?.Invoke();
            return true;
        }

        private void FillTrays()
        {
            Trays = _selectedMachine == null ? new List<KeyValuePair<string, string>>()
                : _selectedMachine.AssignableInputTrayNameList.Select(x => new KeyValuePair<string, string>(x, InputTrayNames.GetDisplayName(x))).ToList();
            string assigned = _media != null && _media.IsAssignedToTray ? _media.GetTrayList().First() : null;
            string tray = Trays.Any(x => x.Key == assigned) ? assigned
                : Trays.Any(x => x.Key == _selectedTrayName) ? _selectedTrayName
                : Trays.Select(x => x.Key).FirstOrDefault();
            if (SetPropertyAndNotify(ref _selectedTrayName, tray, nameof(SelectedTrayName)))
            {
                NotifyTrayNumberChange?.Invoke(tray);
            }
        }

        private void FillTraySelection()
        {
            List<string> trays = _selectedMachine == null ? new List<string>() : _selectedMachine.AssignableInputTrayNameList.Take(6).ToList();
            List<string> assigned = _media == null ? new List<string>() : _media.GetTrayList().ToList();
            for (int i = 0; i < trays.Count; i++)
            {
                string slot = (i + 1).ToString();
                typeof(TraySelectionViewModel).GetProperty("DisplayName" + slot).SetValue(TraySelection, InputTrayNames.GetDisplayName(trays[i]));
                typeof(TraySelectionViewModel).GetProperty("Display" + slot).SetValue(TraySelection, Visibility.Visible);
                typeof(TraySelectionViewModel).GetProperty("IsEnabled" + slot).SetValue(TraySelection, true);
                typeof(TraySelectionViewModel).GetProperty("IsSelected" + slot).SetValue(TraySelection, assigned.Contains(trays[i]));
            }
            TraySelection.PropertyChanged += (sender, e) => OnChanged();
        }

        /// <summary>
        /// The wizard built a new media (another machine) or reopened one.
        /// </summary>
        public void ResetMedia(CustomMedia customMedia)
        {
            _media = customMedia;
            if (IsPrintTest)
            {
                FillTrays();
            }
        }

        /// <summary>
        /// After the media was applied or saved: a tray assignment writes the checked trays into
        /// it; the wizard page just keeps the stored media.
        /// </summary>
        public void CommitMediaChanges(CustomMedia media)
        {
            if (IsTrayAssign && media != null)
            {
                media.SetTrayList(TraySelection.GetSelectedTrayNames());
            }
            _media = media;
        }

        private void OnChanged()
        {
            NotifyChanged?.Invoke();
            ParameterChangedEvent?.Invoke();
        }
    }
}
