/*
 * Drives the whole data migration. Every registered converter runs in list order with the old data
 * version, and then the application data folder is pruned of anything outside the known set. An
 * exception from any converter leaves the loop before pruning, so nothing is deleted after a
 * failed conversion.
 */
using Com.Ralvirix.Obdavia.Service.Compatibility.AuthMethods;
using Com.Ralvirix.Obdavia.Service.Compatibility.DisplaySettings;
using Com.Ralvirix.Obdavia.Service.Compatibility.Users;
using Com.Ralvirix.Obdavia.Service.Repositories.VersionInfo;
using Com.Ralvirix.Obdavia.Utility;
using log4net;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using static Com.Ralvirix.Obdavia.Utility.Constants.CommonConstants;

namespace Com.Ralvirix.Obdavia.Service.Compatibility
{
    public class RepositoriesConverter : IRepositoriesConverter
    {
        static ILog log = LogManager.GetLogger(typeof(RepositoriesConverter));

        /// <summary>
        /// Folders kept during pruning. They are compared by exact string against
        /// DirectoryInfo.FullName, so these constants must match the full paths exactly as FullName
        /// reports them.
        /// </summary>
        static IEnumerable<string> systemFolders = new List<string>()
        {
            MASTER_FOLDER,
            CUSTOM_FOLDER,
            SETTING_FOLDER,
            USER_FOLDER,
            PDF_USER_FOLDER,
        };

        /// <summary>
        /// The list order is the execution order. These instances are static and are reused on
        /// every Convert call.
        /// </summary>
        static IEnumerable<IRepositoriesConverter> converters = new List<IRepositoriesConverter>()
        {
            new MediaConverter(),
            new MachineSettingConverter(),
            new SynchronizeSettingConverter(),
            new TestChartsConverter(),
            new AuthMethodSettingConverter(),
            new LocalUsersConverter(),
            new DisplaySettingsConverter(),
        };

        public void Convert(VersionType dataVersion)
        {
            foreach (IRepositoriesConverter converter in converters)
            {
                converter.Convert(dataVersion);
            }

            // 必要無くなったファイルを削除する
            this.deleteUnknownDatas();
        }

        /// <summary>
        /// Only the top level of the data folder is examined, so the contents of kept folders are
        /// never inspected. Every other folder, plus every top-level file except the version-info
        /// file, is force-deleted; the log folder is kept alongside the system folders.
        /// </summary>
        private void deleteUnknownDatas()
        {
            DirectoryInfo diData = new DirectoryInfo(APPLICATION_DATA_FOLDER);

            #region DeleteUnknownFolders

            var undeleteDirs = new List<string>();
            undeleteDirs.AddRange(systemFolders);
            undeleteDirs.Add(APPLICATION_LOG_FOLDER);

            foreach (var di in diData.GetDirectories().Where(x => !undeleteDirs.Contains(x.FullName)))
            {
                FileUtils.ForceDeleteDirectory(di.FullName);
            }

            #endregion

            #region DeleteUnknownFiles

            foreach (var fi in diData.GetFiles().Where(x => x.FullName != FILE_VERSION_INFOR))
            {
                FileUtils.ForceDeleteFile(fi.FullName);
            }

            #endregion

        }

    }
}
