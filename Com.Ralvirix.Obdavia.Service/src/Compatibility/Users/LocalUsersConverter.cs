/*
 * Moves local users from the version 1.0 user file to the version 1.2 file. This runs only when
 * the old data version is Precedence and the old file exists. The users are read with the 1.0
 * classes, mapped to 1.2 entries keyed by fresh unique IDs, and written with SecureSerializer to
 * the new path, after which the old file is deleted. Failures are wrapped as a user-information
 * error.
 */
using log4net;
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Com.Ralvirix.Obdavia.Utility;
using Com.Ralvirix.Obdavia.Utility.Helper;
using Com.Ralvirix.Obdavia.Service.Repositories.VersionInfo;
using Com.Ralvirix.Obdavia.Utility.Constants;

// 1.0用のバージョンクラスを使用
using V1_0 = Com.Ralvirix.Obdavia.Service.Compatibility.Users.V1_0;
// 1.2用のバージョンクラスを使用
using V1_2 = Com.Ralvirix.Obdavia.Service.Compatibility.Users.V1_2;

namespace Com.Ralvirix.Obdavia.Service.Compatibility.Users
{
    internal class LocalUsersConverter : IRepositoriesConverter
    {
        private static readonly ILog _log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// The old and new files both live in the user folder; only the file name differs.
        /// </summary>
        private static readonly string OLD_DATA_PATH = Path.Combine(CommonConstants.USER_FOLDER, "User.dat");
        private static readonly string NEW_DATA_PATH = Path.Combine(CommonConstants.USER_FOLDER, "LocalUser.dat");

        public void Convert(VersionType dataVersion)
        {
            try
            {
                // 変更前のバージョンが V1_0 の場合のみコンバート対象
                if (dataVersion != VersionType.Precedence)
                {
                    return;
                }

                // データが存在しない
                if (!File.Exists(OLD_DATA_PATH))
                {
                    return;
                }

                // 旧形式でデータを読み出し
                List<V1_0.User> oldUsers = V1_0.User.Read(OLD_DATA_PATH);
                // An empty list writes nothing, yet the old file is still deleted below, so no new
                // file appears.
                if (oldUsers.Count > 0)
                {
                    // 新フォーマットのデータに変換する。
                    SecureSerializer.Serialize(
                        new V1_2.LocalUserInfoStorage.LocalUserInfoFile(convertToLocalUserInfo(oldUsers)),
                        NEW_DATA_PATH);
                }

                // ファイル削除
                FileUtils.ForceDeleteFile(OLD_DATA_PATH);

            }
            catch (Exception ex)
            {
                throw new RepositoriesConverterException(RepositoriesConverterError.UserInfoError, "Convert user information failed", ex);
            }
        }

        /// <summary>
        /// v1.0のユーザ情報から、v1.2のフォーマットへ変換をする
        /// 
        /// ・変換後のキーは決められた形式に則ったランダムな文字列でセットする
        /// </summary>
        /// <param name="oldUsers">変換対象のユーザ情報</param>
        private static Dictionary<string, V1_2.LocalUserInfo> convertToLocalUserInfo(List<V1_0.User> oldUsers)
        {
            // Keys are newly generated IDs, so the same user name appearing twice gives two
            // separate entries rather than one overwriting the other.
            Dictionary<string, V1_2.LocalUserInfo> dict = new Dictionary<string, V1_2.LocalUserInfo>();

            foreach (V1_0.User user in oldUsers)
            {
                // Both Administrator and Service become Administrator; every other 1.0 authority
                // becomes Operator.
                V1_2.Authority newAuthority = (user.Authority == V1_0.AuthorityType.Administrator
                                            || user.Authority == V1_0.AuthorityType.Service)
                                            ? V1_2.Authority.Administrator
                                            : V1_2.Authority.Operator;

                // This constructor throws ArgumentNullException when the old name or password is
                // null, and that aborts the whole user conversion.
                V1_2.LocalUserInfo localUserInfo = new V1_2.LocalUserInfo(user.Username, user.Password, newAuthority);
                dict[V1_2.LocalUserInfo.NewUniqueId()] = localUserInfo;
            }

            return dict;
        }

    }
}
