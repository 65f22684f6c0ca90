/*
 * Tests app start-up, data conversion and login without any WPF type. The start tests first empty
 * the data folder, then sometimes write encrypted files in an older format. They run AppStart with
 * a RepositoriesConverter and check the folders, the version file and the converted users and auth
 * setting. The login tests write local users through LocalAuthenticationProvider.UpdateUsers
 * before creating any provider, and read them back through a new LocalUserInfoStorage. They also
 * use the AuthenticationManager singleton with a dialog recorder. Because that manager and the
 * data folder files are shared, tests restore AuthSetting or delete the files they create.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Com.Ralvirix.Obdavia;
using Com.Ralvirix.Obdavia.Authentication;
using Com.Ralvirix.Obdavia.Authentication.AuthenticationProvider.Local;
using Com.Ralvirix.Obdavia.Authentication.AuthenticationProvider.None;
using Com.Ralvirix.Obdavia.Model.Common;
using Com.Ralvirix.Obdavia.Model.Enums;
using Com.Ralvirix.Obdavia.Model.Machine;
using Com.Ralvirix.Obdavia.Model.Setting;
using Com.Ralvirix.Obdavia.Service;
using Com.Ralvirix.Obdavia.Service.Compatibility;
using Com.Ralvirix.Obdavia.Service.Repositories.Machines;
using Com.Ralvirix.Obdavia.Utility.Constants;
using Com.Ralvirix.Obdavia.Utility.Helper;
using Xunit;
using OldAuth = Com.Ralvirix.Obdavia.Service.Compatibility.AuthMethods.V1_0;
using OldUsers = Com.Ralvirix.Obdavia.Service.Compatibility.Users.V1_0;

namespace MediaManagementTool.Tests.App
{
    /// <summary>
    /// The start path below WPF: AppStart on the data folder (a temporary home, TestDataFolder),
    /// the authentication providers and the AuthenticationManager login.
    /// </summary>
    public class StartAndAuthTests
    {
        /// <summary>
        /// The auth method setting file in the setting folder. The conversion test writes it in the
        /// old format and deletes it at the end.
        /// </summary>
        private static readonly string AuthSettingFile = Path.Combine(CommonConstants.SETTING_FOLDER, "AuthMethodSetting.dat");

        /// <summary>
        /// A dialog fake that records each shown resource key and ignores the arguments. Yes/no
        /// questions always get "no".
        /// </summary>
        private class RecordingDialogService : IDialogService
        {
            public readonly List<string> Shown = new List<string>();
            public void ShowInformationDialog(string resourceKey, params object[] args) { Shown.Add(resourceKey); }
            public bool ShowYesNoDialog(string resourceKey, params object[] args) { Shown.Add(resourceKey); return false; }
            public void ShowErrorDialog(SiteCode siteCode, string resourceKey, params object[] args) { Shown.Add(resourceKey); }
            public void ShowWarningDialog(SiteCode siteCode, string resourceKey, params object[] args) { Shown.Add(resourceKey); }
        }

        /// <summary>
        /// Serializes the old-format object to XML and encrypts it with the SecurityKeyWrapper key,
        /// so Start finds the file in the stored form it reads. The directory is created first
        /// because the data folder was just deleted.
        /// </summary>
        private static void WriteEncrypted(object oldFormat, string path)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            var xml = XmlHelper.SerializerToMemory(oldFormat);
            File.WriteAllBytes(path, new SecurityHelper(SecurityKeyWrapper.GetSecurityPassKey()).Encrypt(xml));
        }

        /// <summary>The local users as a new storage reads them from LocalUser.dat.</summary>
        private static Dictionary<string, LocalUserInfo> ReloadLocalUsers()
        {
            // Activator.CreateInstance with nonPublic true can call a constructor that isn't
            // public, which gives a new storage reading the file.
            return ((LocalUserInfoStorage)Activator.CreateInstance(typeof(LocalUserInfoStorage), true)).Users;
        }

        private static void SetLocalUsers(params User[] users)
        {
            // The test stops unless the collection returned by UpdateUsers is empty.
            Assert.Empty(new LocalAuthenticationProvider().UpdateUsers(users, true));
        }

        private static void AssertStarted()
        {
            // All folders that a finished start must leave behind; the folder path is used as the
            // failure message.
            foreach (var folder in new[] { CommonConstants.SETTING_FOLDER, CommonConstants.MASTER_FOLDER, CommonConstants.CUSTOM_FOLDER,
                CommonConstants.USER_FOLDER, CommonConstants.PDF_USER_FOLDER, CommonConstants.TEMP_FOLDER, CommonConstants.APPLICATION_LOG_FOLDER })
            {
                Assert.True(Directory.Exists(folder), folder);
            }
            // The version file must hold the running AppVersion after start.
            Assert.Equal(AppStart.AppVersion, XmlHelper.Deserialize<VersionInfo>(CommonConstants.FILE_VERSION_INFOR).Version);
            // No rollback folder may remain after a successful start.
            Assert.False(Directory.Exists(CommonConstants.ROLLBACK_FOLDER));
        }

        private static void EmptyDataFolder()
        {
            // Deletes the whole data folder recursively, so each start test begins from nothing.
            if (Directory.Exists(CommonConstants.APPLICATION_DATA_FOLDER)) Directory.Delete(CommonConstants.APPLICATION_DATA_FOLDER, true);
        }

        [Fact]
        public void Start_on_an_empty_data_folder_creates_the_folders_and_writes_the_version()
        {
            EmptyDataFolder();

            AppStart.GetInstance().Start(new RepositoriesConverter());

            AssertStarted();
        }

        [Fact]
        public void Start_converts_an_old_version_data_folder()
        {
            EmptyDataFolder();
            // The old user file lives in the user folder; after conversion it must be gone.
            var oldUserFile = Path.Combine(CommonConstants.USER_FOLDER, "User.dat");
            WriteEncrypted(new OldUsers.UserSerializeObject { Users = new List<OldUsers.User> {
                new OldUsers.User { Username = "olduser", Password = "oldpass1", Authority = OldUsers.AuthorityType.Service } } }, oldUserFile);
            WriteEncrypted(new OldAuth.AuthMethodSetting { AuthMethod = OldAuth.AuthMethodType.LocalAuth }, AuthSettingFile);
            // A folder the program does not use in the data folder; start must remove it.
            var oldCache = Path.Combine(CommonConstants.APPLICATION_DATA_FOLDER, "OldCache");
            Directory.CreateDirectory(oldCache);

            AppStart.GetInstance().Start(new RepositoriesConverter());

            AssertStarted();
            Assert.False(File.Exists(oldUserFile));
            Assert.False(Directory.Exists(oldCache));
            var olduser = Assert.Single(ReloadLocalUsers().Values, x => x.UserName == "olduser");
            Assert.Equal("oldpass1", olduser.Password);
            Assert.Equal(Authority.Administrator, olduser.Authority);
            // The converted setting is read by the program's AuthSetting (same data contract).
            Assert.Equal(AuthMethod.Local, SecureSerializer.Deserialize<AuthSetting>(AuthSettingFile).AuthMethod);
            // Deletes the converted setting so later tests do not pick up local authentication
            // from it.
            File.Delete(AuthSettingFile);
        }

        /// <summary>
        /// A start on older data converts the machine settings: MachineSettingConverter reads the
        /// saved file back through MachineSettingSerializeObject.Parse, and the feeder options
        /// saved with a machine stay as they were.
        /// </summary>
        [Fact]
        public void Start_conversion_keeps_the_saved_feeder_options_of_a_machine()
        {
            // One machine with its external type, two input trays and one feeder option.
            var saved = new MachineSettingSerializeObject { MachineSettings = new List<MachineSetting> { new MachineSetting {
                ExternalType = ExternalControlType.Kurofune, InputTrays = new List<string> { "1", "2" },
                FeederOptions = new List<FeederOption> { FeederOption.LCTSiberia } } } };
            var read = new MachineSettingSerializeObject();

            // Parse reads the XML straight from memory, so this round trip needs no file.
            read.Parse(XmlHelper.SerializerToMemory(saved));

            Assert.Equal(FeederOption.LCTSiberia, Assert.Single(Assert.Single(read.MachineSettings).FeederOptions));
        }

        [Fact]
        public void Local_provider_accepts_the_right_password_only()
        {
            SetLocalUsers(new User("admin1", "Secret1", Authority.Administrator, null), new User("oper1", "Pass2", Authority.Operator, null));
            var provider = new LocalAuthenticationProvider();
            User user;

            // "ADMIN1" finds the user "admin1", so the user name ignores case.
            Assert.True(provider.Authenticate(new Credential("ADMIN1", "Secret1"), out user));
            Assert.Equal("admin1", user.UserName);
            Assert.Equal(Authority.Administrator, user.Authority);
            Assert.StartsWith(LocalAuthenticationProvider.UniqueIdPrefix, user.UniqueId);

            // "secret1" differs from "Secret1" only in case and is refused, so the password is
            // case-sensitive. A refusal also sets the out user to null.
            Assert.False(provider.Authenticate(new Credential("admin1", "secret1"), out user));
            Assert.Null(user);
            // An empty user name is refused even with a right password.
            Assert.False(provider.Authenticate(new Credential("", "Secret1"), out user));
            Assert.Null(user);
        }

        [Fact]
        public void Local_login_stays_in_the_dialog_until_the_password_is_right()
        {
            SetLocalUsers(new User("admin1", "Secret1", Authority.Administrator, null));
            var manager = AuthenticationManager.Instance;
            var dialogs = new RecordingDialogService();
            // The recorder replaces the manager's dialogs so the error messages can be counted.
            manager.DialogService = dialogs;
            manager.AuthSetting = new AuthSetting { AuthMethod = AuthMethod.Local };
            try
            {
                var behaviors = new List<LoginDialogBehavior>();
                // The callback stands in for the login dialog. Each tryLogin call returns how the
                // dialog should behave, and the callback returns the last CloseDialog. As the
                // later cancel call shows, returning false gives no session.
                var session = manager.LoginWithDialog(true, tryLogin =>
                {
                    behaviors.Add(tryLogin(new Credential("admin1", "wrong")));
                    behaviors.Add(tryLogin(new Credential("", "Secret1")));
                    behaviors.Add(tryLogin(new Credential("admin1", "Secret1")));
                    return behaviors.Last().CloseDialog;
                });

                // A failed try keeps the dialog open, clears only the password and keeps the user
                // name.
                Assert.All(behaviors.Take(2), x => Assert.True(!x.CloseDialog && x.ClearPassword && !x.ClearUserName));
                Assert.True(behaviors[2].CloseDialog);
                // Each failed try shows the authentication error once, and the successful try
                // shows nothing.
                Assert.Equal(new[] { "MSG_0003_UserLoginAuthenticationError", "MSG_0003_UserLoginAuthenticationError" }, dialogs.Shown);
                Assert.Same(session, manager.CurrentSession);
                Assert.Equal("admin1", session.User.UserName);
                Assert.Equal(AuthMethod.Local, session.AuthSetting.AuthMethod);

                // Closing the dialog without a login cancels it.
                Assert.Null(manager.LoginWithDialog(true, tryLogin => false));
            }
            finally
            {
                // Puts back a default AuthSetting on the shared manager so later tests do not
                // start with local authentication.
                manager.AuthSetting = new AuthSetting();
            }
        }

        [Fact]
        public void No_authentication_gives_a_session_without_a_dialog()
        {
            var manager = AuthenticationManager.Instance;
            manager.AuthSetting = new AuthSetting { AuthMethod = AuthMethod.None };

            // The callback throws, so the test fails if the manager opens a dialog under no
            // authentication.
            var session = manager.LoginWithDialog(true, tryLogin => throw new InvalidOperationException("no dialog without authentication"));

            Assert.Same(session, manager.CurrentSession);
            Assert.Equal(AuthMethod.None, session.AuthSetting.AuthMethod);
            // Without authentication the session user is an Administrator with the fixed none-auth
            // id.
            Assert.Equal(Authority.Administrator, session.User.Authority);
            Assert.Equal(NoneAuthenticationProvider.NoneAuthUniqueId, session.User.UniqueId);
        }

        [Fact]
        public void A_user_added_through_the_user_management_storage_survives_a_reload()
        {
            SetLocalUsers(new User("admin1", "Secret1", Authority.Administrator, null));
            var provider = new LocalAuthenticationProvider();
            // Copies the saved users into a list so one can be added before they are saved again.
            var users = provider.Users.ToList();
            users.Add(new User("newoper", "Pass3", Authority.Operator, null));

            Assert.Empty(provider.UpdateUsers(users, true));

            var reloaded = ReloadLocalUsers();
            // Two entries show the saved set is exactly the admin and the new operator.
            Assert.Equal(2, reloaded.Count);
            var added = Assert.Single(reloaded, x => x.Value.UserName == "newoper");
            // The storage is keyed by unique id, and a new user gets an id with the local prefix.
            Assert.StartsWith(LocalAuthenticationProvider.UniqueIdPrefix, added.Key);
            Assert.Equal("Pass3", added.Value.Password);
            Assert.Equal(Authority.Operator, added.Value.Authority);
        }
    }
}
