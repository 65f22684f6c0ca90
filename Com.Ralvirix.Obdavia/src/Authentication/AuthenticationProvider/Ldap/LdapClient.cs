/*
 * Checks user passwords against an LDAP directory and lists its login names, using the server,
 * base DN, filter and credential options in an LdapAuthSetting. Each public call opens its own
 * connection through bindLdapConnection and disposes it before returning, so no connection is
 * shared between calls. Authenticate searches with a read credential to find the user's
 * distinguished name, then binds again with the user's password. QueryUserList runs the same
 * search with a wildcard, and both build their filters through generateUserSearchFilter and the
 * nested escaping helpers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.DirectoryServices.Protocols;

using Com.Ralvirix.Obdavia.Authentication.AuthenticationProvider.Ldap;

namespace Com.Ralvirix.Obdavia.Authentication.AuthenticationProvider.Ldap
{
    public class LdapClient
    {
        private static readonly log4net.ILog _log = log4net.LogManager.GetLogger((System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType));

        private static class LdapSanitizer
        {
            public static string EscapeLdapSpecialChars(string str, bool isDn)
            {
                // Puts a backslash before , + " \ < > ; and /, and in the non-DN form also before
                // a leading #, so a,b becomes a\,b and #x becomes \#x.
                return System.Text.RegularExpressions.Regex.Replace(str, isDn ? @"([,\+""\\<>;/])" : @"([,\+""\\<>;/]|^#)", @"\$1");
            }

            public static string EscapeLdapFilterChars(string str)
            {
                // Replaces *, (, ) and NUL with their hex escapes, so j(o)* becomes j\28o\29\2a.
                return str.Replace("*", @"\2a").Replace("(", @"\28").Replace(")", @"\29").Replace("\0", @"\00");
            }
        }

        private readonly LdapAuthSetting _authSetting;

        public LdapClient(LdapAuthSetting serverSetting)
        {
            _log.Debug("LdapClient initialized");
            _authSetting = new LdapAuthSetting(serverSetting);
        }

        /// <summary>
        /// On success the caller owns the returned connection and must dispose it; on any failure
        /// it is disposed here before the exception is rethrown.
        /// </summary>
        private static LdapConnection bindLdapConnection(string hostName, int port, NetworkCredential credential, bool useNagotiateAuth, bool useSecureConnection, bool referralChasing)
        {
            _log.Debug(string.Format("binding to {0}:{1}", hostName, port));
            LdapConnection connection = null;
            try
            {
                connection = new LdapConnection(new LdapDirectoryIdentifier(hostName, port), credential, useNagotiateAuth ? AuthType.Negotiate : AuthType.Basic);

                connection.SessionOptions.ProtocolVersion = 3;
                // Under Negotiate, SSL is forced off whatever UseSecureConnection says, so that
                // flag only affects Basic binds.
                connection.SessionOptions.SecureSocketLayer = useNagotiateAuth ? false : useSecureConnection;
                connection.SessionOptions.ReferralChasing = referralChasing ? ReferralChasingOptions.All : ReferralChasingOptions.None;

                // Bind sends the credential at once, so a wrong password or an unreachable host
                // throws here rather than on a later request.
                connection.Bind();
            }
            catch
            {
                if (connection != null)
                {
                    connection.Dispose();
                }
                throw;
            }
            return connection;
        }

        /// <summary>
        /// With UseAlternateCredential set, the caller's account and password are required and
        /// used; otherwise the stored UserId and Password are used, with DomainName in both cases.
        /// </summary>
        private static NetworkCredential createLdapReadCredential(LdapAuthSetting authSetting, string authAccount = null, string authPassword = null)
        {
            NetworkCredential credential;
            if (authSetting.UseAlternateCredential)
            {
                if (authAccount == null || authPassword == null)
                {
                    throw new ArgumentNullException("Alternate credentials is not supplied.");
                }
                credential = new NetworkCredential(authSetting.GetAlternateUserId(authAccount), authPassword, authSetting.DomainName);
            }
            else
            {
                credential = new NetworkCredential(authSetting.UserId, authSetting.Password, authSetting.DomainName);
            }
            return credential;
        }

        /// <summary>
        /// Returns true only when both the search and the bind with the user's password succeed; an
        /// LdapException with error code 49, including the ones thrown below for a missing user or
        /// an empty password, gives false, and any other error reaches the caller.
        /// </summary>
        public bool Authenticate(string authAccount, string authPassword)
        {
            bool authenticated;

            try
            {
                string authDn;
                {
                    NetworkCredential credential;
                    credential = createLdapReadCredential(_authSetting, authAccount, authPassword);
                    using (LdapConnection connection = bindLdapConnection(_authSetting.HostName, _authSetting.Port, credential, _authSetting.UseNagotiateAuth, _authSetting.UseSecureConnection, _authSetting.ReferralChasing))
                    {
                        string filter = this.generateUserSearchFilter(_authSetting.LoginAttributeName, authAccount);

                        SearchRequest request = new SearchRequest(_authSetting.BaseDN, filter, SearchScope.Subtree, null);
                        SearchResponse response = (SearchResponse)connection.SendRequest(request);
                        if (response.Entries.Count < 1)
                        {
                            throw new LdapException(49, "Specified user does not exist.");
                        }

                        authDn = response.Entries[0].DistinguishedName;
                    }
                }

                {
                    NetworkCredential credential;
                    if (!_authSetting.UseNagotiateAuth && string.IsNullOrEmpty(authPassword))
                    {
                        // An empty password would make a simple bind unauthenticated.
                        throw new LdapException(49, "Password is not supplied.");
                    }
                    // Negotiate binds with the account name as typed, while Basic binds with the
                    // DN found by the search.
                    credential = new NetworkCredential((_authSetting.UseNagotiateAuth) ? authAccount : authDn, authPassword, _authSetting.DomainName);
                    // The connection is disposed straight away, because the successful bind is
                    // itself the proof of the password.
                    using (bindLdapConnection(_authSetting.HostName, _authSetting.Port, credential, _authSetting.UseNagotiateAuth, _authSetting.UseSecureConnection, _authSetting.ReferralChasing))
                    {
                    }
                }

                authenticated = true;
            }
            catch (Exception e)
            {
                LdapException ldapException = e as LdapException;
                if (ldapException!=null ? ldapException.ErrorCode==49 : false)
                {
                    authenticated = false;
                }
                else
                {
                    throw;
                }
            }

            return authenticated;
        }

        public ICollection<string> QueryUserList(string alterAccount = null, string alterPassword = null)
        {
            NetworkCredential credential;
            credential = createLdapReadCredential(_authSetting, alterAccount, alterPassword);
            using (LdapConnection connection = bindLdapConnection(_authSetting.HostName, _authSetting.Port, credential, _authSetting.UseNagotiateAuth, _authSetting.UseSecureConnection, _authSetting.ReferralChasing))
            {
                string filter = this.generateUserSearchFilter(_authSetting.LoginAttributeName, "*");

                SearchRequest request = new SearchRequest(_authSetting.BaseDN, filter, SearchScope.Subtree, null);
                SearchResponse response = (SearchResponse)connection.SendRequest(request);
                List<string> users = new List<string>();
                foreach (SearchResultEntry entry in response.Entries)
                {
                    foreach (string value in entry.Attributes[_authSetting.LoginAttributeName].GetValues(typeof(string)).Cast<string>())
                    {
                        users.Add(value);
                    }
                }

                // Duplicates are compared case-insensitively: Alice and ALICE form one group of
                // two, Skip(1) leaves one item, and the exception is thrown.
                if (users.GroupBy(x => x.ToUpper())
                    .SelectMany(y => y.Skip(1)).Any())
                {
                    throw new LdapException(@"Ldap server returned duplicated user, check LDAP setting.");
                }

                return users;
            }
        }

        private string generateUserSearchFilter(string loginAttributeName, string account)
        {
            string escapedLdapAttrName = LdapSanitizer.EscapeLdapSpecialChars(_authSetting.LoginAttributeName, false);
            // The literal * stays unescaped so it works as a presence wildcard; special characters
            // must be escaped before filter characters, or the backslash in \2a would itself be
            // escaped.
            string escapedUserAccount = account == "*" ? account : LdapSanitizer.EscapeLdapFilterChars(LdapSanitizer.EscapeLdapSpecialChars(account, false));

            string filter = string.Format("(&(ObjectClass=*)({0}={1}))", escapedLdapAttrName, escapedUserAccount);
            if (!string.IsNullOrEmpty(_authSetting.AdditionalFilter))
            {
                // AdditionalFilter is not escaped and gets one pair of parentheses, so
                // objectClass=person yields (&(&(ObjectClass=*)(cn=bob))(objectClass=person)).
                filter = string.Format("(&{0}({1}))", filter, _authSetting.AdditionalFilter);
            }
            return filter;
        }
    }
}
