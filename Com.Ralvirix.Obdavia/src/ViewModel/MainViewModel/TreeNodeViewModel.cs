/*
 * Mirrors a TreeNode hierarchy for a tree view and keeps the two in step. The private constructor
 * builds child view models recursively from the node's children, each linked to its parent, so
 * keys, expansion and deletion can walk upward. Adding and removing change both the view model
 * list and the TreeNode list. Inline renaming is driven by two opposite visibility properties: F2
 * switches editing on, Return or focus loss switch it off, and ending an edit raises a change
 * event. Dropped media become new leaf children of folders unless a child with the same Guid
 * already exists.
 */
namespace Com.Ralvirix.Obdavia.ViewModel.MainViewModel
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;

    using Behavior;
    using Model.Common;
    using Model.Enums;
    using Service;
    using ViewModel;

    public class TreeNodeViewModel : DragDropElementViewModel, IDragable, IDropable
    {

        public delegate void NotifyCopyMediaToOtherMachine(TreeNodeViewModel node);
        public delegate void NotifyChanged();
        public event NotifyCopyMediaToOtherMachine OnNotifyCopyMediaToOtherMachine;
        /// <summary>
        /// Raised when inline editing ends through focus loss or the Return key, even if no edit
        /// was in progress.
        /// </summary>
        public event NotifyChanged OnNotifyChanged;

        /// <summary>
        /// Static, so one dialog service serves every node, and assigning it on any node replaces
        /// it for all.
        /// </summary>
        private static IDialogService _dialogService;

        private ObservableCollection<TreeNodeViewModel> _children;

        private TreeNodeViewModel _parent;

        private TreeNode _treeNode;

        private bool _isExpanded;

        private bool _isSelected;

        private bool _isDropMedia;

        /// <summary>
        /// Keys of all ancestors and of this node joined by spaces, fixed at construction.
        /// </summary>
        private string _treeNodeKey;

        private Visibility visibleTreeNodeForView;

        private bool userShouldEditValueNow;

        /// <summary>
        /// Builds the root of a tree; the root starts selected, collapsed and not in the drop
        /// state, while descendants built by the private constructor keep false defaults.
        /// </summary>
        public TreeNodeViewModel(TreeNode treeNode)
            : this(treeNode, null)
        {
            this.IsDropMedia = false;
            this.IsSelected = true;
            this.IsExpanded = false;
        }

        /// <summary>
        /// Starts Collapsed while visibleTreeNodeForView starts at the enum default Visible, so a
        /// node begins outside editing.
        /// </summary>
        private Visibility visibleTreeNode = Visibility.Collapsed;

        /// <summary>
        /// Recursion builds the whole subtree depth first. Example: a parent with key A and a node
        /// with key B give the key A B, while a root keeps its own key alone.
        /// </summary>
        private TreeNodeViewModel(TreeNode treeNode, TreeNodeViewModel parent)
        {
            this.Id = treeNode.Id; 
            this.Guid = treeNode.Guid;
            this.Message = treeNode.Name;
            this._parent = parent;
            this._treeNode = treeNode;
            this._treeNodeKey = ((_parent != null) ? _parent.TreeNodeKey + " " : "") + treeNode.TreeNodeKey;
            _children = new ObservableCollection<TreeNodeViewModel>(
                treeNode.Children.Select(child => new TreeNodeViewModel(child, this)).ToList());
        }

        public IDialogService DialogService
        {
            get
            {
                // Created lazily on first use.
                if (_dialogService == null)
                {
                    _dialogService = new DialogService();
                }

                return _dialogService;
            }

            set
            {
                _dialogService = value;
            }
        }

        /// <summary>Gets the tree node key.</summary>
        public string TreeNodeKey
        {
            get
            {
                return _treeNodeKey;
            }
        }

        /// <summary>The get parent.</summary>
        /// <returns>The <see cref="TreeNodeViewModel"/>.</returns>
        public TreeNodeViewModel GetParent()
        {
            return _parent;
        }

        /// <summary>Gets the parent.</summary>
        public TreeNodeViewModel Parent
        {
            get
            {
                return _parent;
            }
        }

        /// <summary>Gets or sets the children.</summary>
        public ObservableCollection<TreeNodeViewModel> Children
        {
            get
            {
                return _children;
            }

            // Replacing the collection leaves the TreeNode's own children list untouched.
            set
            {
                this.SetPropertyAndNotify(ref _children, value, "Children");
            }
        }

        /// <summary>Gets or sets the tree node.</summary>
        public TreeNode TreeNode
        {
            get
            {
                return _treeNode;
            }

            set
            {
                this._treeNode = value;
            }
        }

        /// <summary>Gets or sets the tree node name.</summary>
        public string TreeNodeDisplayName
        {
            get
            {
                return _treeNode.DisplayName;
            }

            // Reads DisplayName but writes Name through TreeNodeName, so the same trimming and
            // duplicate check apply.
            set
            {
                this.TreeNodeName = value;
                this.RaisePropertyChanged("TreeNodeDisplayName");
            }
        }

        public string TreeNodeName
        {
            get
            {
                return _treeNode.Name; ;
            }

            set
            {
                var isExistFolderName = false;
                // Both ends are trimmed before the check and before storing.
                value = value.TrimStart();
                value = value.TrimEnd();
                // A root cannot be renamed; the value is dropped without notice.
                if (_parent == null)
                {
                    return;
                }
                // Example: with siblings Red and Blue, renaming a folder to ' blue ' trims it to
                // blue, matches Blue ignoring case, and shows the warning without renaming. Media
                // leaves skip the check and may share names.
                foreach (TreeNodeViewModel item in _parent.Children)
                {
                    if (this.IsFolder && item.TreeNodeName.ToUpper().Equals(value.ToUpper()))
                    {
                        isExistFolderName = true;
                        break;
                    }
                }

                // An empty or whitespace-only name skips the warning and is stored as empty.
                if (!string.IsNullOrEmpty(value) && isExistFolderName)
                {
                    DialogService.ShowWarningDialog(SiteCode.Other, "MSG_0127_TreeNodeViewModelFolderExistedMsg");
                    return;
                }

                this.SetPropertyAndNotify(_treeNode, "Name", value, "TreeNodeName");
            }
        }

        /// <summary>Gets the node type.</summary>
        public Type NodeType
        {
            get
            {
                return _treeNode.NodeType;
            }
        }

        /// <summary>Gets or sets a value indicating whether is expanded.</summary>
        public bool IsExpanded
        {
            get
            {
                return _isExpanded;
            }

            set
            {
                this.SetPropertyAndNotify(ref _isExpanded, value, "IsExpanded");

                // Expansion propagates upward recursively: expanding a deep node expands every
                // ancestor up to the root, while collapsing affects only this node.
                if (_isExpanded && _parent != null)
                {
                    _parent.IsExpanded = true;
                }
            }
        }

        /// <summary>Gets a value indicating whether is folder.</summary>
        public bool IsFolder
        {
            get
            {
                return _treeNode.IsFolder;
            }
        }

        /// <summary>Gets or sets a value indicating whether is selected.</summary>
        public bool IsSelected
        {
            get
            {
                return _isSelected;
            }

            set
            {
                this.SetPropertyAndNotify(ref _isSelected, value, "IsSelected");
            }
        }

        /// <summary>Gets or sets a value indicating whether is drop media.</summary>
        public bool IsDropMedia
        {
            get
            {
                return _isDropMedia;
            }

            set
            {
                this.SetPropertyAndNotify(ref _isDropMedia, value, "IsDropMedia");
            }
        }

        /// <summary>Gets the tree node name max length.</summary>
        public int TreeNodeNameMaxLength
        {
            get
            {
                // Folder names are capped at 32 characters; leaves report 0.
                return (!this.IsFolder) ? 0 : 32;
            }
        }

        /// <summary>The add child node.</summary>
        /// <param name="node">The node.</param>
        public void AddChildNode(TreeNode node, LocalCategoryType type, bool isDrop = false)
        {
            // The view model is built before IsFolder is set, which still works because IsFolder
            // reads through to the node.
            TreeNodeViewModel newNode = new TreeNodeViewModel(node, this);
            // Group makes a folder; every other category makes a media leaf flagged as dropped
            // media.
            if (type == LocalCategoryType.Group)
            {
                node.IsFolder = true;
            }
            else
            {
                node.IsFolder = false;
                newNode.IsDropMedia = true;
            }
           
            // The new node starts in editing, selected and expanded, and expanding it also expands
            // this node and its ancestors.
            newNode.UserShouldEditValueNow = true;
            newNode.IsExpanded = true;
            newNode.IsSelected = true;
            // A new node's VisibleTreeNode already starts Collapsed, so the drop case changes
            // nothing and UserShouldEditValueNow stays true; otherwise the edit box opens for
            // immediate naming.
            if (isDrop)
            {
                newNode.VisibleTreeNode = Visibility.Collapsed;
            }
            else
            {
                newNode.VisibleTreeNode = Visibility.Visible;
            }

            // Both lists are updated so the view model tree and the TreeNode tree keep the same
            // children.
            this.Children.Add(newNode);
            this._treeNode.Children.Add(node);
        }

        private void CopyMediaToOtherMachine()
        {
            if (this.OnNotifyCopyMediaToOtherMachine != null)
            {
                this.OnNotifyCopyMediaToOtherMachine(this);
            }
        }

        /// <summary>The delete.</summary>
        /// <param name="node">The node.</param>
        public void Delete(TreeNodeViewModel node)
        {
            // The node is removed from the children of this node's parent, so the call only has an
            // effect when node is this node or a sibling; on a root nothing happens.
            if (_parent != null)
            {
                _parent.DeleteChild(node);
            }
        }

        /// <summary>The delete child.</summary>
        /// <param name="node">The node.</param>
        private void DeleteChild(TreeNodeViewModel node)
        {
            this.Children.Remove(node);
            // The TreeNode removed is the one held by the given view model.
            this._treeNode.Children.Remove(node.GetTreeNode());
        }

        /// <summary>Gets or sets the visible tree node for view.</summary>
        public Visibility VisibleTreeNodeForView
        {
            get
            {
                return visibleTreeNodeForView;
            }

            set
            {
                this.SetPropertyAndNotify(ref visibleTreeNodeForView, value, "VisibleTreeNodeForView");
            }
        }

        /// <summary>Gets or sets the visible tree node.</summary>
        public Visibility VisibleTreeNode
        {
            get
            {
                return visibleTreeNode;
            }
            set
            {
                // Acts only on a real change; the two visibility properties then end up opposite,
                // and leaving editing also clears UserShouldEditValueNow.
                if (visibleTreeNode != value)
                {
                    this.SetPropertyAndNotify(ref visibleTreeNode, value, "VisibleTreeNode");
                    if (visibleTreeNode == Visibility.Collapsed)
                    {
                        this.UserShouldEditValueNow = false;
                        VisibleTreeNodeForView = Visibility.Visible;
                    }
                    else
                    {
                        VisibleTreeNodeForView = Visibility.Collapsed;
                    }
                }
            }
        }

        public void OnLostFocus(object sender, RoutedEventArgs e)
        {
            // Focus loss always ends editing and raises the change event.
            this.VisibleTreeNode = Visibility.Collapsed;
            this.OnNotifyChanged?.Invoke();
        }

        public void OnKeyDown(object sender, KeyEventArgs e)
        {
            // Only Return ends editing; other keys pass through.
            if (e.Key == Key.Return)
            {
                this.VisibleTreeNode = Visibility.Collapsed;
                this.OnNotifyChanged?.Invoke();
            }
        }

        public void OnTextBlockKeyDown(object sender, KeyEventArgs e)
        {
            // F2 on the label starts editing.
            if (e.Key == Key.F2)
            {
                this.VisibleTreeNode = Visibility.Visible;
            }
        }

        public void OnIsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Expects the edit box as sender; when it becomes visible it takes focus and selects
            // its text, so typing replaces the whole name.
            TextBox senderObject = sender as TextBox;
            if (senderObject.IsVisible)
            {
                senderObject.Focus();
                senderObject.SelectAll();
            }
        }

        /// <summary>
        /// Ends editing on this node and its direct children only; deeper descendants are left as
        /// they are.
        /// </summary>
        public void DisableTextViewInput()
        {
            this.VisibleTreeNode = Visibility.Collapsed;
            if (this.Children != null)
            {
                foreach (TreeNodeViewModel item in this.Children)
                {
                    item.VisibleTreeNode = Visibility.Collapsed;
                }
            }
        }

        public bool UserShouldEditValueNow
        {
            get
            {
                return userShouldEditValueNow;
            }
            set
            {
                this.SetPropertyAndNotify(ref this.userShouldEditValueNow, value, "UserShouldEditValueNow");
            }
        }

        /// <summary>Gets the tree icon height.</summary>
        public int TreeIconHeight
        {
            get
            {
                // Folders get 18, leaves 0.
                return (this._treeNode.IsFolder ? 18 : 0);
            }
        }

        public Visibility TreeIconVisibility
        {
            get
            {
                return this._treeNode.IsFolder ? Visibility.Visible : Visibility.Collapsed;
            }
        }

        public Type DataType
        {
            get
            {
                // Reports the base drag type rather than this class.
                return typeof(DragDropElementViewModel);
            }
        }

        /// <summary>The get tree node.</summary>
        /// <returns>The <see cref="TreeNode"/>.</returns>
        internal TreeNode GetTreeNode()
        {
            return _treeNode;
        }

        void IDropable.Drop(object data, int index)
        {
            // Data is rejected when its exact runtime type is TreeNodeViewModel, so tree nodes
            // dragged within the tree are not added here; the index is ignored.
            if (data != null && data.GetType() != typeof(TreeNodeViewModel))
            {
                DragDropElementViewModel dropObj = data as DragDropElementViewModel;
                // Only a DragDropElementViewModel with a message, dropped on a folder and not an
                // ICC profile, is accepted; anything else is ignored without a dialog.
                if (dropObj != null
                    && !string.IsNullOrEmpty(dropObj.Message)
                    && _treeNode.IsFolder && dropObj.DropType != DragDropType.IccProfile)
                {
                    var isExist = false;
                    if (_treeNode.Children != null)
                    {
                        // Only direct children are searched, matched by Guid; a repeat shows an
                        // error instead of adding.
                        isExist = _treeNode.Children.Find(x => x.Guid.Equals(dropObj.Guid)) != null;
                    }
                    
                    if (!isExist)
                    {
                        // The dropped item's message becomes the new leaf's name and its Guid is
                        // kept, which the duplicate check above relies on.
                        this.AddChildNode(new TreeNode { Name = dropObj.Message, IsFolder = false, Guid = dropObj.Guid }, LocalCategoryType.Media, true);
                    }
                    else
                    {
                        DialogService.ShowErrorDialog(SiteCode.Other, "TreeNodeInforDropExistedMedia");
                    }
                }
            }
        }

        public void Remove(object i)
        {
        }
    }
}
