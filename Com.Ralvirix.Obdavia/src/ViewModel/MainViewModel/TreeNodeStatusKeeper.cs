using System.Collections.Generic;

namespace Com.Ralvirix.Obdavia.ViewModel.MainViewModel
{
    /// <summary>
    /// Keeps which nodes of a tree were expanded and which was selected, by TreeNodeKey, so that
    /// a tree rebuilt from new data opens again the way the user left it.
    /// </summary>
    public class TreeNodeStatusKeeper
    {
        private readonly HashSet<string> _expandedKeys = new HashSet<string>();

        private string _selectedKey;

        private bool _isKept;

        /// <summary>
        /// Records the state of root and all its descendants, replacing what was kept before.
        /// </summary>
        public void KeepTreeNodeStatus(TreeNodeViewModel root)
        {
            _expandedKeys.Clear();
            _selectedKey = null;
            _isKept = root != null;
            keep(root);
        }

        /// <summary>
        /// Applies the kept state to the nodes of root that have the same keys. Does nothing when
        /// nothing was kept, so a new tree keeps its default state.
        /// </summary>
        public void SetTreeNodeStatus(TreeNodeViewModel root)
        {
            if (!_isKept || root == null)
            {
                return;
            }
            bool hasSelected = _selectedKey != null && find(root, _selectedKey);
            set(root, hasSelected);
        }

        private static bool find(TreeNodeViewModel node, string key)
        {
            if (node.TreeNodeKey == key)
            {
                return true;
            }
            if (node.Children != null)
            {
                foreach (TreeNodeViewModel child in node.Children)
                {
                    if (find(child, key))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        private void keep(TreeNodeViewModel node)
        {
            if (node == null)
            {
                return;
            }
            if (node.IsExpanded)
            {
                _expandedKeys.Add(node.TreeNodeKey);
            }
            if (node.IsSelected)
            {
                _selectedKey = node.TreeNodeKey;
            }
            if (node.Children != null)
            {
                foreach (TreeNodeViewModel child in node.Children)
                {
                    keep(child);
                }
            }
        }

        /// <summary>
        /// The selection moves to the kept node only when the new tree still has it.
        /// </summary>
        private void set(TreeNodeViewModel node, bool moveSelection)
        {
            if (_expandedKeys.Contains(node.TreeNodeKey))
            {
                node.IsExpanded = true;
            }
            if (moveSelection)
            {
                node.IsSelected = node.TreeNodeKey == _selectedKey;
            }
            if (node.Children != null)
            {
                foreach (TreeNodeViewModel child in node.Children)
                {
                    set(child, moveSelection);
                }
            }
        }
    }
}
