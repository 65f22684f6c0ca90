/*
 * Backs the add-or-edit user dialog. The constructor decides the mode from whether a user is
 * passed, edits a new User object either way, and seeds the password confirmation. ApplyCommand
 * checks that the password matches its confirmation, then leaves acceptance to the caller's
 * validation callback and closes the dialog only when it returns true. canApply enables the
 * command according to the provider's capabilities, requiring only the fields the provider lets
 * the user edit.
 */
using Com.Ralvirix.Obdavia.Authentication.AuthenticationProvider;
using Com.Ralvirix.Obdavia.ViewModel;
using Com.Ralvirix.Obdavia.Service;
using log4net;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;

namespace Com.Ralvirix.Obdavia.Authentication.UserManagement
{
    /// <summary>
    /// User Edit ViewModel
    /// </summary>
    public class UserEditViewModel : ViewModelBase
    {
        private static readonly ILog _log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        private readonly Window _ownerWindow;
        private readonly Func<User, bool> _validateCallback = null;

        /// <summary>
        /// Static, so the dialog service is shared across all instances of this view model.
        /// </summary>
        private static IDialogService _dialogService = null;
        /// <summary>
        /// Get dialog service
        /// </summary>
        public IDialogService DialogService
        {
            get
            {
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

        /// <summary>
        /// Constructor for adding new user or editing existing user
        /// </summary>
        /// <param name="ownerWindow">owner window</param>
        /// <param name="user">user to edit, null for adding new user</param>
        /// <param name="capabilities">capabilities of authentication provider</param>
        /// <param name="validateCallback">Callback method for validating user input</param>
        public UserEditViewModel(Window ownerWindow, User user, AuthenticationProviderCapabilities capabilities, Func<User, bool> validateCallback)

        {
            _ownerWindow = ownerWindow;
            _validateCallback = validateCallback;
            Capabilities = capabilities;
            IsCreateNew = user == null;
            // A null user means create mode. Either way, edits go to the User built here, not to
            // the object passed in.
            User = IsCreateNew ? new User() : new User(user);
            // The confirmation starts equal to the existing password, so editing other fields of
            // an existing user passes the match check without retyping.
            PasswordConfirm = User.Password;
        }

        public string HelpFileName
        {
            get
            {
                // The help page depends on the mode: one page for adding a user and another for
                // editing one.
                if (IsCreateNew) return "menu_local_user2.html";
                return "menu_local_user3.html";
            }
        }

        private User _user;

        /// <summary>
        /// get or set User
        /// </summary>
        public User User
        {
            get
            {
                return _user;
            }
            set
            {
                SetPropertyAndNotify(ref _user, value);
            }
        }

        private string _passwordConfirm;

        /// <summary>
        /// get or set password confirmation
        /// </summary>
        public string PasswordConfirm
        {
            get
            {
                return _passwordConfirm;
            }
            set
            {
                SetPropertyAndNotify(ref _passwordConfirm, value);
            }
        }

        /// <summary>
        /// Get capabilities of authentication provider
        /// </summary>
        public AuthenticationProviderCapabilities Capabilities { get; }

        /// <summary>
        /// Get authority
        /// </summary>
        public IReadOnlyCollection<Authority> AuthoritySources
        {
            get
            {
                // A new read-only list is built on each read, and it always offers exactly
                // Administrator and Operator.
                return new ReadOnlyCollection<Authority>(new List<Authority> { Authority.Administrator, Authority.Operator });
            }
        }

        /// <summary>
        /// Get whether a new user is being created
        /// </summary>
        public bool IsCreateNew { get; }

        /// <summary>
        /// Get apply command
        /// </summary>
        public DelegateCommand ApplyCommand
        {
            get
            {
                return new DelegateCommand((param) =>
                {
                    if (User.Password != PasswordConfirm)
                    {
                        DialogService.ShowWarningDialog(SiteCode.Authentication, "MSG_0036_PasswordNotMatch");
                        return;
                    }
                    // The callback receives the edited User and decides whether it is accepted.
                    // When it returns false, the dialog stays open.
                    if (_validateCallback(User))
                    {
                        _ownerWindow.DialogResult = true;
                    }
                },
                                      (o) => { return canApply(); });
            }
        }

        private bool canApply()
        {
            // Each check applies only when the provider allows that field to be edited. For
            // example, with CanEditUserName false and CanEditPassword true, a password "a" with an
            // empty confirmation still disables the command.
            if (Capabilities.CanEditUserName)
            {
                if (string.IsNullOrEmpty(User.UserName)) return false;
            }
            if (Capabilities.CanEditPassword)
            {
                if (string.IsNullOrEmpty(User.Password) || string.IsNullOrEmpty(PasswordConfirm))
                    return false;
            }
            return true;
        }
    }
}
