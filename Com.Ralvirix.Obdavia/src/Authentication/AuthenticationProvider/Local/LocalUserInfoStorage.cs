/*
 * Holds local user records in memory, backed by a serialized file in the user folder, through one
 * lazily created instance per process. Loading happens once, in the private constructor on first
 * access to Instance, and every assignment to Users rewrites the file. The getter returns copies
 * of each record, so a change is kept only when the full dictionary is assigned back.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Security;
using Com.Ralvirix.Obdavia.Utility.Constants;
using Com.Ralvirix.Obdavia.Utility.Helper;

namespace Com.Ralvirix.Obdavia.Authentication.AuthenticationProvider.Local
{
    public sealed class LocalUserInfoStorage
    {
        private static readonly string DATA_FILE_PATH = Path.Combine(CommonConstants.USER_FOLDER, "LocalUser.dat");
        private static LocalUserInfoStorage _instance;
        private static object _lockForSingleton = new object();

        private Dictionary<string, LocalUserInfo> _users;

        /// <summary>
        /// Double-checked lock: only the first caller constructs and loads, and later callers reuse
        /// the instance without locking.
        /// </summary>
        public static LocalUserInfoStorage Instance
        {
            get
            {
                if (_instance == null)
                {
                    lock (_lockForSingleton)
                    {
                        if (_instance == null)
                        {
                            _instance = new LocalUserInfoStorage();
                        }
                    }
                }

                return _instance;
            }
        }

        private LocalUserInfoStorage()
        {
            _users = load();
        }

        /// <summary>
        /// Serialized form of the map stored in the data file.
        /// </summary>
        [DataContract]
        private class LocalUserInfoFile
        {
            [DataMember]
            public SerializableDictionary<string, LocalUserInfo> Users { get; set; }

            public LocalUserInfoFile()
            { }

            // Convert from Dictionary<string, LocalUserInfo> to SerializableDictionary<string, LocalUserInfo>
            public LocalUserInfoFile(Dictionary<string, LocalUserInfo> users)
            {
                // Dictionaryインタフェースを実装したクラスからDictionaryクラスに格納するとき
                // Comparerに入れる値は設定されません。
                Users = users == null ? new SerializableDictionary<string, LocalUserInfo>(users.Comparer) :
                                        new SerializableDictionary<string, LocalUserInfo>(users, users.Comparer);
            }
        }

        private static void save(Dictionary<string, LocalUserInfo> users)
        {
            var userinfoFile = new LocalUserInfoFile(users);
            SecureSerializer.Serialize(userinfoFile, DATA_FILE_PATH);
        }

        /// <summary>
        /// A null file object or a null Users falls back to an empty dictionary, so loading then
        /// yields no local users.
        /// </summary>
        private static Dictionary<string, LocalUserInfo> load()
        {
            // Use the value of Users in _userInfoFile IF _userInfoFile is not null
            // Otherwise, use empty Dictionary
            return SecureSerializer.Deserialize<LocalUserInfoFile>(DATA_FILE_PATH)?.Users ?? new Dictionary<string, LocalUserInfo>();
        }

        /// <summary>
        /// Copies every record through the LocalUserInfo copy constructor, so edits to the returned
        /// dictionary stay with the caller.
        /// </summary>
        public Dictionary<string, LocalUserInfo> Users
        {
            get
            {
                Dictionary<string, LocalUserInfo> copyObject = new Dictionary<string, LocalUserInfo>();
                foreach (KeyValuePair<string, LocalUserInfo> pair in _users)
                {
                    copyObject.Add(pair.Key, new LocalUserInfo(pair.Value));
                }
                return copyObject;
            }
            // Null clears all users; otherwise each entry is copied in and the result saved at
            // once. Since _users is swapped before save runs, a failed write leaves memory and
            // file out of step.
            set
            {
                _users = new Dictionary<string, LocalUserInfo>();
                if (value != null)
                {
                    foreach (KeyValuePair<string, LocalUserInfo> pair in value)
                    {
                        _users.Add(pair.Key, new LocalUserInfo(pair.Value));
                    }
                }
                save(_users);
            }
        }
    }
}
