/*
 * Keeps per-user LDAP authorities in memory and in a serialized file under the user folder, behind
 * a lazily created process-wide instance. The file is read once, when Instance is first used, and
 * written again on every assignment to Users. Reads hand out deep copies, so callers edit a copy
 * and must assign the whole dictionary back for a change to take effect and be saved.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using Com.Ralvirix.Obdavia.Utility.Constants;
using Com.Ralvirix.Obdavia.Utility.Helper;

namespace Com.Ralvirix.Obdavia.Authentication.AuthenticationProvider.Ldap
{
    public sealed class LdapUserInfoStorage
    {
        private static readonly string DATA_FILE_PATH = Path.Combine(CommonConstants.USER_FOLDER, "LdapUser.dat");
        private static LdapUserInfoStorage _instance;
        private static object _lockForSingleton = new object();

        private Dictionary<string, LdapUserInfo> _users;
        /// <summary>
        /// Double-checked locking so concurrent first accesses create and load only one instance;
        /// later changes to the file on disk are not re-read.
        /// </summary>
        public static LdapUserInfoStorage Instance
        {
            get
            {
                if (_instance == null)
                {
                    lock (_lockForSingleton)
                    {
                        if (_instance == null)
                        {
                            _instance = new LdapUserInfoStorage();
                        }
                    }
                }

                return _instance;
            }
        }

        private LdapUserInfoStorage()
        {
            _users = load();
        }

        /// <summary>
        /// Wrapper object written to and read from the data file.
        /// </summary>
        [DataContract]
        private class LdapUserInfoFile
        {
            [DataMember]
            public SerializableDictionary<string, LdapUserInfo> Users { get; set; }

            public LdapUserInfoFile()
            { }

            // Convert from Dictionary<string, LdapUserInfo> to SerializableDictionary<string, LdapUserInfo>
            public LdapUserInfoFile(Dictionary<string, LdapUserInfo> users)
            {
                // Dictionaryインタフェースを実装したクラスからDictionaryクラスに格納するとき
                // Comparerに入れる値は設定されません。
                Users = users == null ? new SerializableDictionary<string, LdapUserInfo>(users.Comparer) :
                                               new SerializableDictionary<string, LdapUserInfo>(users, users.Comparer);
            }
        }

        private static void save(Dictionary<string, LdapUserInfo> users)
        {
            var userinfoFile = new LdapUserInfoFile(users);
            SecureSerializer.Serialize(userinfoFile, DATA_FILE_PATH);
        }

        /// <summary>
        /// An empty dictionary is used when deserialization returns null or holds no Users.
        /// </summary>
        private static Dictionary<string, LdapUserInfo> load()
        {
            // Use the value of Users in _userInfoFile IF _userInfoFile is not null
            // Otherwise, use empty Dictionary
            return SecureSerializer.Deserialize<LdapUserInfoFile>(DATA_FILE_PATH)?.Users ?? new Dictionary<string, LdapUserInfo>();
        }

        public Dictionary<string, LdapUserInfo> Users
        {
            // Each value is copied, so mutating the result, as Authenticate does when promoting a
            // login, does not touch stored data.
            get
            {
                Dictionary<string, LdapUserInfo> copyObject = new Dictionary<string, LdapUserInfo>();
                foreach (KeyValuePair<string, LdapUserInfo> pair in _users)
                {
                    copyObject.Add(pair.Key, new LdapUserInfo(pair.Value));
                }
                return copyObject;
            }
            // Replaces the whole map with copies of the given entries, and null clears it. _users
            // is replaced before save, so if writing throws, the in-memory map already holds the
            // new contents.
            set
            {
                _users = new Dictionary<string, LdapUserInfo>();
                if (value != null)
                {
                    foreach (KeyValuePair<string, LdapUserInfo> pair in value)
                    {
                        _users.Add(pair.Key, new LdapUserInfo(pair.Value));
                    }
                }
                save(_users);
            }
        }
    }
}
