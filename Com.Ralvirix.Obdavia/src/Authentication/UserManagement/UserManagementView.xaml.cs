/*
 * Code-behind of the user list dialog, whose data and operations live in UserManagementViewModel,
 * reached through DataContext. It mirrors list selection into each item's IsSelected flag and
 * recomputes which commands are enabled. It also sorts by the clicked column and opens the editor
 * on a double-clicked row.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Shapes;
using System.ComponentModel;
using Com.Ralvirix.Obdavia.Authentication.AuthenticationProvider;

namespace Com.Ralvirix.Obdavia.Authentication.UserManagement
{
	public partial class UserManagementView : Window
	{
		/// <summary>
		/// The header clicked last and its direction decide whether another click toggles the order
		/// or starts a new ascending sort.
		/// </summary>
		private GridViewColumnHeader _lastClickedHeader;
		private ListSortDirection _lastSortDirection;

		private UserManagementView(Window ownerWindow, IAuthenticationProvider authProvider)
		{
			InitializeComponent();
			Owner = ownerWindow;
			this.DataContext = new UserManagementViewModel(this, authProvider);
		}

		public static bool ShowUserManagementDialog(Window ownerWindow, IAuthenticationProvider authProvider)
		{
			var view = new UserManagementView(ownerWindow, authProvider);
			return view.ShowDialog().Value;
		}

		/// <summary>
		/// The view model reads selection from the item flags rather than from the ListView, so the
		/// flags must be updated here before availability is recomputed from them.
		/// </summary>
		private void UsersListView_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			foreach (UserManagementViewModel.UserListItemViewModel removedItem in e.RemovedItems.Cast<UserManagementViewModel.UserListItemViewModel>())
			{
				removedItem.IsSelected = false;
			}
			foreach (UserManagementViewModel.UserListItemViewModel addedItem in e.AddedItems.Cast<UserManagementViewModel.UserListItemViewModel>())
			{
				addedItem.IsSelected = true;
			}
			((UserManagementViewModel)this.DataContext).UpdateExecutableOperationCommand.Execute(null);
		}

		private void ChangeUsersSortOrder(GridViewColumnHeader clickedHeader)
		{
			// For example, clicking Name three times sorts Ascending, Descending, then Ascending
			// again; clicking another column resets to Ascending and removes the arrow from the
			// old header.
			if (_lastClickedHeader == clickedHeader)
			{
				this._lastSortDirection = _lastSortDirection == ListSortDirection.Ascending ?
					ListSortDirection.Descending : ListSortDirection.Ascending;
			}
			else
			{
				_lastSortDirection = ListSortDirection.Ascending;
				if (_lastClickedHeader != null)
				{
					_lastClickedHeader.Column.HeaderTemplate = null;
				}
			}

			UsersListView.Items.SortDescriptions.Clear();
			// The sort key is the column's DisplayMemberBinding path, so each sortable column must
			// bind through a Binding that has a path.
			UsersListView.Items.SortDescriptions.Add(new SortDescription(((Binding)clickedHeader.Column.DisplayMemberBinding).Path.Path, _lastSortDirection));
			clickedHeader.Column.HeaderTemplate = _lastSortDirection == ListSortDirection.Ascending ? 
				this.Resources["ArrowUp"] as DataTemplate : this.Resources["ArrowDown"] as DataTemplate;
			_lastClickedHeader = clickedHeader;
		}

		private void UsersListViewColumnHeader_Click(object sender, RoutedEventArgs e)
		{
			ChangeUsersSortOrder((GridViewColumnHeader)sender);
		}

		private void UsersListView_MouseDoubleClick(object sender, MouseButtonEventArgs e)
		{
			// Resolves the clicked element to its row container, so double clicks on headers or
			// empty space do not start editing.
			DependencyObject container = ((ListView)sender).ContainerFromElement((DependencyObject)e.OriginalSource);

			if (container is ListViewItem)
			{
				((UserManagementViewModel)this.DataContext).EditUserCommand.Execute(null);
			}
		}
	}
}
