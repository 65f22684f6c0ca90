/*
 * Builds a tree of view-model nodes for a WPF TreeView from a TreeNode model tree, creating every
 * descendant recursively when the root is constructed. Each node keeps a reference to its parent,
 * so expanding a node or finding a search match opens all of its ancestors. Searching goes through
 * the DataContext of the Page stored in ViewPage. Expansion and selection state live only here,
 * while the name and folder flag come from the TreeNode.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;
using System.Windows.Controls;

using log4net;

using Com.Ralvirix.Obdavia.Model.Common;

namespace Com.Ralvirix.Obdavia.MediaDetail
{
    /// <summary>
    /// 画面左侧的TreeView节点VM，构成上下级关系的整棵树
    /// </summary>
    public class MediaDetailTreeViewItemViewModel : Com.Ralvirix.Obdavia.ViewModel.ViewModelBase
    {
        // log4net.Loggerのインスタンス
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// 树节点的子节点集合
        /// </summary>
        private ObservableCollection<MediaDetailTreeViewItemViewModel> _children;

        /// <summary>
        /// 父节点
        /// </summary>
        private MediaDetailTreeViewItemViewModel _parent;

        /// <summary>
        /// 树节点VM对应的Model
        /// </summary>
        private TreeNode _treeNode;

        /// <summary>
        /// 本节点是否在展开状态
        /// </summary>
        private bool _isExpanded;

        /// <summary>
        /// 本节点是否被选中
        /// </summary>
        private bool _isSelected;

        /// <summary>
        /// 根节点的コンストラクタ
        /// </summary>
        /// <param name="treeNode">根节点</param>
        public MediaDetailTreeViewItemViewModel(TreeNode treeNode) : this(treeNode, null)
        {
            // Runs after the chained constructor has built the whole subtree; a root has no
            // parent, so setting IsExpanded here cannot spread upward.
            this.IsSelected = false;
            this.IsExpanded = false;
        }

        /// <summary>
        /// 子节点的コンストラクタ
        /// </summary>
        /// <param name="treeNode">子节点</param>
        /// <param name="parent">父节点</param>
        private MediaDetailTreeViewItemViewModel(TreeNode treeNode, MediaDetailTreeViewItemViewModel parent)
        {
            // The parent is stored, then each child is built with this instance as its parent, so
            // all parent references are complete once the root constructor returns; a null
            // treeNode or null Children throws here.
            this._parent = parent;
            this._treeNode = treeNode;
            //递归地将本节点及所有下级节点都生成VM，以构成整颗树
            this._children = new ObservableCollection<MediaDetailTreeViewItemViewModel>(treeNode.Children.Select((TreeNode child) => { return new MediaDetailTreeViewItemViewModel(child, this); }).ToList());
        }

        /// <summary>
        /// 为本节点添加下级节点
        /// </summary>
        /// <param name="children"></param>
        public void AddChildren(MediaDetailTreeViewItemViewModel children)
        {
            // The parent reference is set first, so expanding the added node also opens this node;
            // the added node's own subtree is kept as it is.
            children.Parent = this;
            this._children.Add(children);
        }

        /// <summary>
        /// MatchContent casts this to Page and expects its DataContext to implement
        /// IDetailViewModel.
        /// </summary>
        public object ViewPage { get; set; }

        /// <summary>
        /// 父节点
        /// </summary>
        public MediaDetailTreeViewItemViewModel Parent
        {
            get
            {
                return this._parent;
            }
            private set
            {
                this._parent = value;
            }
        }

        /// <summary>
        /// 子节点集合
        /// </summary>
        public ObservableCollection<MediaDetailTreeViewItemViewModel> Children
        {
            get
            {
                return this._children;
            }
            set
            {
                this.SetPropertyAndNotify<ObservableCollection<MediaDetailTreeViewItemViewModel>>(ref this._children, value, "Children");
            }
        }

        /// <summary>
        /// Returns false without searching when no page is set or the text is null or empty; on a
        /// match only the parent is expanded, not this node.
        /// </summary>
        public bool MatchContent(string searchText)
        {
            if (this.ViewPage == null)
                return false;
            if (string.IsNullOrEmpty(searchText))
                return false;
            bool find = (((Page)this.ViewPage).DataContext as IDetailViewModel).SeachDetailInfo(searchText);
            if (find)
            {//匹配时将父节点置为展开状态
                if (Parent != null)
                {
                    // The parent's IsExpanded setter carries the expansion on up to the root.
                    Parent.IsExpanded = true;
                }
            }
            return find;
        }
        /// <summary>
        /// 树节点名称
        /// </summary>
        public String TreeNodeName
        {
            get
            {
                return this._treeNode.Name;
            }
            set
            {
                // Passes the model object and its property name, together with the view-model
                // property name, so the new name is written to the TreeNode.
                this.SetPropertyAndNotify(this._treeNode, "Name", value, "TreeNodeName");
            }
        }

        /// <summary>
        /// 本节点是否是在展开状态
        /// </summary>
        public bool IsExpanded
        {
            get
            {
                return this._isExpanded;
            }
            set
            {
                this.SetPropertyAndNotify<bool>(ref this._isExpanded, value, "IsExpanded");

                //一旦展开，就将父节点也置为展开状态
                if (this._isExpanded && this._parent != null)
                {
                    this._parent.IsExpanded = true;
                }
            }
        }

        /// <summary>
        /// 只读，本节点是否包含有下级节点（如果没有下级节点，则不用显示展开、折叠节点的按钮）
        /// </summary>
        public bool IsFolder
        {
            get
            {
                // Comes from the model rather than from Children, so nodes added through
                // AddChildren do not change it.
                return this._treeNode.IsFolder;
            }
        }

        /// <summary>
        /// 本节点是否被选中
        /// </summary>
        public bool IsSelected
        {
            get
            {
                return this._isSelected;
            }
            set
            {
                this.SetPropertyAndNotify<bool>(ref this._isSelected, value, "IsSelected");
            }
        }
    }
}
