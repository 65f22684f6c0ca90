/*
 * Drives the main window. The constructor first places and sizes the window from the stored window
 * size, or from a centred default. It then builds the local media page and its view model, and
 * turns each menu permission flag on or off from the signed-in user's authority and the
 * authentication provider. Menu commands are created on first use and mostly open modal dialogs.
 * Backup and restore save the current data on the UI thread before the file service runs. A
 * successful restore sets a flag that lets the restart close the window without the usual
 * confirmation and save.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;

using Com.Ralvirix.Obdavia.Utility;

using log4net;
using Com.Ralvirix.Obdavia.Model.Setting;

using Com.Ralvirix.Obdavia.Authentication;
using Com.Ralvirix.Obdavia.Authentication.AuthenticationProvider;
using Com.Ralvirix.Obdavia.Authentication.UserManagement;

using Com.Ralvirix.Obdavia.Model.Machine;
using Com.Ralvirix.Obdavia.Model.Media;

using Com.Ralvirix.Obdavia.View.MainView;
using Com.Ralvirix.Obdavia.View.CommonView;

using Com.Ralvirix.Obdavia.Machine;

using Com.Ralvirix.Obdavia.Common;
using Com.Ralvirix.Obdavia.Model.Enums;
using Com.Ralvirix.Obdavia.Columns;

using Com.Ralvirix.Obdavia.Help;

using CommonResources = Com.Ralvirix.Obdavia.Lang.Properties.Resources;

using Com.Ralvirix.Obdavia.Service.Local;
using Com.Ralvirix.Obdavia.Service;
using Com.Ralvirix.Obdavia.Service.Repositories.Machines;
using Com.Ralvirix.Obdavia.Service.Repositories.AppSettings;

namespace Com.Ralvirix.Obdavia.ViewModel.MainViewModel
{
    class MainMediaViewModel : ViewModelBase
    {
        /// <summary>
        /// The backing field is static, so one dialog service is shared by every instance. A value
        /// given to the setter therefore replaces it for all of them.
        /// </summary>
        public IDialogService DialogService
        {
            get
            {
                if (_dialogService == null)
                    _dialogService = new DialogService();
                return _dialogService;
            }
            set
            {
                _dialogService = value;
            }
        }

        /// <summary>
        /// Falls back to the repository singleton unless a different repository was assigned before
        /// first use.
        /// </summary>
        public IMachineRepository MachineRepository
        {
            get
            {
                if (_machineRepository == null)
                    _machineRepository = Com.Ralvirix.Obdavia.Service.Repositories.Machines.MachineRepository.GetInstance();
                return _machineRepository;
            }
            set
            {
                _machineRepository = value;
            }
        }

        /// <summary>
        /// Read only once per construction, by SettingWindowSize.
        /// </summary>
        WindowSizeRepository _windowSizeRepository = new WindowSizeRepository();

        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(typeof(MainMediaViewModel));
        private static IDialogService _dialogService;
        private IMachineRepository _machineRepository;

        private System.Windows.Window _mainWindow;
        private LocalMediaMainPageView _localMediaPage;
        private LocalMediaMainViewModel _localMediaViewModel;

        private DelegateCommand _toolDataBackupCommand;
        private DelegateCommand _toolDataRestoreCommand;
        private DelegateCommand _versionInforCommand;

        private DelegateCommand _defaultSettingCommand;
        private DelegateCommand _helpContentsCommand;

        //User
        //This function only support in case "Local setting" function
        private DelegateCommand _menuBarToolChangePasswordCommand;
        private DelegateCommand _menuBarToolSettingUserAuthCommand;

        //Machine connection Setting
        private DelegateCommand _menuBarToolSettingMachineConCommand;

        //Update Setting
        private DelegateCommand _menuBarToolSettingUpdateCommand;

        /// <summary>
        /// Password change starts disabled and the other four flags start enabled. The constructor
        /// overwrites all five.
        /// </summary>
        private bool enableChangePassword;

        private bool enableChangeBackup = true;

        private bool enableChangeRestore = true;

        private bool enableAuthSetting = true;

        private bool enableMachineSetting = true;

        public MainMediaViewModel(MainWindow mainWindow)
        {
            using (dev.LogMethod(log, ".ctor"))
            {
                this._mainWindow = mainWindow;
                // Must run after _mainWindow is assigned, because it writes the window's bounds
                // and state.
                this.SettingWindowSize();

                this.LocalMediaPage = new LocalMediaMainPageView();
                // The page's view model gets both the main window and the page; the page then uses
                // it as its DataContext.
                this._localMediaViewModel = new LocalMediaMainViewModel(this._mainWindow, this.LocalMediaPage);
                this.LocalMediaPage.DataContext = this._localMediaViewModel;
                this._localMediaViewModel.Initialize(null);

                //Permission
                var user = Com.Ralvirix.Obdavia.Authentication.AuthenticationManager.Instance.CurrentSession.User;
                // Backup, restore, authentication settings and machine settings are enabled only
                // for Administrator; every other authority gets all four disabled.
                this.EnableChangeBackup = user.Authority == Com.Ralvirix.Obdavia.Authentication.Authority.Administrator;
                this.EnableChangeRestore = user.Authority == Com.Ralvirix.Obdavia.Authentication.Authority.Administrator;
                this.EnableAuthSetting = user.Authority == Com.Ralvirix.Obdavia.Authentication.Authority.Administrator;
                this.EnableMachineSetting = user.Authority == Com.Ralvirix.Obdavia.Authentication.Authority.Administrator;

                // Password editing depends on what the provider built from the session's auth
                // setting can do, not on the user's authority.
                IAuthenticationProvider provider = AuthenticationManager.CreateAuthenticationProvider(AuthenticationManager.Instance.CurrentSession.AuthSetting);
                this.EnableChangePassword = provider.Capabilities.CanEditPassword;
            }
        }

        /// <summary>
        /// Forwards device state changes to the local media view model, which owns the media page.
        /// </summary>
        internal void NotifyDeviceStateChanged()
        {
            _localMediaViewModel.NotifyDeviceStateChanged();
        }

        public bool EnableChangePassword
        {
            get { return enableChangePassword; }
            set
            {
                SetPropertyAndNotify(ref enableChangePassword, value);
            }
        }

        public bool EnableChangeBackup
        {
            get { return enableChangeBackup; }
            set
            {
                SetPropertyAndNotify(ref enableChangeBackup, value);
            }
        }

        public bool EnableChangeRestore
        {
            get { return enableChangeRestore; }
            set
            {
                SetPropertyAndNotify(ref enableChangeRestore, value);
            }
        }

        public bool EnableAuthSetting
        {
            get { return enableAuthSetting; }
            set
            {
                SetPropertyAndNotify(ref enableAuthSetting, value);
            }
        }

        public bool EnableMachineSetting
        {
            get { return enableMachineSetting; }
            set
            {
                SetPropertyAndNotify(ref enableMachineSetting, value);
            }
        }

        private DelegateCommand _exitAppCommand;
        public DelegateCommand ExitAppCommand
        {
            get
            {
                if (_exitAppCommand == null)
                {
                    _exitAppCommand = new DelegateCommand(OnExitAppCommand);
                }
                return _exitAppCommand;
            }
        }

        private void OnExitAppCommand(object obj) 
        {
            // Close raises the window's Closing event, so the confirmation and save in
            // OnWindowClosing apply here too whenever that handler is attached.
            _mainWindow.Close();
        }

        public DelegateCommand ToolDataBackupCommand
        {
            get
            {
                if (_toolDataBackupCommand == null)
                {
                    _toolDataBackupCommand = new DelegateCommand(ToolDataBackup);
                }
                return _toolDataBackupCommand;
            }
        }

        public DelegateCommand ToolDataRestoreCommand
        {
            get
            {
                if (_toolDataRestoreCommand == null)
                {
                    _toolDataRestoreCommand = new DelegateCommand(ToolDataRestore);
                }
                return _toolDataRestoreCommand;
            }
        }

        public DelegateCommand VersionInforCommand
        {
            get
            {
                if (_versionInforCommand == null)
                {
                    _versionInforCommand = new DelegateCommand(VersionInforDisplay);
                }
                return _versionInforCommand;
            }
        }

        public DelegateCommand HelpContentsCommand
        {
            get
            {
                if (_helpContentsCommand == null)
                {
                    _helpContentsCommand = new DelegateCommand(StartHelpContents);
                }
                return _helpContentsCommand;
            }
        }

        public DelegateCommand DefaultSettingCommand
        {
            get
            {
                if (_defaultSettingCommand == null)
                {
                    _defaultSettingCommand = new DelegateCommand(DefaultDisplay);
                }
                return _defaultSettingCommand;
            }
        }

        public LocalMediaMainPageView LocalMediaPage
        {
            get { return _localMediaPage; }
            set
            {
                SetPropertyAndNotify(ref _localMediaPage, value);
            }
        }

        public DelegateCommand MenuBarToolChangePasswordCommand
        {
            get
            {
                if (_menuBarToolChangePasswordCommand == null)
                {
                    _menuBarToolChangePasswordCommand = new DelegateCommand(ChangePassword);
                }
                return _menuBarToolChangePasswordCommand;
            }
        }

        public DelegateCommand MenuBarToolSettingUserAuthCommand
        {
            get
            {
                if (_menuBarToolSettingUserAuthCommand == null)
                {
                    _menuBarToolSettingUserAuthCommand = new DelegateCommand(SetUserAuthentication);
                }
                return _menuBarToolSettingUserAuthCommand;
            }
        }

        public DelegateCommand MenuBarToolSettingMachineConCommand
        {
            get
            {
                if (_menuBarToolSettingMachineConCommand == null)
                {
                    _menuBarToolSettingMachineConCommand = new DelegateCommand(SetMachineConnection);
                }
                return _menuBarToolSettingMachineConCommand;
            }
        }

        public DelegateCommand MenuBarToolSettingUpdateCommand
        {
            get
            {
                if (_menuBarToolSettingUpdateCommand == null)
                {
                    _menuBarToolSettingUpdateCommand = new DelegateCommand(SetUpdate);
                }
                return _menuBarToolSettingUpdateCommand;
            }
        }

        /// <summary>
        /// Close event of MainWindow
        /// </summary>
        /// <param name="e"></param>
        public void OnWindowClosing(object sender, CancelEventArgs e)
        {
            // After a successful restore the app is restarting, so the prompt and the save are
            // skipped and the close goes through.
            if (_RequestRestartByRestoreData)
            {
                return;
            }

            // If the window is not active, the close is cancelled without a prompt; the || means
            // the question is never shown in that case. Otherwise, answering No cancels the close.
            if (!_mainWindow.IsActive || !DialogService.ShowYesNoDialog("OBDAVIA_MSG_0125_ConfirmCloseApp"))
            {
                e.Cancel = true;
                return;
            }
            //For saving data all system
            this.SaveSystem();
        }

        /// <summary>
        /// All persistence is delegated to the local media view model. It runs before closing and
        /// before backup or restore.
        /// </summary>
        private void SaveSystem()
        {
            _localMediaViewModel.SaveData();
        }

        /// <summary>
        /// Builds the default placement: the default size and state from ParameterDefine, anchored
        /// at the work area's top-left corner.
        /// </summary>
        private MediaManagementToolSize _createDefaultToolSize()
        {
            MediaManagementToolSize _tootWindowSize = new MediaManagementToolSize();
            _tootWindowSize.WindowHight = ParameterDefine.MainWindowHeight;
            _tootWindowSize.WindowWidth = ParameterDefine.MainWindowWidth;
            _tootWindowSize.WindowState = ParameterDefine.MainWindowState;
            _tootWindowSize.Left = SystemParameters.WorkArea.Left;
            _tootWindowSize.Top = SystemParameters.WorkArea.Top;
            // Centres the window on an axis only when it fits. Example: for a work area 1920 wide
            // at left 0 and a window 1280 wide, Left = (1920 - 1280) / 2 + 0 = 320. A window as
            // wide as the work area or wider stays at the work area's left edge.
            if (_tootWindowSize.WindowWidth < SystemParameters.WorkArea.Width)
            {
                _tootWindowSize.Left = ((SystemParameters.WorkArea.Width) - _tootWindowSize.WindowWidth) / 2 + SystemParameters.WorkArea.Left;
            }
            if (_tootWindowSize.WindowHight < SystemParameters.WorkArea.Height)
            {
                _tootWindowSize.Top = ((SystemParameters.WorkArea.Height) - _tootWindowSize.WindowHight) / 2 + SystemParameters.WorkArea.Top;
            }

            return _tootWindowSize;
        }

        private void SettingWindowSize()
        {
            // get windowsize from local
            MediaManagementToolSize _tootWindowSize = this._windowSizeRepository.Get();
            // Defaults are used when nothing is stored or when both height and width are zero; a
            // size with only one dimension at zero is used as stored.
            if (_tootWindowSize == null || (_tootWindowSize.WindowHight == 0 && _tootWindowSize.WindowWidth == 0))
            {
                _tootWindowSize = this._createDefaultToolSize();
            }

            this._setWindowSize(_tootWindowSize);
        }

        private void _setWindowSize(MediaManagementToolSize toolWindowSize)
        {
            // Only a Normal state uses the stored position and size.
            if (toolWindowSize.WindowState == System.Windows.WindowState.Normal)
            {
                _mainWindow.Left = toolWindowSize.Left;
                _mainWindow.Top = toolWindowSize.Top;
                _mainWindow.Width = toolWindowSize.WindowWidth;
                _mainWindow.Height = toolWindowSize.WindowHight;
            }
            else
            {
                // For a maximized or minimized state, the normal bounds become the default size
                // centred in the work area, so restoring the window down gives a sensible size.
                _mainWindow.Left = ((SystemParameters.WorkArea.Width) - ParameterDefine.MainWindowWidth) / 2 + SystemParameters.WorkArea.Left;
                _mainWindow.Top = ((SystemParameters.WorkArea.Height) - ParameterDefine.MainWindowHeight) / 2 + SystemParameters.WorkArea.Top;
                _mainWindow.Width = ParameterDefine.MainWindowWidth;
                _mainWindow.Height = ParameterDefine.MainWindowHeight;
            }
            // A stored Minimized state is turned into Normal, so the window never opens minimized;
            // Maximized is kept.
            _mainWindow.WindowState = (toolWindowSize.WindowState == System.Windows.WindowState.Minimized) ? System.Windows.WindowState.Normal : toolWindowSize.WindowState;
        }

        #region Mennu Tool Action

        private void ToolDataBackup(object sender)
        {
            using (dev.LogMethod(log, "ToolDataBackup"))
            {
                // Launch Save File Dialog
                Microsoft.Win32.SaveFileDialog saveFileDlg = new Microsoft.Win32.SaveFileDialog()
                {
                    Title = CommonResources.DataBackupScreenTitle,
                    FilterIndex = 1,
                    FileName = CommonResources.MainScreenTitle,
                    Filter = CommonResources.DataBackupScreenFillter
                };

                // ShowDialog returns true only when the user picks a file name.
                if (saveFileDlg.ShowDialog().Value)
                {
                    ProgressWindow.DoActionWithProgressBar(() => { this.OnToolDataBackupThread(saveFileDlg.FileName); }, 
                        CommonResources.BackupDataWaitingMsg, 
                        _mainWindow
                    );
                }
            }
        }

        /// <summary>
        /// Takes the file name as object and casts it to string.
        /// </summary>
        private void OnToolDataBackupThread(object obj)
        {
            string fileName = (string)obj;

            // Invoke blocks until the save finishes on the UI thread, so the backup copies the
            // freshly saved data whichever thread runs this method.
            Application.Current.Dispatcher.Invoke(new Action(() => {
                this.SaveSystem();
            }));

            FileServiceResult backupResult = LocalFileService.GetInstance().Backup(fileName);

            Application.Current.Dispatcher.Invoke(new Action(() =>
            {
                // Success and an access error each get their own message; every other result gets
                // the generic backup error.
                switch (backupResult)
                {
                    case FileServiceResult.Success:
                        DialogService.ShowInformationDialog("MSG_0083_BackupDataSuccess");
                        break;
                    case FileServiceResult.UnauthorizedError:
                        DialogService.ShowErrorDialog(SiteCode.Backup, "MSG_0085_FolderORFileNotAccess");
                        break;
                    default:
                        DialogService.ShowErrorDialog(SiteCode.Backup, "MSG_0084_BackupDataError");
                        break;
                }
            }));
        }


        /// <summary>
        /// Set from the restore result. While true, OnWindowClosing lets the window close without
        /// asking or saving.
        /// </summary>
        private bool _RequestRestartByRestoreData;

        private void ToolDataRestore(object sender)
        {
            using (dev.LogMethod(log, "ToolDataRestore"))
            {
                // Launch Open File Dialog
                Microsoft.Win32.OpenFileDialog saveFileDlg = new Microsoft.Win32.OpenFileDialog()
                {
                    Title = CommonResources.DataRestoreScreenTitle,
                    FilterIndex = 1,
                    Filter = CommonResources.DataRestoreScreenFillter
                };

                if (saveFileDlg.ShowDialog().Value)
                {
                    // Declining the confirmation leaves the data untouched.
                    if (!DialogService.ShowYesNoDialog("MSG_0086_RestoreDataConfirm"))
                    {
                        return;
                    }

                    // The progress window returns the restore's boolean result, so the flag is
                    // true only when the restore succeeded.
                    _RequestRestartByRestoreData = ProgressWindow.DoActionWithProgressBar(() => { return this.OnToolDataResporeThread(saveFileDlg.FileName); },
                        CommonResources.RestoreDataWaitingMsg,
                        _mainWindow
                    );

                    if (_RequestRestartByRestoreData)
                    {
                        // The restart is requested before the close. Because the flag is already
                        // true, that close skips the prompt and the save.
                        AppStart.GetInstance().Restart();
                        _mainWindow.Close();
                    } else {
                        DialogService.ShowErrorDialog(SiteCode.Restore, "MSG_0088_RestoreDataError");
                    }
                }
            }
        }

        /// <summary>
        /// Saves the current data on the UI thread, waiting for it to finish, and then returns
        /// whether the file service restored from the chosen file.
        /// </summary>
        private bool OnToolDataResporeThread(string fileName)
        {
            Application.Current.Dispatcher.Invoke(new Action(() => {
                _localMediaViewModel.SaveData();
            }));

            return LocalFileService.GetInstance().Restore(fileName);
        }

        /// <summary>
        /// Opens the version window as a modal dialog owned by the main window.
        /// </summary>
        private void VersionInforDisplay(object sender)
        {
            var mainW = new AboutVersion();
            mainW.Owner = _mainWindow;
            mainW.ShowDialog();
        }

        private void StartHelpContents(object sender)
        {
            ContextHelp.OpenHelp("index.html");
        }

        /// <summary>
        /// Resets the page's view settings and moves the window back to the centred default
        /// placement, ignoring any stored size.
        /// </summary>
        private void DefaultDisplay(object sender)
        {
            //Return init status           
            this._localMediaViewModel.RestoreDefaultViewSetting();
            MediaManagementToolSize _tootWindowSize = this._createDefaultToolSize();
            this._setWindowSize(_tootWindowSize);
        }

        /// <summary>
        /// Function change Password
        /// </summary>
        /// <param name="obj"></param>
        private void ChangePassword(object obj)
        {
            // A user-not-found error means the signed-in user no longer exists, and it gets its
            // own message. Every other invalid-user reason is rethrown.
            try
            {
                ChangePasswordView.ShowChangePasswordDialog(_mainWindow);
            }
            catch (InvalidUserException e)
            {
                if (e.InvalidReason == UserInvalidReason.UserNotFound)
                {
                    DialogService.ShowErrorDialog(SiteCode.ChangePassword, "MSG_0145_CurrentLoginUserAlreadyRemoved");
                }
                else
                {
                    throw;
                }
            }
        }

        private void SetUserAuthentication(object obj)
        {
            AuthSettingView.ShowAuthSettingDialog(_mainWindow);
        }

        /// <summary>
        /// Function for Setting Machine Connection
        /// </summary>
        /// <param name="obj"></param>
        private void SetMachineConnection(object obj)
        {
            MachineConManagementFormView machineConFormView = new MachineConManagementFormView(_localMediaViewModel);
            MachineConManagementViewModel machineConViewModel = machineConFormView.DataContext as MachineConManagementViewModel;
            // Each handler is removed before it is added, so the form's view model holds at most
            // one subscription to it. The cast result is assumed to be non-null.
            machineConViewModel.OnRegistMachineSuccessful -= new MachineConManagementViewModel.NotifyRegistMachineSuccessfulDlegate(MainMediaViewModel_RegistMachineSuccessful);
            machineConViewModel.OnRegistMachineSuccessful += new MachineConManagementViewModel.NotifyRegistMachineSuccessfulDlegate(MainMediaViewModel_RegistMachineSuccessful);
            machineConViewModel.OnDeletedMachineSuccessful -= new MachineConManagementViewModel.NotifyDeleteMachineSuccessfulDlegate(MainMediaViewModel_OnDeleteMachine);
            machineConViewModel.OnDeletedMachineSuccessful += new MachineConManagementViewModel.NotifyDeleteMachineSuccessfulDlegate(MainMediaViewModel_OnDeleteMachine);
            machineConViewModel.OnChangedMachineSuccessful -= new MachineConManagementViewModel.NotifyChangeMachineSuccessfulDlegate(MainMediaViewModel_OnChangedMachineSuccessful);
            machineConViewModel.OnChangedMachineSuccessful += new MachineConManagementViewModel.NotifyChangeMachineSuccessfulDlegate(MainMediaViewModel_OnChangedMachineSuccessful);
            machineConFormView.Owner = _mainWindow;
            machineConFormView.ShowDialog();

            // ShowDialog blocks until the form closes. Adding media is then enabled only if at
            // least one machine is registered.
            if (MachineRepository.GetAll().Count > 0)
            {
                _localMediaViewModel.EnableAddNewMedia = true;
            }
            else
            {
                _localMediaViewModel.EnableAddNewMedia = false;
            }
        }

        private bool MainMediaViewModel_RegistMachineSuccessful(List<CustomMedia> listCustomMedia,MachineSetting machinesetting)
        {
            // A null media list skips the update, but the handler still returns true.
            if (listCustomMedia != null)
                _localMediaViewModel.UpdateMediasFromMachine(listCustomMedia, machinesetting);
            return true;
        }

        /// <summary>
        /// Deleting a machine passes its setting to the page's view model so that its media can be
        /// updated.
        /// </summary>
        private bool MainMediaViewModel_OnDeleteMachine(MachineSetting deleteMachineSetting)
        {
            _localMediaViewModel.DeleteMachineUpdateMedias(deleteMachineSetting);
            return true;
        }

        /// <summary>
        /// Hands both the old and the edited machine setting to the page's view model.
        /// </summary>
        private bool MainMediaViewModel_OnChangedMachineSuccessful(MachineSetting oldMachine, MachineSetting editedMachine)
        {
            _localMediaViewModel.UpdateChangeMachineSetting(oldMachine, editedMachine);
            return true;
        }

        //Update setting
        private void SetUpdate(object obj)
        {
            // Opens the update settings form as a modal dialog owned by the main window.
            UpdateSettingFormView updateSettingFormView = new UpdateSettingFormView();
            updateSettingFormView.Owner = _mainWindow;
            updateSettingFormView.ShowDialog();
        }

        #endregion
    }
}
