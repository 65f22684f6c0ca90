using Com.Ralvirix.Obdavia.Model.Common;
using Com.Ralvirix.Obdavia.Model.Setting;
using System.Collections.Generic;

namespace Com.Ralvirix.Obdavia.Model.Media
{
    /// <summary>
    /// Everything the main screen loads from local storage at once.
    /// </summary>
    public class SystemData
    {
        public List<Media> MediaInfo { get; set; }

        /// <summary>Root nodes of the user's folder tree.</summary>
        public List<TreeNode> FolderAssingInfoInfo { get; set; }

        public List<MachineSetting> MachineInfo { get; set; }

        /// <summary>Tree of machine types and models, built by the view.</summary>
        public TreeNode MachineTree { get; set; }
    }
}
