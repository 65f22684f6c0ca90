/*
 * Code-behind of the local media page. Most events of the tree and the grid go to the
 * LocalMediaMainViewModel found in DataContext, while events of a tree node's text and editor go
 * to that node's own TreeNodeViewModel. Dragging is handled here: a left press records a start
 * point, and a move past the system drag distance starts a copy drag of the row's item. A drop on
 * a tree item hands the item to the node under it, if that node accepts drops.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Com.Ralvirix.Obdavia.Behavior;
using Com.Ralvirix.Obdavia.Columns;
using Com.Ralvirix.Obdavia.ViewModel.MainViewModel;

namespace Com.Ralvirix.Obdavia.View.MainView
{
    /// <summary>
    /// LocalMediaMainPageView.xaml の相互作用ロジック: the local media catalog (category tree,
    /// media list and the trays of the selected machine). The view model is set as DataContext
    /// by its creator; the events of the tree and the list are passed on to it. A media row
    /// dragged onto a folder of the tree is dropped into that folder.
    /// </summary>
    public partial class LocalMediaMainPageView : Page
    {
        /// <summary>
        /// Position of the last left press on the grid, measured against the same root as the move
        /// it is compared with, because both reads pass null.
        /// </summary>
        private Point _dragStart;

        public LocalMediaMainPageView()
        {
            InitializeComponent();
            // The columns are added in code, so the grid must already exist from
            // InitializeComponent.
            MediaGridColumns.AddTo(MediaCatalogDataGrid);
        }

        private LocalMediaMainViewModel ViewModel
        {
            // This is null while DataContext is unset or of another type, which is why every
            // forwarding handler uses ?..
            get { return DataContext as LocalMediaMainViewModel; }
        }

        private void SearchTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            ViewModel?.SearchTextBlockKeyDown(sender, e);
        }

        private void CategoryTreeView_PreviewMouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            ViewModel?.OnPreviewMouseRightButtonDown(sender, e);
        }

        private void CategoryTreeView_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            ViewModel?.OnPreviewMouseMouseLeftButtonDown(sender, e);
        }

        private void CategoryTreeView_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            ViewModel?.OnTreeviewSelectedItemChanged(sender, e);
        }

        private void CategoryTreeView_Drop(object sender, DragEventArgs e)
        {
            // The drop's original source may be an element deep inside the item, so the item is
            // found by walking up the tree.
            TreeViewItem item = findAncestor<TreeViewItem>(e.OriginalSource as DependencyObject);
            // GetData returns null when no data of this type was dragged, and such a drop is
            // ignored.
            object data = e.Data.GetData(typeof(MediaGridviewItemSourceViewModel));
            // Nodes whose DataContext does not implement IDropable ignore the drop.
            IDropable target = item?.DataContext as IDropable;
            if (target != null && data != null)
            {
                target.Drop(data);
            }
        }

        private void TreeNodeText_KeyDown(object sender, KeyEventArgs e)
        {
            (((FrameworkElement)sender).DataContext as TreeNodeViewModel)?.OnTextBlockKeyDown(sender, e);
        }

        private void TreeNodeEditor_LostFocus(object sender, RoutedEventArgs e)
        {
            (((FrameworkElement)sender).DataContext as TreeNodeViewModel)?.OnLostFocus(sender, e);
        }

        private void TreeNodeEditor_KeyDown(object sender, KeyEventArgs e)
        {
            (((FrameworkElement)sender).DataContext as TreeNodeViewModel)?.OnKeyDown(sender, e);
        }

        private void TreeNodeEditor_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            (((FrameworkElement)sender).DataContext as TreeNodeViewModel)?.OnIsVisibleChanged(sender, e);
        }

        private void MediaCatalogDataGrid_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            ViewModel?.OnDataGrid_MouseDoubleClick(sender, e);
        }

        private void MediaCatalogDataGrid_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ViewModel?.OnDataGrid_SelectionChanged(sender, e);
        }

        private void MediaCatalogDataGrid_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // This is recorded on every press, so the drag distance is always measured from where
            // the button went down.
            _dragStart = e.GetPosition(null);
        }

        /// <summary>
        /// Starts dragging the media row under the mouse once the mouse moved far enough with the
        /// left button down.
        /// </summary>
        private void MediaCatalogDataGrid_PreviewMouseMove(object sender, MouseEventArgs e)
        {
            // Example: a press at (100,50) and a move to (103,58) give moved = (-3,-8). With
            // 4-pixel minimums, the vertical distance alone starts the drag.
            Vector moved = _dragStart - e.GetPosition(null);
            if (e.LeftButton != MouseButtonState.Pressed
                || (System.Math.Abs(moved.X) < SystemParameters.MinimumHorizontalDragDistance && System.Math.Abs(moved.Y) < SystemParameters.MinimumVerticalDragDistance))
            {
                return;
            }
            // A move over no row, such as the header, or over an item that is not IDragable,
            // starts nothing.
            DataGridRow row = findAncestor<DataGridRow>(e.OriginalSource as DependencyObject);
            if (row?.Item is IDragable)
            {
                // DoDragDrop blocks until the drop ends. The row's item itself is the data that
                // the Drop handler reads back by its type.
                DragDrop.DoDragDrop(row, row.Item, DragDropEffects.Copy);
            }
        }

        private static T findAncestor<T>(DependencyObject element) where T : DependencyObject
        {
            // The climb starts at the element itself and returns the first element of type T, or
            // null once the root is passed.
            while (element != null && !(element is T))
            {
                // Content elements such as a Run are not Visuals and have no visual parent, so the
                // climb goes through their logical parent instead.
                element = element is Visual ? VisualTreeHelper.GetParent(element) : LogicalTreeHelper.GetParent(element);
            }
            return element as T;
        }
    }
}
