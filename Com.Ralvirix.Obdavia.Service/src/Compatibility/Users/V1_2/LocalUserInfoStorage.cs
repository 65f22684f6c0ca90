/*
 * Container for the version 1.2 user file. LocalUserInfoFile holds the users as a
 * SerializableDictionary keyed by user ID, under the same data contract namespace as
 * LocalUserInfo.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Com.Ralvirix.Obdavia.Utility.Helper;

namespace Com.Ralvirix.Obdavia.Service.Compatibility.Users.V1_2
{
    internal class LocalUserInfoStorage
    {
        [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/Com.Ralvirix.Obdavia.Authentication.AuthenticationProvider.Local")]
        public class LocalUserInfoFile
        {
            [DataMember]
            public SerializableDictionary<string, LocalUserInfo> Users { get; set; }

            public LocalUserInfoFile() { }

            /// <summary>
            /// A null input gives an empty dictionary with the default string comparer. Otherwise
            /// the new dictionary is built from the input and given the input's comparer, so keys
            /// match the same way.
            /// </summary>
            public LocalUserInfoFile(Dictionary<string, LocalUserInfo> users)
            {
                this.Users = users == null
                           ? new SerializableDictionary<string, LocalUserInfo>(EqualityComparer<string>.Default)
                           : new SerializableDictionary<string, LocalUserInfo>(users, users.Comparer);
            }
        }
    }
}
