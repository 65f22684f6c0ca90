/*
 * Backs the user management dialog. It copies the provider's users into an observable list of
 * selectable items and lets the user add, edit and remove entries locally through the edit dialog.
 * The whole list is written back to the provider only when Apply runs. Every change to the list or
 * the selection must be followed by updateExecutableOperation, so the CanAdd, CanRemove and
 * CanEdit flags match the provider capabilities and the selection. Validation failures from the
 * provider's user constraint are shown as warning dialogs rather than propagated.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Collections.ObjectModel;
using Com.Ralvirix.Obdavia.Authentication.AuthenticationProvider;
using Com.Ralvirix.Obdavia.Common;
using Com.Ralvirix.Obdavia.Service;
using Com.Ralvirix.Obdavia.ViewModel;
using System.Windows;
using Com.Ralvirix.Obdavia.Authentication.AuthenticationProvider.Ldap;
using Com.Ralvirix.Obdavia.Authentication.AuthenticationProvider.Local;
using log4net;

namespace Com.Ralvirix.Obdavia.Authentication.UserManagement
{
	public class UserManagementViewModel : ViewModelBase
	{
		private static readonly ILog _log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

		/// <summary>
		/// Pairs a user with its list selection flag; both raise change notifications, so the
		/// bindings follow edits and selection.
		/// </summary>
		public class UserListItemViewModel : ViewModelBase
		{
			private bool _isSelected;
			private User _user;

			public UserListItemViewModel(User user, bool isSelected)
			{
				this.User = user;
				this.IsSelected = isSelected;
			}

			public bool IsSelected
			{
				get { return _isSelected; }
				set { base.SetPropertyAndNotify(ref _isSelected, value, "IsSelected"); }
			}

			public User User
			{
				get { return _user; }
				set { base.SetPropertyAndNotify(ref _user, value, "User"); }
			}
		}

		/// <summary>
		/// This field is static, so one lazily created service is shared by every instance, and
		/// assigning DialogService replaces it for all of them.
		/// </summary>
		private static IDialogService _dialogService;

		public IDialogService DialogService{
			get {
				if (_dialogService == null) {
					_dialogService = new DialogService ();
				}
				return _dialogService;
			}
			set { _dialogService = value; }
		}

		private readonly Window _ownerWindow;
		private readonly IAuthenticationProvider _authProvider;

		private readonly ObservableCollection<UserListItemViewModel> _users;

		public UserManagementViewModel(Window ownerWindow, IAuthenticationProvider authProvider)
		{
			_ownerWindow = ownerWindow;
			_authProvider = authProvider;
			// If this is LDAP authentication provider, set the alternate credential supplier
			var ldapAuthProvider = _authProvider as LdapAuthenticationProvider;
			if (ldapAuthProvider != null)
			{
				// For LDAP, a credential the provider asks for comes from a login dialog owned by
				// this dialog's owner. The supplier returns null if the dialog ends without
				// invoking the callback.
				ldapAuthProvider.AlternateCredentialSupplier = () =>
				{
					Credential result = null;
					LoginView.ShowLoginDialog(_ownerWindow != null ? _ownerWindow.Owner : null, (credential) =>
					 {
						 result = credential;
						 return new LoginDialogBehavior (true, false, false);
					 });
					return result;
				};
			}
			// Items start unselected, and the list is a copy, so edits reach the provider only
			// through ApplyCommand.
			_users = new ObservableCollection<UserListItemViewModel> (authProvider.Users.Select(user => new UserListItemViewModel(user, false)));
			updateExecutableOperation();
		}

		public string HelpFileName
		{
			get
			{
				return _authProvider is LdapAuthenticationProvider ? 
					"menu_server_user1.html" : "menu_local_user1.html";
			}
		}

		#region Model
		public ObservableCollection<UserListItemViewModel> Users
		{
			get { return _users; }
		}
		#endregion

		private ICollection<UserListItemViewModel> SelectedUsers
		{
			get
			{
				return Users.Where(x => x.IsSelected).ToList();
			}
		}

		private void updateExecutableOperation()
		{
			ICollection<UserListItemViewModel> selectedUsers = SelectedUsers;
			AuthenticationProviderCapabilities capabilities = _authProvider.Capabilities;
			// Example: with add and remove allowed, 3 users, 2 selected and password editable,
			// CanAddUser is true if the maximum exceeds 3. CanRemoveUser is true, and CanEditUser
			// is false because editing needs exactly one selection.
			CanAddUser = (capabilities.CanAddAndRemoveUser && Users.Count < ParameterDefine.MaxNumberOfAuthUsers);
			CanRemoveUser = capabilities.CanAddAndRemoveUser && (selectedUsers.Count > 0);
			CanEditUser = selectedUsers.Count == 1 && (_authProvider.Capabilities.CanEditPassword || _authProvider.Capabilities.CanEditAuthority);
		}

		#region For ViewModel
		private bool _canEditUser;
		private bool _canAddUser;
		private bool _canRemoveUser;
		
		public bool CanEditUser
		{
			get { return _canEditUser; }
			set { SetPropertyAndNotify(ref _canEditUser, value, "CanEditUser"); }
		}

		public bool CanAddUser
		{
			get { return _canAddUser; }
			set { SetPropertyAndNotify(ref _canAddUser, value, "CanAddUser"); }
		}

		public bool CanRemoveUser
		{
			get { return _canRemoveUser; }
			set { SetPropertyAndNotify(ref _canRemoveUser, value, "CanRemoveUser"); }
		}
		#endregion

		#region Commands
		/// <summary>
		/// Each command getter returns a new instance; the view runs this one after every selection
		/// change.
		/// </summary>
		public DelegateCommand UpdateExecutableOperationCommand
		{
			get {
				return new DelegateCommand((param) => {
					updateExecutableOperation();
				}); 
			}
		}

		public DelegateCommand AddUserCommand
		{
			get {
				return new DelegateCommand((param) => {
					// The callback validates the single user, then validates the current list plus
					// the new user, so duplicates across the set are reported. It returns false
					// after showing the warning. Only InvalidUserException is handled; other
					// exceptions propagate.
					var result = UserEditView.ShowUserEditDialog(_ownerWindow, null, _authProvider.Capabilities, (newUser) => {
						// Validate newUser and show error message
						try
						{
							_authProvider.UserConstraint.ValidateUser(newUser);
							// validate for newUSer :: userName duplicated.
							var users = Users.Select(x => x.User).ToList();
							users.Add(newUser);
							_authProvider.UserConstraint.ValidateUsers(users);
						}
						catch (InvalidUserException exception)
						{
							ShowInvalidUserExceptionErrorMessage(exception);
							return false;
						}
						return true;
					});
					if (result != null)
					{
						Users.Add(new UserListItemViewModel(result, false));
						updateExecutableOperation();
					}
				}); 
			}


		}

		/// <summary>
		/// Maps each known invalid reason to a warning message key; a reason with no mapping
		/// rethrows the exception to the caller.
		/// </summary>
		private void ShowInvalidUserExceptionErrorMessage (InvalidUserException exception)
		{
			switch (exception.InvalidReason) {
			case UserInvalidReason.EmptyUserName:
				DialogService.ShowWarningDialog (SiteCode.Authentication,"MSG_0030_InputUserName");
				break;
			case UserInvalidReason.DuplicatedUserName:
				DialogService.ShowWarningDialog (SiteCode.Authentication,"MSG_0037_AddUserUserNameExisted");
				break;
			case UserInvalidReason.UserNameContainsProhibitedCharacter:
				DialogService.ShowWarningDialog (SiteCode.Authentication,"MSG_0006_InvalidUserName");
				break;
			case UserInvalidReason.EmptyPassword:
				DialogService.ShowWarningDialog (SiteCode.Authentication,"MSG_0032_InputPassword");
				break;
			case UserInvalidReason.PasswordContainsProhibitedCharacter:
				DialogService.ShowWarningDialog (SiteCode.Authentication,"MSG_0007_InvalidPassword");
				break;
			default:
				throw exception;
			}
		}

		public DelegateCommand EditUserCommand
		{
			get {
				return new DelegateCommand((param) => {
					if (SelectedUsers.Count == 1)
					{
						var selectedUser = SelectedUsers.First();
						var editUser = UserEditView.ShowUserEditDialog(_ownerWindow, selectedUser.User, 
							_authProvider.Capabilities, (newUser) => {
								// Validate newUser and show error message
								try
								{
									_authProvider.UserConstraint.ValidateUser(newUser);
									// valide for newUser userName duplicated.
									var users = Users.Where(x => x != selectedUser).Select(x => x.User).ToList();
									users.Add(newUser);
									_authProvider.UserConstraint.ValidateUsers(users);
                               	}
								catch (InvalidUserException exception)
								{
									ShowInvalidUserExceptionErrorMessage(exception);
									return false;
								}
								return true;
							});
						if (editUser != null)
						{
							// Replacing User on the existing item keeps its position and
							// selection.
							selectedUser.User = editUser;
							updateExecutableOperation();
						}
					}
				}); 
			}
		}

		public DelegateCommand RemoveUserCommand
		{
			get {
				return new DelegateCommand((param) => {
					if (DialogService.ShowYesNoDialog ("MSG_0042_LocalUserDeleteConfirm")) {
						// Walks backwards so removing an item does not shift indices not yet
						// visited.
						for (int i = Users.Count - 1; i >= 0; i--)
						{
							if (Users[i].IsSelected)
							{
								Users.RemoveAt(i);
							}
						}
						updateExecutableOperation();
					}
				}); 
			}
		}

		public DelegateCommand ApplyCommand
		{
			get {
				return new DelegateCommand((param) => {
					try
					{
						// The full list is passed with autoRemove set to true. On success, setting
						// DialogResult to true closes the dialog and makes
						// ShowUserManagementDialog return true.
						_authProvider.UpdateUsers(Users.Select(x => x.User).ToList(), true);
						_ownerWindow.DialogResult = true;
					}
					catch (Exception ex)
					{
						// A missing administrator leaves the dialog open with a warning so the
						// list can be corrected; any other failure is rethrown.
						if (ex is LocalAdminNotExistException || ex is LdapAdminNotExistException)
						{
							// Administratorが設定されていない場合はエラー
							DialogService.ShowWarningDialog(SiteCode.Authentication, "MSG_0029_AdminUserNotExist");
						}
						else
						{
							throw;
						}
					}
				});
			}
		}

		#endregion
	}
}
