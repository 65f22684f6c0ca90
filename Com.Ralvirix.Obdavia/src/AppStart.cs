using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using Com.Ralvirix.Obdavia.Service;
using Com.Ralvirix.Obdavia.Service.Compatibility;
using Com.Ralvirix.Obdavia.Service.Local;
using Com.Ralvirix.Obdavia.Service.Repositories.VersionInfo;
using Com.Ralvirix.Obdavia.Utility;
using Com.Ralvirix.Obdavia.Utility.Constants;
using log4net;

namespace Com.Ralvirix.Obdavia
{
    /// <summary>
    /// Prepares the data folder before the first screen: creates the folders, undoes a restore
    /// that did not finish, converts data of an older version and writes the data version.
    /// </summary>
    public class AppStart
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        private static readonly AppStart _instance = new AppStart();

        private static IDialogService _dialogService;
        private bool _restartRequested;

        private AppStart()
        {
        }

        public static AppStart GetInstance()
        {
            return _instance;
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
        /// Version written to the data version file: the version of this program.
        /// </summary>
        public static string AppVersion
        {
            get { return typeof(AppStart).Assembly.GetName().Version.ToString(); }
        }

        /// <summary>
        /// A restore leaves the data from before it in the rollback folder; the rollback folder is
        /// removed once a start has accepted the data (Repository.Create). A restore writes the
        /// data version file last, so a pending rollback with data of no supported version is a
        /// restore that did not finish: the old data is put back. Restored data the converter
        /// cannot take is replaced by the old data as well, and the program is restarted on it.
        /// </summary>
        /// <exception cref="AppStartException">RestoreError when the old data could not be put back,
        /// ConfigError when restored data was replaced by the old data, Unknown when the data
        /// could not be converted</exception>
        public void Start(IRepositoriesConverter converter)
        {
            createDataFolders();

            var rollBack = new RollBackDataService();
            var versionRepository = new Repository(AppVersion);
            if (rollBack.IsNeedRollback() && !versionRepository.IsSupported)
            {
                log.Warn("Restore did not finish, roll back the data");
                rollBackData(rollBack);
                createDataFolders();
                rollBack = new RollBackDataService();
                versionRepository = new Repository(AppVersion);
            }

            if (!versionRepository.IsSupported)
            {
                log.Info("Convert data of version " + versionRepository.CurrentDataVersion);
                try
                {
                    converter.Convert(versionRepository.CurrentDataVersion);
                }
                catch (RepositoriesConverterException ex)
                {
                    log.Error("Failed to convert data: " + ex.Error, ex);
                    if (rollBack.IsNeedRollback())
                    {
                        rollBackData(rollBack);
                        showError(SiteCode.Restore, "MSG_161_RestoreFailedNeedUpdate");
                        throw new AppStartException(AppStartError.ConfigError, "Restored data cannot be used, data before the restore is back");
                    }
                    showError(SiteCode.AppStartStop, "MSG_0001_ApplicationStartError");
                    throw new AppStartException(AppStartError.Unknown, "Failed to convert data: " + ex.Error);
                }
            }

            versionRepository.Create(AppVersion);
        }

        /// <summary>
        /// Starts this program again once the current process has ended (so that its
        /// single-instance semaphore is free), with the same command line arguments.
        /// </summary>
        public void Restart()
        {
            if (_restartRequested)
            {
                return;
            }
            _restartRequested = true;
            var exePath = Assembly.GetEntryAssembly().Location;
            var arguments = string.Join(" ", Environment.GetCommandLineArgs().Skip(1).Select(x => "\"" + x + "\""));
            log.Info("Restart requested");
            AppDomain.CurrentDomain.ProcessExit += (sender, e) => Process.Start(exePath, arguments);
        }

        private static void createDataFolders()
        {
            foreach (var folder in new[] {
                CommonConstants.SETTING_FOLDER,
                CommonConstants.MASTER_FOLDER,
                CommonConstants.CUSTOM_FOLDER,
                CommonConstants.USER_FOLDER,
                CommonConstants.PDF_USER_FOLDER,
                CommonConstants.TEMP_FOLDER,
                CommonConstants.APPLICATION_LOG_FOLDER })
            {
                FileUtils.SafeCreateDirectory(folder);
            }
        }

        private void rollBackData(RollBackDataService rollBack)
        {
            try
            {
                rollBack.RollBackData();
            }
            catch (Exception ex)
            {
                log.Error("Failed to roll back data", ex);
                showError(SiteCode.Restore, "MSG_0088_RestoreDataError");
                throw new AppStartException(AppStartError.RestoreError, "Failed to roll back data: " + ex.Message);
            }
        }

        private void showError(SiteCode siteCode, string resourceKey)
        {
            try
            {
                DialogService.ShowErrorDialog(siteCode, resourceKey);
            }
            catch (Exception ex)
            {
                log.Error("Failed to show error " + resourceKey, ex);
            }
        }
    }
}
