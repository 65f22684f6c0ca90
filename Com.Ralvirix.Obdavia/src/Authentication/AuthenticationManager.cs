using System;
using System.IO;
using System.Reflection;
using System.Windows;
using Com.Ralvirix.Obdavia.Authentication.AuthenticationProvider;
using Com.Ralvirix.Obdavia.Authentication.AuthenticationProvider.Ldap;
using Com.Ralvirix.Obdavia.Authentication.AuthenticationProvider.Local;
using Com.Ralvirix.Obdavia.Authentication.AuthenticationProvider.None;
using Com.Ralvirix.Obdavia.Service;
using Com.Ralvirix.Obdavia.Utility.Constants;
using Com.Ralvirix.Obdavia.Utility.Helper;
using log4net;

namespace Com.Ralvirix.Obdavia.Authentication
{
    /// <summary>
    /// Holds the authentication setting (SETTING_FOLDER/AuthMethodSetting.dat) and the session of
    /// the logged-in user, and runs the login. Not to be confused with System.Net.AuthenticationManager.
    /// </summary>
    public sealed class AuthenticationManager
    {
        private static readonly ILog _log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        private static readonly string DATA_FILE_PATH = Path.Combine(CommonConstants.SETTING_FOLDER, "AuthMethodSetting.dat");
        private static readonly AuthenticationManager _instance = new AuthenticationManager();

        private static IDialogService _dialogService;
        private AuthSetting _authSetting;

        private AuthenticationManager()
        {
        }

        public static AuthenticationManager Instance
        {
            get { return _instance; }
        }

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
        /// Raised when a login has started a new session.
        /// </summary>
        public event SessionChangedEventHandler SessionChanged;

        /// <summary>
        /// Session of the logged-in user; null before the first login.
        /// </summary>
        public LoginSession CurrentSession { get; private set; }

        /// <summary>
        /// The stored setting, read on first use (no file: no authentication). The getter returns
        /// a copy, so edits reach the stored setting only through the setter, which validates the
        /// setting with its provider first and then saves it.
        /// </summary>
        /// <exception cref="InvalidAuthSettingException">the setting or the users it needs are missing or invalid
        /// (InvalidLdapSettingException, LocalAdminNotExistException, LdapAdminNotExistException)</exception>
        public AuthSetting AuthSetting
        {
            get
            {
                if (_authSetting == null)
                {
                    _authSetting = SecureSerializer.Deserialize<AuthSetting>(DATA_FILE_PATH) ?? new AuthSetting();
                }
                return new AuthSetting(_authSetting);
            }
            set
            {
                var setting = new AuthSetting(value);
                CreateAuthenticationProvider(setting).ValidateAuthSetting(setting);
                SecureSerializer.Serialize(setting, DATA_FILE_PATH);
                _authSetting = setting;
                _log.Info("Authentication method is set to " + setting.AuthMethod);
            }
        }

        public static IAuthenticationProvider CreateAuthenticationProvider(AuthSetting authSetting)
        {
            switch (authSetting.AuthMethod)
            {
                case AuthMethod.Local:
                    return new LocalAuthenticationProvider();
                case AuthMethod.Ldap:
                    return new LdapAuthenticationProvider(authSetting.LdapSetting);
                default:
                    return new NoneAuthenticationProvider();
            }
        }

        /// <summary>
        /// Logs in with the stored setting and starts a new session. Without authentication the
        /// built-in user is logged in at once; otherwise the login dialog stays open until the
        /// provider accepts a credential or the operator cancels. At start-up, when the directory
        /// server cannot be reached, the operator may log in as a local user instead.
        /// </summary>
        /// <returns>the new session, or null when the login was cancelled</returns>
        public LoginSession Login(bool isStartup, Window owner)
        {
            return LoginWithDialog(isStartup, (tryLogin) => LoginView.ShowLoginDialog(owner, tryLogin));
        }

        /// <summary>
        /// Login as above; showLoginDialog shows the login dialog with the given login attempt and
        /// returns whether it was closed by an accepted login.
        /// </summary>
        public LoginSession LoginWithDialog(bool isStartup, Func<TryLoginDelegate, bool> showLoginDialog)
        {
            var authSetting = AuthSetting;
            var provider = CreateAuthenticationProvider(authSetting);
            User loginUser = null;

            if (authSetting.AuthMethod == AuthMethod.None)
            {
                provider.Authenticate(new Credential(string.Empty, string.Empty), out loginUser);
            }
            else if (!showLoginDialog((credential) =>
                {
                    try
                    {
                        User user;
                        // A read account written with $login reads the directory's users (to
                        // find an administrator) with the credential that was typed.
                        var ldapProvider = provider as LdapAuthenticationProvider;
                        if (ldapProvider != null)
                        {
                            ldapProvider.AlternateCredentialSupplier = () => credential;
                        }
                        if (provider.Authenticate(credential, out user))
                        {
                            loginUser = user;
                            return new LoginDialogBehavior(true, false, false);
                        }
                        DialogService.ShowWarningDialog(SiteCode.Authentication, "MSG_0003_UserLoginAuthenticationError");
                        return new LoginDialogBehavior(false, false, true);
                    }
                    catch (Exception ex) when (provider is LdapAuthenticationProvider)
                    {
                        _log.Warn("Failed to authenticate by the directory server", ex);
                        DialogService.ShowErrorDialog(SiteCode.Authentication, "MSG_0002_AuthenticationServerConnectionError");
                        if (isStartup && DialogService.ShowYesNoDialog("OBDAVIA_MSG_0138_ConfirmLoginByLocalUser"))
                        {
                            authSetting.AuthMethod = AuthMethod.Local;
                            provider = CreateAuthenticationProvider(authSetting);
                        }
                        return new LoginDialogBehavior(false, false, true);
                    }
                }))
            {
                _log.Info("Login cancelled");
                return null;
            }

            CurrentSession = new LoginSession(loginUser, authSetting);
            _log.Info(string.Format("Login by [{0}] ({1}, {2})", loginUser.UserName, loginUser.Authority, authSetting.AuthMethod));
            SessionChanged?.Invoke(this, new SessionChangedEventArgs(CurrentSession));
            return CurrentSession;
        }
    }
}
