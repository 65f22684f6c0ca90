using Com.Ralvirix.Obdavia.MachineImage;
using Com.Ralvirix.Obdavia.Model.Setting;

namespace Com.Ralvirix.Obdavia.ViewModel.MainViewModel
{
    /// <summary>
    /// View model of the machine image shown above the tray list: the image of a machine and the
    /// tray the user clicks on it.
    /// </summary>
    public class MachineImageViewModel : ViewModelBase
    {
        /// <summary>Raised with the tray number when a tray is clicked on the image.</summary>
        public event MachineImageCreator.SelectedTrayChangedDelegate SelectedTrayChangedEvent;

        public MachineImageViewModel(MachineSetting machineSetting)
        {
            MachineImage = new MachineImageCreator(machineSetting).CreateMachineImage();
            MachineImage.SelectedTrayChanged += trayNumber => SelectedTrayChangedEvent?.Invoke(trayNumber);
        }

        /// <summary>The drawn image of the machine with its trays.</summary>
        public MachineImageCanvas MachineImage { get; private set; }
    }
}
