/*
 * Each test resets the shared state through Prepare. Prepare rewrites the version data, turns
 * authentication off so the local users can be replaced without an administrator check, and then
 * sets the method under test. Manager is the process-wide singleton, so tests that leave
 * authentication on turn it off in a finally block; otherwise later tests in the DataFolder
 * collection would inherit it. NextStart and ReloadLocalUsers build new instances through
 * non-public constructors. They read back what was written to disk, which is how the tests check
 * that settings and users persist.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Com.Ralvirix.Obdavia;
using Com.Ralvirix.Obdavia.Authentication;
using Com.Ralvirix.Obdavia.Authentication.AuthenticationProvider.Ldap;
using Com.Ralvirix.Obdavia.Authentication.AuthenticationProvider.Local;
using Com.Ralvirix.Obdavia.Service;
using Com.Ralvirix.Obdavia.Service.Compatibility;
using Com.Ralvirix.Obdavia.Service.Repositories.VersionInfo;
using Xunit;

namespace MediaManagementTool.Tests.Jobs
{
    /// <summary>
    /// Jobs 22 (authentication setting, user management) and 23 (change password), and the login
    /// of the next start. Their view models hold a WPF Window, so the tests enter at what their
    /// Apply commands call: the AuthenticationManager.AuthSetting setter and provider.UpdateUsers.
    /// The LDAP server path (LdapClient) is not run: Mono cannot bind an LdapConnection.
    /// </summary>
    [Collection("DataFolder")]
    public class AuthJobTests
    {
        /// <summary>
        /// Shared with the code under test, so any setting left on it carries into the next test.
        /// </summary>
        private static readonly AuthenticationManager Manager = AuthenticationManager.Instance;

        /// <summary>
        /// Records the resource key of each dialog instead of showing it. The yes/no dialog always
        /// answers no.
        /// </summary>
        private class RecordingDialogService : IDialogService
        {
            public readonly List<string> Shown = new List<string>();
            public void ShowInformationDialog(string resourceKey, params object[] args) { Shown.Add(resourceKey); }
            public bool ShowYesNoDialog(string resourceKey, params object[] args) { Shown.Add(resourceKey); return false; }
            public void ShowErrorDialog(SiteCode siteCode, string resourceKey, params object[] args) { Shown.Add(resourceKey); }
            public void ShowWarningDialog(SiteCode siteCode, string resourceKey, params object[] args) { Shown.Add(resourceKey); }
        }

        private static AuthSetting Ldap()
        {
            return new AuthSetting { AuthMethod = AuthMethod.Ldap, LdapSetting = new LdapAuthSetting {
                HostName = "ldap.example.local", BaseDN = "dc=example,dc=local", LoginAttributeName = "uid" } };
        }

        /// <summary>
        /// The data folder as a start of this version leaves it (other tests write other data versions); with
        /// authentication off, the local users are replaced by these; then the method is applied.
        /// </summary>
        private static void Prepare(AuthMethod method, params User[] localUsers)
        {
            new Repository(AppStart.AppVersion).Create(AppStart.AppVersion);
            // Authentication has to be off here. With it on, a user list without an administrator
            // can be refused, as The_last_administrator_is_kept_while_authentication_is_on shows.
            Manager.AuthSetting = new AuthSetting();
            // UpdateUsers returns an entry for each user it refused, so an empty result means
            // every user was stored.
            Assert.Empty(new LocalAuthenticationProvider().UpdateUsers(localUsers, true));
            // The method is set after the users are stored, so a method that needs an
            // administrator finds the one just written.
            Manager.AuthSetting = new AuthSetting { AuthMethod = method };
        }

        private static User[] AdminAndOperator()
        {
            // Local users pass null as the last argument, while the LDAP user passes ToUniqueId.
            return new[] { new User("admin1", "Secret1", Authority.Administrator, null), new User("oper1", "Pass2", Authority.Operator, null) };
        }

        /// <summary>The next start: AppStart on the data folder, then a new manager that reads AuthMethodSetting.dat.</summary>
        private static AuthenticationManager NextStart()
        {
            AppStart.GetInstance().Start(new RepositoriesConverter());
            // Calls the non-public constructor to get a separate manager instead of Manager, so
            // the setting comes from the file and not from memory.
            return (AuthenticationManager)Activator.CreateInstance(typeof(AuthenticationManager), true);
        }

        private static Dictionary<string, LocalUserInfo> ReloadLocalUsers()
        {
            // A new storage instance built through its non-public constructor, so the users come
            // from disk. The dictionary is keyed by UniqueId, as the lookups below use it.
            return ((LocalUserInfoStorage)Activator.CreateInstance(typeof(LocalUserInfoStorage), true)).Users;
        }

        [Fact]
        public void Authentication_setting_is_saved_and_the_next_start_logs_in_with_it()
        {
            Prepare(AuthMethod.None, AdminAndOperator());
            // An LDAP administrator as user management keeps it: the server lists the name, the tool keeps the authority.
            Assert.Empty(new LdapAuthenticationProvider(Ldap().LdapSetting).UpdateUsers(
                new[] { new User("ldapadmin", "", Authority.Administrator, LdapAuthenticationProvider.ToUniqueId("ldapadmin")) }, true));
            try
            {
                // Local is accepted because Prepare stored admin1 as an administrator.
                Manager.AuthSetting = new AuthSetting { AuthMethod = AuthMethod.Local };
                var next = NextStart();
                Assert.Equal(AuthMethod.Local, next.AuthSetting.AuthMethod);
                // The callback gets a tryLogin function. Returning the CloseDialog of its result
                // ends the dialog, and the session of that login is returned.
                var session = next.LoginWithDialog(true, tryLogin => tryLogin(new Credential("oper1", "Pass2")).CloseDialog);
                Assert.Equal("oper1", session.User.UserName);
                Assert.Equal(Authority.Operator, session.User.Authority);

                // Accepted because the LDAP provider already lists ldapadmin as an administrator.
                Manager.AuthSetting = Ldap();
                var read = NextStart().AuthSetting;
                Assert.Equal(AuthMethod.Ldap, read.AuthMethod);
                // Ldap() sets no port, so 389 is the port the saved setting holds without one.
                Assert.Equal(new object[] { "ldap.example.local", 389, "dc=example,dc=local", "uid" },
                    new object[] { read.LdapSetting.HostName, read.LdapSetting.Port, read.LdapSetting.BaseDN, read.LdapSetting.LoginAttributeName });

                // The current setting is read, changed and assigned again, so the LDAP details
                // stay while the method becomes None.
                var none = Manager.AuthSetting;
                none.AuthMethod = AuthMethod.None;
                Manager.AuthSetting = none;
                Assert.Equal(AuthMethod.None, NextStart().AuthSetting.AuthMethod);
            }
            finally
            {
                // Turns authentication off for the next test even after a failed assertion.
                Manager.AuthSetting = new AuthSetting();
            }
        }

        [Fact]
        public void A_method_without_its_administrator_is_refused_and_not_saved()
        {
            // Only an operator is stored locally and the LDAP list is emptied, so neither Local
            // nor LDAP has an administrator.
            Prepare(AuthMethod.None, new User("oper1", "Pass2", Authority.Operator, null));
            Assert.Empty(new LdapAuthenticationProvider(Ldap().LdapSetting).UpdateUsers(new User[0], true));

            // AuthSettingViewModel.ApplyCommand then offers user management (MSG_0146 / MSG_0147).
            Assert.Throws<LocalAdminNotExistException>(() => Manager.AuthSetting = new AuthSetting { AuthMethod = AuthMethod.Local });
            Prepare(AuthMethod.None, AdminAndOperator());
            // The second Prepare adds admin1 locally, but LDAP still has no administrator, so the
            // LDAP setting is refused as well.
            Assert.Throws<LdapAdminNotExistException>(() => Manager.AuthSetting = Ldap());

            // A new start still reads None, so neither refused setting reached the file.
            Assert.Equal(AuthMethod.None, NextStart().AuthSetting.AuthMethod);
        }

        [Fact]
        public void User_management_edits_the_authority_and_removes_a_user_and_the_list_survives_a_reload()
        {
            // Three users, so one can be edited and one removed while admin1 keeps an
            // administrator in the list.
            Prepare(AuthMethod.Local, AdminAndOperator().Concat(new[] { new User("oper2", "Pass3", Authority.Operator, null) }).ToArray());
            try
            {
                // UserManagementViewModel: the users of the setting's provider, edited as a copy (UserEditViewModel), one removed, Apply.
                var provider = AuthenticationManager.CreateAuthenticationProvider(Manager.AuthSetting);
                var users = provider.Users.ToList();
                var index = users.FindIndex(x => x.UserName == "oper1");
                // The copy keeps the user's UniqueId, which the reloaded dictionary is indexed by
                // at the end.
                users[index] = new User(users[index]) { Authority = Authority.Administrator };
                users.RemoveAll(x => x.UserName == "oper2");

                // Passing true with the full edited list replaces the stored list: oper2 is
                // missing from it and is gone after the reload.
                Assert.Empty(provider.UpdateUsers(users, true));

                var reloaded = ReloadLocalUsers();
                Assert.Equal(new[] { "admin1", "oper1" }, reloaded.Values.Select(x => x.UserName).OrderBy(x => x));
                Assert.Equal(Authority.Administrator, reloaded[users[index].UniqueId].Authority);
            }
            finally
            {
                Manager.AuthSetting = new AuthSetting();
            }
        }

        [Fact]
        public void The_last_administrator_is_kept_while_authentication_is_on()
        {
            Prepare(AuthMethod.Local, AdminAndOperator());
            try
            {
                var provider = AuthenticationManager.CreateAuthenticationProvider(Manager.AuthSetting);
                // Only the operator is left, so the list has no administrator.
                var withoutAdmin = provider.Users.Where(x => x.Authority != Authority.Administrator).ToList();

                // UserManagementViewModel.ApplyCommand shows MSG_0029_AdminUserNotExist for this.
                Assert.Throws<LocalAdminNotExistException>(() => provider.UpdateUsers(withoutAdmin, true));
                // The refused update leaves the stored list as it was.
                Assert.Contains(ReloadLocalUsers().Values, x => x.UserName == "admin1");

                // Without authentication the code asks for no administrator.
                Manager.AuthSetting = new AuthSetting();
                // With authentication off, the same list is accepted and replaces both stored
                // users.
                Assert.Empty(provider.UpdateUsers(withoutAdmin, true));
                Assert.Equal("oper1", Assert.Single(ReloadLocalUsers().Values).UserName);
            }
            finally
            {
                Manager.AuthSetting = new AuthSetting();
            }
        }

        [Fact]
        public void Change_password_saves_the_new_password_for_the_next_login()
        {
            Prepare(AuthMethod.Local, AdminAndOperator());
            // Any dialog raised during the login below is only recorded.
            Manager.DialogService = new RecordingDialogService();
            try
            {
                Manager.LoginWithDialog(false, tryLogin => tryLogin(new Credential("oper1", "Pass2")).CloseDialog);
                // ChangePasswordViewModel: the provider of the session's setting and the session's user as stored;
                // the typed current password is checked against its password (MSG_0099 when it differs).
                var session = Manager.CurrentSession;
                var provider = AuthenticationManager.CreateAuthenticationProvider(session.AuthSetting);
                Assert.True(provider.Capabilities.CanEditPassword);
                // Looks up the stored user by the session's UniqueId to get its stored password.
                var current = provider.Users.Single(x => x.UniqueId == session.User.UniqueId);
                Assert.Equal("Pass2", current.Password);

                // Passing false with one user updates only that user. The other stored user stays,
                // so the reload still counts 2.
                Assert.Empty(provider.UpdateUsers(new[] { new User(current) { Password = "NewPass9" } }, false));

                LoginDialogBehavior withOld = null;
                var next = NextStart().LoginWithDialog(true, tryLogin =>
                {
                    // The old password is tried first and its result is kept, to check that it did
                    // not close the dialog. The new password's result then ends the dialog.
                    withOld = tryLogin(new Credential("oper1", "Pass2"));
                    return tryLogin(new Credential("oper1", "NewPass9")).CloseDialog;
                });
                Assert.False(withOld.CloseDialog);
                Assert.Equal(current.UniqueId, next.User.UniqueId);
                Assert.Equal(2, ReloadLocalUsers().Count);
            }
            finally
            {
                Manager.AuthSetting = new AuthSetting();
            }
        }

        [Fact]
        public void Change_password_refuses_an_empty_or_prohibited_password_and_keeps_the_old_one()
        {
            Prepare(AuthMethod.Local, AdminAndOperator());
            try
            {
                var provider = AuthenticationManager.CreateAuthenticationProvider(Manager.AuthSetting);
                var current = provider.Users.Single(x => x.UserName == "oper1");

                // ChangePasswordViewModel shows MSG_0032_InputPassword / MSG_0007_InvalidPassword for these reasons.
                foreach (var refused in new[] { Tuple.Create("", UserInvalidReason.EmptyPassword), Tuple.Create("Paß1", UserInvalidReason.PasswordContainsProhibitedCharacter) })
                {
                    // Each refusal comes back as a single entry whose Value is an
                    // InvalidUserException with the reason; nothing is thrown.
                    var result = provider.UpdateUsers(new[] { new User(current) { Password = refused.Item1 } }, false);
                    Assert.Equal(refused.Item2, Assert.IsType<InvalidUserException>(Assert.Single(result).Value).InvalidReason);
                }
                // Neither refused password was written, so the stored password is still Pass2.
                Assert.Equal("Pass2", ReloadLocalUsers()[current.UniqueId].Password);
            }
            finally
            {
                Manager.AuthSetting = new AuthSetting();
            }
        }
    }
}
