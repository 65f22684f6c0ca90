/*
 * View model for a dialog where the user picks one machine setting from a list and chooses whether
 * the result is synchronized. The constructor copies the given machines into an observable list,
 * and setting that list preselects its first entry. The apply command sets the owner window's
 * DialogResult to true, which ends a window shown with ShowDialog. The choices are exposed through
 * SelectedMachine and IsSynchronized. OwnerWindow must be assigned before the command runs.
 */
using Com.Ralvirix.Obdavia.Model.Setting;
using log4net;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;


namespace Com.Ralvirix.Obdavia.ViewModel.MainViewModel
{
    public class SelectMachineModelWindowViewModel : ViewModelBase
    {
        private static readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType); 

        private DelegateCommand applySelectedMachineModelCommand;
        private ObservableCollection<MachineSetting> machineModelList;

        public SelectMachineModelWindowViewModel(IEnumerable<MachineSetting> machineList)
        {
            log.Info("SelectMachineModelWindowViewModel In");
            // Assigning through the property rather than the field makes the setter preselect the
            // first machine; an empty list leaves SelectedMachine null, and a null machineList
            // makes the ObservableCollection constructor throw ArgumentNullException.
            MachineModelList = new ObservableCollection<MachineSetting>(machineList);

            log.Info("SelectMachineModelWindowViewModel Out");
        }

        #region Properties

        public Window OwnerWindow { get; set; }

        /// <summary>
        /// Get synchronizedTypeList
        /// </summary>
        private readonly ObservableCollection<SynchronizedType> _synchronizedTypeList = new ObservableCollection<SynchronizedType>()
        {
            SynchronizedType.Synchronized,
            SynchronizedType.NotSynchronized
        };

        public ObservableCollection<SynchronizedType> SynchronizedTypeList
        {
            get { return _synchronizedTypeList; }
        }

        /// <summary>
        /// Get, Set _synchronizedType
        /// </summary>
        private SynchronizedType _selectedSynchronizedType = SynchronizedType.Synchronized;

        public SynchronizedType SelectedSynchronizedType
        {
            get { return _selectedSynchronizedType; }
            set
            {
                SetPropertyAndNotify(ref _selectedSynchronizedType, value, "SelectedSynchronizedType");
            }
        }

        /// <summary>
        /// Is the scanner settings synchronized with machine.
        /// </summary>
        public bool IsSynchronized
        {
            // Read from the currently selected option on each access rather than stored
            // separately.
            get { return SelectedSynchronizedType.IsSynchronized; }
        }

        /// <summary>
        /// Get the MachineList
        /// </summary>
        public ObservableCollection<MachineSetting> MachineModelList
        {
            get { return machineModelList; }
            set
            {
                SetPropertyAndNotify(ref machineModelList, value, "MachineModelList");
                // A new non-empty list always resets the selection to its first item, even if the
                // old selection is also in it; a null or empty list keeps the previous
                // SelectedMachine.
                if (machineModelList != null && machineModelList.Count>0)
                {
                   SelectedMachine = machineModelList.First();
                }
            }
        }


        private MachineSetting _selectedMachine;
        /// <summary>
        /// Gets or sets select machine
        /// </summary>
        public MachineSetting SelectedMachine
        {
            get { return _selectedMachine; }
            set { SetPropertyAndNotify(ref _selectedMachine, value, "SelectedMachine"); }
        }

        /// <summary>
        /// Apply the selected machine model
        /// </summary>
        public DelegateCommand ApplySelectedMachineModelCommand
        {
            get
            {
                // The command is created on first access and the same instance is returned
                // afterwards.
                return applySelectedMachineModelCommand ?? (applySelectedMachineModelCommand = new DelegateCommand(OnApplySelectedMachineModelCommand));
            }
        }

        #endregion

        #region Command Execute Method

        /// <summary>
        /// Do the apply
        /// </summary>
        /// <param name="obj"></param>
        private void OnApplySelectedMachineModelCommand(object obj)
        {
            // Without an owner window, executing the command does nothing.
            if(OwnerWindow != null)
            { 
                OwnerWindow.DialogResult = true;                
            }           
        }

        #endregion
    }
}
