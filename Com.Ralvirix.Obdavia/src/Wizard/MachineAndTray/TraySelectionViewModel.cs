/*
 * Backs a tray selection view with six fixed slots, each with a display name, a selected flag, an
 * enabled flag and a visibility. GetSelectedTrayNames goes through the slots from 1 to 6 and turns
 * the display name of each selected slot into a tray name through InputTrayNames. Names, selected
 * flags and enabled flags raise change notifications through SetPropertyAndNotify. The Display
 * properties and Status only store their value.
 */
using Com.Ralvirix.Obdavia.Model.Enums;
using Com.Ralvirix.Obdavia.ViewModel;
using log4net;
using System.Collections.Generic;
using System.Reflection;
using System.Windows;

namespace Com.Ralvirix.Obdavia.Wizard.MachineAndTray
{
    public class TraySelectionViewModel : ViewModelBase
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Labels shown for each slot; GetSelectedTrayNames passes these to
        /// InputTrayNames.GetNameFromDisplayName to get tray names back.
        /// </summary>
        private string displayName6;
        private string displayName5;
        private string displayName4;
        private string displayName3;
        private string displayName2;
        private string displayName1;
        /// <summary>
        /// Selection for each slot, false until set; only these flags decide which slots
        /// GetSelectedTrayNames returns.
        /// </summary>
        private bool isSelected6;
        private bool isSelected5;
        private bool isSelected4;
        private bool isSelected3;
        private bool isSelected2;
        private bool isSelected1;
        /// <summary>
        /// Every slot starts as Collapsed, so it stays hidden until its Display property is
        /// assigned.
        /// </summary>
        private Visibility display6 = Visibility.Collapsed;
        private Visibility display5 = Visibility.Collapsed;
        private Visibility display4 = Visibility.Collapsed;
        private Visibility display3 = Visibility.Collapsed;
        private Visibility display2 = Visibility.Collapsed;
        private Visibility display1 = Visibility.Collapsed;
        /// <summary>
        /// Plain field behind Status; changing it raises no notification.
        /// </summary>
        private WizardStatus status;
        /// <summary>
        /// All six enabled flags start as false until their IsEnabled property is set.
        /// </summary>
        private bool isEnabled1;
        private bool isEnabled2;
        private bool isEnabled3;
        private bool isEnabled4;
        private bool isEnabled5;
        private bool isEnabled6;

        /// <summary>
        /// TraySelectionViewModel
        /// </summary>
        public TraySelectionViewModel()
        {
        }

        /// <summary>
        /// Returns tray names in slot order, one for each selected slot, whatever that slot's
        /// visibility or enabled flag. Example: with slots 2 and 5 selected, the list holds the
        /// name for DisplayName2 and then the one for DisplayName5; with nothing selected it is an
        /// empty list, not null.
        /// </summary>
        public IEnumerable<string> GetSelectedTrayNames()
        {
            List<string> list = new List<string>();
            if (IsSelected1)
            {
                // A selected slot is converted even if its DisplayName was never set; what comes
                // back for that depends on InputTrayNames.
                list.Add(InputTrayNames.GetNameFromDisplayName(DisplayName1));
            }
            if (IsSelected2)
            {
                list.Add(InputTrayNames.GetNameFromDisplayName(DisplayName2));
            }
            if (IsSelected3)
            {
                list.Add(InputTrayNames.GetNameFromDisplayName(DisplayName3));
            }
            if (IsSelected4)
            {
                list.Add(InputTrayNames.GetNameFromDisplayName(DisplayName4));
            }
            if (IsSelected5)
            {
                list.Add(InputTrayNames.GetNameFromDisplayName(DisplayName5));
            }
            if (IsSelected6)
            {
                list.Add(InputTrayNames.GetNameFromDisplayName(DisplayName6));
            }
            // The list is fully built before it is returned, so callers get a finished snapshot
            // and not a lazy sequence.
            return list;
        }

        public WizardStatus Status
        {
            get
            {
                return this.status;
            }
            set
            {
                // Assigned directly without SetPropertyAndNotify, so bound views are not told
                // about a new status.
                this.status = value;
            }
        }  

        /// <summary>
        /// Slot 1 selection, which GetSelectedTrayNames checks first.
        /// </summary>
        public bool IsSelected1
        {
            get
            {
                return this.isSelected1;
            }  
            set
            {
                SetPropertyAndNotify<bool>(ref isSelected1, value, nameof(IsSelected1));
            }  
        }

        /// <summary>
        /// Slot 1 label, mapped back to a tray name when IsSelected1 is true.
        /// </summary>
        public string DisplayName1
        {
            get
            {
                return this.displayName1;
            }  
            set
            {
                SetPropertyAndNotify<string>(ref displayName1, value, nameof(DisplayName1));
            }  
        }

        public Visibility Display1
        {
            get
            {
                return this.display1;
            }
            set
            {
                // No change notification: set the visibility before the view reads it, because
                // this class does not announce later changes.
                this.display1 = value;
            }
        }

        public bool IsSelected2
        {
            get
            {
                return this.isSelected2;
            }
            set
            {
                // Slot 2 selection, checked second, so its name follows slot 1's in the result.
                SetPropertyAndNotify<bool>(ref isSelected2, value, nameof(IsSelected2));
            }
        }

        public string DisplayName2
        {
            get
            {
                return this.displayName2;
            }
            set
            {
                SetPropertyAndNotify<string>(ref displayName2, value, nameof(DisplayName2));
            }
        }

        public Visibility Display2
        {
            get
            {
                return this.display2;
            }
            set
            {
                // Same silent setter as Display1; later changes stay unseen by bindings.
                this.display2 = value;
            }
        }

        public bool IsSelected3
        {
            get
            {
                return this.isSelected3;
            }
            set
            {
                // Slot 3 selection, checked third in GetSelectedTrayNames.
                SetPropertyAndNotify<bool>(ref isSelected3, value, nameof(IsSelected3));
            }
        }

        public string DisplayName3
        {
            get
            {
                return this.displayName3;
            }
            set
            {
                SetPropertyAndNotify<string>(ref displayName3, value, nameof(DisplayName3));
            }
        }

        public Visibility Display3
        {
            get
            {
                return this.display3;
            }
            set
            {
                // Same silent setter as Display1.
                this.display3 = value;
            }
        }

        public bool IsSelected4
        {
            get
            {
                return this.isSelected4;
            }
            set
            {
                SetPropertyAndNotify<bool>(ref isSelected4, value, nameof(IsSelected4));
            }
        }

        public string DisplayName4
        {
            get
            {
                return this.displayName4;
            }
            set
            {
                SetPropertyAndNotify<string>(ref displayName4, value, nameof(DisplayName4));
            }
        }

        public Visibility Display4
        {
            get
            {
                return this.display4;
            }
            set
            {
                // Same silent setter as Display1.
                this.display4 = value;
            }
        }

        public bool IsSelected5
        {
            get
            {
                return this.isSelected5;
            }
            set
            {
                SetPropertyAndNotify<bool>(ref isSelected5, value, nameof(IsSelected5));
            }
        }

        public string DisplayName5
        {
            get
            {
                return this.displayName5;
            }
            set
            {
                SetPropertyAndNotify<string>(ref displayName5, value, nameof(DisplayName5));
            }
        }

        public Visibility Display5
        {
            get
            {
                return this.display5;
            }
            set
            {
                // Same silent setter as Display1.
                this.display5 = value;
            }
        }
        
        public bool IsSelected6
        {
            get
            {
                return this.isSelected6;
            }
            set
            {
                // Slot 6 is checked last, so when it is selected its name ends the returned list.
                SetPropertyAndNotify<bool>(ref isSelected6, value, nameof(IsSelected6));
            }
        }

        public string DisplayName6
        {
            get
            {
                return this.displayName6;
            }
            set
            {
                SetPropertyAndNotify<string>(ref displayName6, value, nameof(DisplayName6));
            }
        }

        public Visibility Display6
        {
            get
            {
                return this.display6;
            }
            set
            {
                // Same silent setter as Display1; slot 6 stays Collapsed until this is assigned.
                this.display6 = value;
            }
        }

        /// <summary>
        /// Enabled state of slot 1; GetSelectedTrayNames ignores it, so disabling a selected slot
        /// does not remove it from the result.
        /// </summary>
        public bool IsEnabled1
        {
            get
            {
                return isEnabled1;
            }

            set
            {
                SetPropertyAndNotify<bool>(ref isEnabled1, value, nameof(IsEnabled1));
            }
        }

        public bool IsEnabled2
        {
            get
            {
                return isEnabled2;
            }
            set
            {
                SetPropertyAndNotify<bool>(ref isEnabled2, value, nameof(IsEnabled2));
            }
        }

        public bool IsEnabled3
        {
            get
            {
                return isEnabled3;
            }

            set
            {
                SetPropertyAndNotify<bool>(ref isEnabled3, value, nameof(IsEnabled3));
            }
        }

        public bool IsEnabled4
        {
            get
            {
                return isEnabled4;
            }
            set
            {
                SetPropertyAndNotify<bool>(ref isEnabled4, value, nameof(IsEnabled4));
            }
        }


        public bool IsEnabled5
        {
            get
            {
                return isEnabled5;
            }

            set
            {
                SetPropertyAndNotify<bool>(ref isEnabled5, value, nameof(IsEnabled5));
            }
        }

        /// <summary>
        /// The slots end at six, and GetSelectedTrayNames checks exactly these six, so an added
        /// slot needs its own branch there as well.
        /// </summary>
        public bool IsEnabled6
        {
            get
            {
                return isEnabled6;
            }

            set
            {
                SetPropertyAndNotify<bool>(ref isEnabled6, value, nameof(IsEnabled6));
            }
        }
    }
}
