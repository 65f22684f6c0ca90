/*
 * Decides whether the stored data version file matches the running application, and rewrites that
 * file on request. The constructor reads the version file, classifies both version strings with
 * DataVersion and sets IsSupported only when both get the same classification. A missing or
 * unreadable file leaves IsSupported false and CurrentDataVersion at its default. Create writes a
 * new version file and then removes the rollback folder.
 */
using Com.Ralvirix.Obdavia.Utility.Constants;
using Com.Ralvirix.Obdavia.Utility;
using Com.Ralvirix.Obdavia.Utility.Helper;
using log4net;
using System;
using System.IO;

namespace Com.Ralvirix.Obdavia.Service.Repositories.VersionInfo
{
    /// <summary>
    /// バージョン情報
    /// </summary>
    public class Repository
    {
        /// <summary>
        /// データバージョン判別
        /// </summary>
        private VersionType _currentDataVersion;

        #region ログ

        private static readonly ILog log = LogManager.GetLogger(typeof(Repository));

        #endregion

        /// <summary>
        /// <para>コンストラクタ</para>
        /// <para>バージョン情報ファイルの対応判定</para>
        /// </summary>
        public Repository(string appVersion)
        {
            // Without a version file nothing is read, so IsSupported stays false.
            if (File.Exists(CommonConstants.FILE_VERSION_INFOR))
            {
                // 読み込めたらそのまま
                try
                {
                    var _cv = XmlHelper.Deserialize<Com.Ralvirix.Obdavia.Model.Common.VersionInfo>(CommonConstants.FILE_VERSION_INFOR);
                    IsSupported = checkVersionInfo(_cv.Version, appVersion);

                }
                catch (Exception ex)
                {
                    // A read failure is only logged, so the object still builds and reports
                    // IsSupported as false.
                    log.Error(ex);

                }
            }
        }

        /// <summary>
        /// データバージョンが対応しているか
        /// </summary>
        public bool IsSupported { get; private set; }

        /// <summary>
        /// Compares only the classification, not the numbers. For example "1.2.0" and "3.0" both
        /// become Product, so the result is true.
        /// </summary>
        private bool checkVersionInfo(string dataVersion, string appVersion)
        {
            log.Info(dataVersion);
            // バージョンの確認
            DataVersion dv = new DataVersion(dataVersion);
            // Saved in the field so CurrentDataVersion can report the stored data's classification
            // after construction.
            _currentDataVersion = dv.DataVersionInfo;

            DataVersion av = new DataVersion(appVersion);
            if (_currentDataVersion == av.DataVersionInfo)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// バージョン情報を作成する. 
        /// </summary>
        public void Create(string version)
        {
            //バージョン情報の保存
            XmlHelper.Serialize(new Com.Ralvirix.Obdavia.Model.Common.VersionInfo() { Version = version }, CommonConstants.FILE_VERSION_INFOR);
            //ロールバックフォルダを削除する
            CommonUtils.DeleteDirectoryIgnoreError(CommonConstants.ROLLBACK_FOLDER);
        }


        /// <summary>
        /// データバージョン判別
        /// </summary>
        public VersionType CurrentDataVersion
        {
            get { return _currentDataVersion; }
        }

    }

    /// <summary>
    /// データバージョン判別
    /// </summary>
    internal class DataVersion
    {
        /// <summary>
        /// Left at VersionType's default value when the string cannot be parsed.
        /// </summary>
        private VersionType _version;

        /// <param name="version">バージョン情報</param>
        public DataVersion(string version)
        {
            // Version.TryParse needs two to four numeric parts, so "2.1" gives Product, while "2",
            // "v2.1" or an empty string leave the default value.
            Version v;

            // バージョンにそのバージョンの名前が入っていれば、とりあえずそのバージョン
            if (!string.IsNullOrEmpty(version) && Version.TryParse(version, out v))
                _version = VersionType.Product;
        }

        /// <summary>
        /// データバージョンの判別結果取得
        /// </summary>
        public VersionType DataVersionInfo
        {
            get
            {
                return _version;
            }
        }
    }
}
