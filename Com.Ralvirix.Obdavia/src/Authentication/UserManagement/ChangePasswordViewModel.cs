/*
 * Changes the logged-in user's password through the authentication provider of the current
 * session. The constructor finds the session's user in the provider's user list and throws if
 * there is no session, if the provider cannot edit passwords, or if the user is not matched
 * exactly once. ApplyCommand checks the current password and the confirmation, then sends a
 * changed copy of the user to UpdateUsers. It maps a per-user failure to a warning or an error,
 * and on success shows a message and closes the dialog. The command is enabled only when all three
 * password fields are non-empty.
 */
using Com.Ralvirix.Obdavia.Authentication.AuthenticationProvider;
using Com.Ralvirix.Obdavia.ViewModel;
using log4net;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Com.Ralvirix.Obdavia.Service;

namespace Com.Ralvirix.Obdavia.Authentication.UserManagement
{
    /// <summary>
    /// Change Password ViewModel
    /// </summary>
    public class ChangePasswordViewModel : ViewModelBase
    {
        private static readonly ILog _log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        private readonly Window _ownerWindow;
        private IAuthenticationProvider _authProvider = null;

        /// <summary>
        /// Get current user
        /// </summary>
        public User CurrentUser { get; }

        /// <summary>
        /// Static, so one dialog service is shared by all instances, and an assignment through any
        /// instance replaces it for the rest.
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
        /// Constructor
        /// </summary>
        /// <param name="ownerWindow">owner window</param>
        public ChangePasswordViewModel(Window ownerWindow)
        {
            _ownerWindow = ownerWindow;
            var loginSession = AuthenticationManager.Instance.CurrentSession;
            // The caller must only open this dialog while a session exists. Otherwise construction
            // fails before any field is set up.
            if (loginSession == null) throw new InvalidOperationException("User not loggedin");
            // The provider is built from the session's own AuthSetting, not from any settings
            // currently being edited.
            _authProvider = AuthenticationManager.CreateAuthenticationProvider(loginSession.AuthSetting);
            // This is a second precondition: providers without password editing cannot be used
            // here.
            if (!_authProvider.Capabilities.CanEditPassword) throw new InvalidOperationException("Can not change password");

            // The query is deferred, so Count() and First() below each enumerate the provider's
            // Users.
            var users = _authProvider.Users.Where(user => user.UniqueId == loginSession.User.UniqueId);
            // Zero matches and duplicate matches are both reported as UserNotFound.
            if (users.Count() != 1) throw new InvalidUserException(UserInvalidReason.UserNotFound, null);
            CurrentUser = users.First();
            // Starting all three fields as empty strings leaves canApply false until each one is
            // filled in.
            CurrentPassword = string.Empty;
            NewPassword = string.Empty;
            NewPasswordConfirm = string.Empty;
        }

        private string _currentPassword;
        /// <summary>
        /// get or set current password
        /// </summary>
        public string CurrentPassword
        {
            get
            {
                return _currentPassword;
            }
            set
            {
                SetPropertyAndNotify(ref _currentPassword, value);
            }
        }

        private string _newPassword;
        /// <summary>
        /// get or set new password
        /// </summary>
        public string NewPassword
        {
            get
            {
                return _newPassword;
            }
            set
            {
                SetPropertyAndNotify(ref _newPassword, value);
            }
        }

        private string _newPasswordConfirm;
        /// <summary>
        /// get or set new password confirmation
        /// </summary>
        public string NewPasswordConfirm
        {
            get
            {
                return _newPasswordConfirm;
            }
            set
            {
                SetPropertyAndNotify(ref _newPasswordConfirm, value);
            }
        }

        /// <summary>
        /// Get apply command
        /// </summary>
        public DelegateCommand ApplyCommand
        {
            get
            {
                return new DelegateCommand((param) =>
                {
                    // The typed current password is compared directly with the Password value that
                    // the provider returned for this user.
                    if (CurrentPassword != CurrentUser.Password)
                    {
                        DialogService.ShowWarningDialog(SiteCode.ChangePassword, "MSG_0099_CurentPasswordNotMatch");
                        return;
                    }
                    if (NewPassword != NewPasswordConfirm)
                    {
                        DialogService.ShowWarningDialog(SiteCode.ChangePassword, "MSG_0100_NewPasswordNotMatch");
                        return;
                    }

                    // The change is made on a new User built from CurrentUser, so CurrentUser
                    // keeps its old password if the update fails.
                    var changedUser = new User(CurrentUser);
                    changedUser.Password = NewPassword;

                    IDictionary<User, Exception> updateResult = null;
                    try
                    {
                        // Exceptions thrown by the provider are logged and shown as a generic
                        // failure. Per-user rejections come back in the returned dictionary
                        // instead.
                        updateResult = _authProvider.UpdateUsers(new[] { changedUser }, false);
                    }
                    catch (Exception e)
                    {
                        _log.Error("Failed to change password", e);
                        DialogService.ShowErrorDialog(SiteCode.ChangePassword, "MSG_0102_PasswordChangeFailed");
                        return;
                    }

                    // A non-empty dictionary means the single submitted user was rejected, so only
                    // its first entry is inspected.
                    if (updateResult.Count > 0)
                    {
                        // If the stored exception is not an InvalidUserException, the
                        // null-conditional yields null and the default branch reports a generic
                        // failure.
                        switch ((updateResult.First().Value as InvalidUserException)?.InvalidReason)
                        {
                            case UserInvalidReason.EmptyPassword:
                                DialogService.ShowWarningDialog(SiteCode.ChangePassword, "MSG_0032_InputPassword");
                                break;
                            case UserInvalidReason.PasswordContainsProhibitedCharacter:
                                DialogService.ShowWarningDialog(SiteCode.ChangePassword, "MSG_0007_InvalidPassword");
                                break;
                            default:
                                DialogService.ShowErrorDialog(SiteCode.ChangePassword, "MSG_0102_PasswordChangeFailed");
                                break;
                        }
                        return;
                    }

                    DialogService.ShowInformationDialog("MSG_0101_PasswordChangeSuccess");

                    // This is reached only after a successful update. It closes the modal dialog
                    // with a true result.
                    _ownerWindow.DialogResult = true;

                },
                                      (o) => { return canApply(); });
            }
        }

        private bool canApply()
        {
            // Null and empty count the same. For example, "old", "new" and "" leave the command
            // disabled.
            return (!string.IsNullOrEmpty(CurrentPassword) && !string.IsNullOrEmpty(NewPassword) && !string.IsNullOrEmpty(NewPasswordConfirm));
        }
    }
}
