using Com.Ralvirix.Obdavia.Common;
using Com.Ralvirix.Obdavia.Model.Media;
using Com.Ralvirix.Obdavia.Model.Media.Comparision;

namespace Com.Ralvirix.Obdavia.ViewModel.MainViewModel
{
    /// <summary>
    /// A row of the synchronization choice: a media whose copies on the PC (tool) and on the
    /// machine differ, and which of the two the user keeps.
    /// </summary>
    public class MediaSynchronismDataGridViewItem : ViewModelBase
    {
        private int _toolOrMachineOptionRadioBtn = ParameterDefine.SelectSynchronismTool;

        public MediaSynchronismDataGridViewItem(CustomMedia toolMedia, CustomMedia machineMedia, MediaComparedResult comparedResult)
        {
            ToolMedia = toolMedia;
            MachineMedia = machineMedia;
            ComparedResult = comparedResult;
        }

        /// <summary>Number shown in the row (the media Id).</summary>
        public long No { get; set; }

        public CustomMedia ToolMedia { get; private set; }

        public CustomMedia MachineMedia { get; private set; }

        /// <summary>The differences between the two copies.</summary>
        public MediaComparedResult ComparedResult { get; private set; }

        /// <summary>Name of the media as registered by the user.</summary>
        public string MediaName
        {
            get { return ToolMedia.PrintControl.UserRegisName; }
        }

        /// <summary>
        /// The side kept: ParameterDefine.SelectSynchronismTool (1, the default) keeps the tool
        /// copy, any other value (the screen uses 2) the machine copy.
        /// </summary>
        public int ToolOrMachineOptionRadioBtn
        {
            get { return _toolOrMachineOptionRadioBtn; }
            set { SetPropertyAndNotify(ref _toolOrMachineOptionRadioBtn, value); }
        }
    }
}
