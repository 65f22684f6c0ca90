/*
 * Edits the authentication settings and applies them to the AuthenticationManager singleton. It
 * reads the manager's current AuthSetting once, in the constructor, and every bound property reads
 * from or writes to that object or its LdapSetting. After each write, updateExecutableOperation
 * recomputes whether the user management command is available. ApplyCommand hands the setting back
 * to the manager, closes the dialog on success, and turns the manager's exceptions into warnings
 * or an offer to create a missing administrator. ManageUserCommand opens user management for the
 * current, possibly unapplied, setting.
 */
using log4net;
using System;
using System.Windows;
using Com.Ralvirix.Obdavia.Authentication.AuthenticationProvider;
using Com.Ralvirix.Obdavia.Authentication.AuthenticationProvider.Ldap;
using Com.Ralvirix.Obdavia.Authentication.AuthenticationProvider.Local;
using Com.Ralvirix.Obdavia.Authentication.UserManagement;
using Com.Ralvirix.Obdavia.ViewModel;
using Com.Ralvirix.Obdavia.Service;

namespace Com.Ralvirix.Obdavia.Authentication
{
    /// <summary>
    /// ViewModel for Auth Setting
    /// </summary>
    public class AuthSettingViewModel : ViewModelBase
    {
        private static readonly ILog _log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// The field is static, so the dialog service assigned or lazily created through any
        /// instance is shared by every instance of this view model.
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
        /// This is the object that every LDAP property edits. ApplyCommand and ManageUserCommand
        /// both pass it on as it stands.
        /// </summary>
        private AuthSetting _authSetting = null;
        private readonly Window _ownerWindow;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="window">owner window</param>
        public AuthSettingViewModel(Window window)
        {
            _ownerWindow = window;
            _authSetting = AuthenticationManager.Instance.AuthSetting;
            // The flag is computed here as well as in each setter, so the user management button
            // starts in the right state before any edit.
            updateExecutableOperation();
        }

        private bool _canAdminstrateUsers = false;
        /// <summary>
        /// get or set able to execute user management operation
        /// </summary>
        public bool CanAdminstrateUsers
        {
            get
            {
                return _canAdminstrateUsers;
            }
            set
            {
                SetPropertyAndNotify(ref _canAdminstrateUsers, value);
            }
        }

        /// <summary>
        /// get or set Auth method
        /// </summary>
        public AuthMethod AuthMethod
        {
            get
            {
                return _authSetting.AuthMethod;
            }
            set
            {
                // The property change is passed to SetPropertyAndNotify as a target object plus a
                // property name, not a backing field. The availability flag is refreshed
                // afterwards because it depends on the method chosen here.
                SetPropertyAndNotify(_authSetting, "AuthMethod", value);
                updateExecutableOperation();
            }
        }

        /// <summary>
        /// get or set host name
        /// </summary>
        public string LdapHostName
        {
            get
            {
                return _authSetting.LdapSetting.HostName;
            }
            set
            {
                // Each LDAP setter uses the same pattern: update LdapSetting by name, then
                // re-evaluate the flag, because IsValid may depend on any of these fields.
                SetPropertyAndNotify(_authSetting.LdapSetting, "HostName", value);
                updateExecutableOperation();
            }
        }

        /// <summary>
        /// get or set port
        /// </summary>
        public int LdapPort
        {
            get
            {
                return _authSetting.LdapSetting.Port;
            }
            set
            {
                SetPropertyAndNotify(_authSetting.LdapSetting, "Port", value);
                updateExecutableOperation();
            }
        }

        /// <summary>
        /// get or set secure connection switch
        /// </summary>
        public bool LdapUseSecureConnection
        {
            get
            {
                return _authSetting.LdapSetting.UseSecureConnection;
            }
            set
            {
                SetPropertyAndNotify(_authSetting.LdapSetting, "UseSecureConnection", value);

                updateExecutableOperation();
            }
        }

        /// <summary>
        /// get or set referral chasing switch
        /// </summary>
        public bool LdapReferralChasing
        {
            get
            {
                return _authSetting.LdapSetting.ReferralChasing;
            }
            set
            {
                SetPropertyAndNotify(_authSetting.LdapSetting, "ReferralChasing", value);
                updateExecutableOperation();
            }
        }

        /// <summary>
        /// get or set user id
        /// </summary>
        public string LdapUserId
        {
            get
            {
                return _authSetting.LdapSetting.UserId;
            }
            set
            {
                SetPropertyAndNotify(_authSetting.LdapSetting, "UserId", value);
                updateExecutableOperation();
            }
        }

        /// <summary>
        /// get or set password
        /// </summary>
        public string LdapPassword
        {
            get
            {
                return _authSetting.LdapSetting.Password;
            }
            set
            {
                SetPropertyAndNotify(_authSetting.LdapSetting, "Password", value);
                updateExecutableOperation();
            }
        }

        /// <summary>
        /// get or set domain name
        /// </summary>
        public string LdapDomainName
        {
            get
            {
                return _authSetting.LdapSetting.DomainName;
            }
            set
            {
                SetPropertyAndNotify(_authSetting.LdapSetting, "DomainName", value);
                updateExecutableOperation();
            }
        }

        /// <summary>
        /// get or set base dn
        /// </summary>
        public string LdapBaseDN
        {
            get
            {
                return _authSetting.LdapSetting.BaseDN;
            }
            set
            {
                SetPropertyAndNotify(_authSetting.LdapSetting, "BaseDN", value);
                updateExecutableOperation();
            }
        }

        /// <summary>
        /// get or set additional filter
        /// </summary>
        public string LdapAdditionalFilter
        {
            get
            {
                return _authSetting.LdapSetting.AdditionalFilter;
            }
            set
            {
                SetPropertyAndNotify(_authSetting.LdapSetting, "AdditionalFilter", value);
                updateExecutableOperation();
            }
        }

        /// <summary>
        /// get or set login attribute name
        /// </summary>
        public string LdapLoginAttributeName
        {
            get
            {
                return _authSetting.LdapSetting.LoginAttributeName;
            }
            set
            {
                SetPropertyAndNotify(_authSetting.LdapSetting, "LoginAttributeName", value);
                updateExecutableOperation();
            }
        }

        private void updateExecutableOperation()
        {
            // User management is offered only for a valid setting with a real method. For example,
            // AuthMethod.None gives false even when IsValid is true.
            CanAdminstrateUsers = _authSetting.IsValid && _authSetting.AuthMethod != AuthMethod.None;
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
                    try
                    {
                        // The manager's setter may reject the setting by throwing one of the
                        // exceptions caught below. In that case the next line does not run and the
                        // dialog stays open.
                        AuthenticationManager.Instance.AuthSetting = _authSetting;
                        // Setting DialogResult on the modal window closes it and makes ShowDialog
                        // return true.
                        _ownerWindow.DialogResult = true;
                    }
                    catch (InvalidLdapSettingException e)
                    {
                        // Four of the reasons become a specific warning. Any other reason goes to
                        // the default branch.
                        switch (e.InvalidReason)
                        {
                            case LdapSettingInvalidReason.BaseDNEmpty: DialogService.ShowWarningDialog(SiteCode.Authentication, "MSG_0026_InputBaseDN"); break;
                            case LdapSettingInvalidReason.HostNameEmpty: DialogService.ShowWarningDialog(SiteCode.Authentication, "MSG_0024_InputServername"); break;
                            case LdapSettingInvalidReason.HostNameContainsProhibitedCharacter: DialogService.ShowWarningDialog(SiteCode.Authentication, "MSG_0025_InvalidServername"); break;
                            case LdapSettingInvalidReason.LoginAttributeNameEmpty: DialogService.ShowWarningDialog(SiteCode.Authentication, "MSG_0148_InputLoginAttributeName"); break;
                            // This rethrows the original exception, so reasons without a message
                            // are not hidden.
                            default: throw;
                        }
                    }
                    catch (LocalAdminNotExistException)
                    {
                        // The setting was rejected because the chosen method has no administrator.
                        // If the user agrees, user management opens so one can be created, and the
                        // settings dialog stays open so Apply can be pressed again.
                        if (DialogService.ShowYesNoDialog("MSG_0146_LocalAdminNotExistConfirm"))
                        {
                            // A new AuthSetting is built from the edited one with AuthMethod
                            // forced to Local, so the provider targets the local user store rather
                            // than whatever the edited setting holds.
                            var authSetting = new AuthSetting(_authSetting) { AuthMethod = AuthMethod.Local };

                            showUserManagementView(AuthenticationManager.CreateAuthenticationProvider(authSetting));
                        }
                    }
                    catch (LdapAdminNotExistException)
                    {
                        if (DialogService.ShowYesNoDialog("MSG_0147_LdapAdminNotExistConfirm"))
                        {
                            // This is the same as the local case but forces Ldap, so users are
                            // managed against the directory settings being edited.
                            var authSetting = new AuthSetting(_authSetting) { AuthMethod = AuthMethod.Ldap };

                            showUserManagementView(AuthenticationManager.CreateAuthenticationProvider(authSetting));
                        }
                    }
                });
            }
        }

        private void showUserManagementView(IAuthenticationProvider authProvider)
        {
            // The provider argument is created by the caller before this try block, so only
            // failures while showing or running the user management dialog end up in this handler.
            try
            {
                UserManagementView.ShowUserManagementDialog(_ownerWindow, authProvider);
            }
            catch (Exception ex)
            {
                _log.Warn(ex);
                // Any failure is reported as a connection error to the authentication server after
                // the details are logged.
                DialogService.ShowErrorDialog(SiteCode.Authentication, "MSG_0002_AuthenticationServerConnectionError");
            }
        }

        /// <summary>
        /// Get manage user command
        /// </summary>
        public DelegateCommand ManageUserCommand
        {
            get
            {
                return new DelegateCommand((param) =>
                {
                    // There is no can-execute predicate here; availability is exposed separately
                    // through CanAdminstrateUsers.
                    showUserManagementView(AuthenticationManager.CreateAuthenticationProvider(_authSetting));
                });
            }
        }

    }
}
