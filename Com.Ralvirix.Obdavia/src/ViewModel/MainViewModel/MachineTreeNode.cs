using Com.Ralvirix.Obdavia.Model.Common;

namespace Com.Ralvirix.Obdavia.ViewModel.MainViewModel
{
    /// <summary>
    /// A node of the machine category tree standing for a machine type and model: Name is the
    /// production key, DisplayName the text shown.
    /// </summary>
    public class MachineModelTreeNode : TreeNode
    {
    }

    /// <summary>
    /// A node of the machine category tree standing for one registered machine.
    /// </summary>
    public class MachineTreeNode : TreeNode
    {
        /// <summary>Guid of the machine setting the node stands for.</summary>
        public string MachineGuid { get; set; }

        /// <summary>True for a node named after the machine (its Name is the machine name).</summary>
        public bool IsMachineNameNode { get; set; }
    }
}
