/*
 * Abstract base for the dialogs that create or edit a machine connection. It keeps the form's
 * state in a MachineConnectionSetting whose members are written through the bound properties. It
 * turns that state into a MachineSetting and checks it for name and host clashes against the
 * repository. It can also connect to the machine behind a progress window to read its information
 * and media list, and it maps failure codes to error dialogs. Subclasses supply the edit mode, the
 * help file name and the apply command.
 */
using log4net;
using Com.Ralvirix.Obdavia.Lang.Properties;
using Com.Ralvirix.Obdavia.Model.Enums;
using Com.Ralvirix.Obdavia.Model.Machine;
using Com.Ralvirix.Obdavia.Model.Media;
using Com.Ralvirix.Obdavia.Model.Setting;
using Com.Ralvirix.Obdavia.Service;
using Com.Ralvirix.Obdavia.Service.Machine;
using Com.Ralvirix.Obdavia.Service.Repositories.Machines;
using Com.Ralvirix.Obdavia.Utility;
using Com.Ralvirix.Obdavia.View;
using Com.Ralvirix.Obdavia.View.CommonView;
using Com.Ralvirix.Obdavia.ViewModel;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Constants = Com.Ralvirix.Obdavia.Utility.Constants;

namespace Com.Ralvirix.Obdavia.Machine
{
    public abstract class MachineConnectionCommonViewModel : ViewModelBase
    {
        #region fields
        /// <summary>
        /// The constructor is private, so results come only from the two factories. A success
        /// result always carries both parts with a Success status. An error result carries only a
        /// non-Success code and leaves InfoResult and MediaListResult null.
        /// </summary>
        protected class MachineInfoAndMediaListResult
        {
            public static MachineInfoAndMediaListResult CreateSuccessResult(MachineInfoResult infoResult, MachineMediaListResult mediaListResult)
            {
                // A null result or one that did not succeed throws ArgumentException. Because of
                // the null-conditional, a null result shows an empty status in the message.
                if (infoResult == null || infoResult.StatusCode != Constants.ErrorCodeDef.Success)
                {
                    throw new ArgumentException(string.Format("infoResult.StatusCode must be Success ({0})",
                        infoResult?.StatusCode));
                }
                if (mediaListResult == null || mediaListResult.StatusCode != Constants.ErrorCodeDef.Success)
                {
                    throw new ArgumentException(string.Format("mediaListResult.StatusCode must be Success ({0})",
                        mediaListResult?.StatusCode));
                }

                return new MachineInfoAndMediaListResult()
                {
                    StatusCode = Constants.ErrorCodeDef.Success,
                    InfoResult = infoResult,
                    MediaListResult = mediaListResult,
                };
            }

            public static MachineInfoAndMediaListResult CreateErrorResult(Constants.ErrorCodeDef errorCode)
            {
                // Rejecting Success here keeps a result's Success status tied to having both parts
                // set.
                if (errorCode == Constants.ErrorCodeDef.Success)
                {
                    throw new ArgumentException(string.Format("infoResult.StatusCode must not be Success ({0})",
                        errorCode));
                }

                return new MachineInfoAndMediaListResult()
                {
                    StatusCode = errorCode,
                };
            }

            private MachineInfoAndMediaListResult()
            {
            }

            public Constants.ErrorCodeDef StatusCode { get; private set; }
            public MachineInfoResult InfoResult { get; private set; }
            public MachineMediaListResult MediaListResult { get; private set; }
        }

        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(
            System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        private IMachineRepository _machineRepository;
        /// <summary>
        /// Per-instance, created lazily by the DialogService property.
        /// </summary>
        private IDialogService _dialogService;
        /// <summary>
        /// Holds the form state behind the bound properties. It is created in the constructor, and
        /// the conversion methods read it.
        /// </summary>
        protected MachineConnectionSetting _setting;
        public abstract EditMode EditMode { get; }
        public abstract string HelpFileName { get; }

        public abstract DelegateCommand ApplyCommand { get; }

        //static data
        private static readonly ObservableCollection<Destination> _destinationList =
            new ObservableCollection<Destination>(DestinationEx.GetSupported());

        /// <summary>
        /// Shared and fixed; this order is the order of the choices offered to the user.
        /// </summary>
        private static readonly ObservableCollection<DfeModel> _dfeModelList =
            new ObservableCollection<DfeModel>() {
                DfeModel.TotalFlow,
                DfeModel.Prinect,
                DfeModel.Fiery,
                DfeModel.None
            };

        private bool printerIsRequired;
        #endregion fields

        #region properties

        /// <summary>
        /// Returns the repository singleton unless another repository was assigned through the
        /// setter first.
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

        public string ProductionName { get; protected set; } = string.Empty;

        public MachineConnectionCommonViewModel()
        {
            _setting = new MachineConnectionSetting();
        }

        /// <summary>
        /// Passed as the owner to the progress window during machine queries, and null until a
        /// caller sets it.
        /// </summary>
        public System.Windows.Window Window { get; set; }

        //binding changed to from setting to viewmodel
        public ObservableCollection<Destination> DestinationList => _destinationList;
        public Destination Destination
        {
            get { return _setting.Destination; }
            // The first string names the member of _setting to write and the last names the bound
            // property to notify. Renaming either side means updating these strings.
            set { SetPropertyAndNotify(_setting, "Destination", value, "Destination"); }
        }

        public string MachineName
        {
            get { return _setting.Name; }
            set { SetPropertyAndNotify(_setting, "Name", value, "MachineName"); }
        }

        public ObservableCollection<DfeModel> DfeModelList => _dfeModelList;
        public DfeModel DfeModel
        {
            get { return _setting.DfeModel; }
            set
            {
                SetPropertyAndNotify(_setting, "DfeModel", value, "DfeModel");
                // PrinterIsRequired is computed from DfeModel, so it has to be announced whenever
                // DfeModel changes.
                RaisePropertyChanged("PrinterIsRequired");
            }
        }

        public string ExtHostName
        {
            get { return _setting.ExtSetting.HostName; }
            // All three DFE choices other than None share this host field. Only Fiery adds its
            // user name and password when the setting is built.
            set { SetPropertyAndNotify(_setting.ExtSetting, "HostName", value, "ExtHostName"); }
        }
        public string FieryUserName
        {
            get { return _setting.FierySetting.UserName; }
            set { SetPropertyAndNotify(_setting.FierySetting, "UserName", value, "FieryUserName"); }
        }
        public string FieryPassword
        {
            get { return _setting.FierySetting.Password; }
            set { SetPropertyAndNotify(_setting.FierySetting, "Password", value, "FieryPassword"); }
        }
        public string PrinterHostName
        {
            get { return _setting.PrinterSetting.HostName; }
            set { SetPropertyAndNotify(_setting.PrinterSetting, "HostName", value, "PrinterHostName"); }
        }
        public string PrinterUserName
        {
            get { return _setting.PrinterSetting.UserName; }
            set { SetPropertyAndNotify(_setting.PrinterSetting, "UserName", value, "PrinterUserName"); }
        }
        public string PrinterPassword
        {
            get { return _setting.PrinterSetting.Password; }
            set { SetPropertyAndNotify(_setting.PrinterSetting, "Password", value, "PrinterPassword"); }
        }

        /// <summary>
        /// True for None and Fiery, false for TotalFlow and Prinect.
        /// </summary>
        public bool PrinterIsRequired
        {
            get {
                return (this.DfeModel == DfeModel.None || this.DfeModel == DfeModel.Fiery) ? true : false;
            }
        }

        #endregion

        #region protected methods

        /// <summary>
        /// Returns false when the setting clashes with another stored one, true otherwise. The
        /// entry with the same Guid is removed first, so an edited machine is not compared with
        /// itself. A clash is an equal machine name, a non-null DFE host equal to another's DFE
        /// host, or a non-null printer host equal to another's printer host. DFE and printer hosts
        /// are never compared with each other, so one machine's printer host may equal another's
        /// DFE host.
        /// </summary>
        protected bool CheckDuplication(MachineSetting newSetting)
        {
            IList<MachineSetting> machineSettings = MachineRepository.GetAll();
            MachineSetting editedMachine = machineSettings.FirstOrDefault(x => x.Guid == newSetting.Guid);
            if (editedMachine != null)
            {
                // machine setting in repository is edited target.
                machineSettings.Remove(editedMachine);
            }

            if (machineSettings.Any(x =>
                    ((x.MachineName == newSetting.MachineName)
                        // Judging NULL and Equal with both NULL are treated equal.
                        || (newSetting.DfeConnectionSettings?.HostName != null
                            && newSetting.DfeConnectionSettings.HostName == x.DfeConnectionSettings?.HostName)
                        || (newSetting.PrinterConnectionSettings?.HostName != null
                            && newSetting.PrinterConnectionSettings.HostName == x.PrinterConnectionSettings?.HostName))))
            {
                return false;
            }

            return true;
        }

        protected MachineSetting CreateMachineSettingFromProperties()
        {
            var mcSetting = new MachineSetting();
            // Every call makes a fresh Guid, so CheckDuplication will not match the result against
            // an existing entry unless the Guid is replaced first.
            mcSetting.Guid = Guid.NewGuid().ToString();
            mcSetting.MachineName = _setting.Name;
            mcSetting.Destination = _setting.Destination;
            mcSetting.ExternalType = _setting.DfeModel.ExternalType;
            mcSetting.DfeVendor = _setting.DfeModel.Vendor;
            // With None, no DFE connection is assigned, and the row view shows an empty DFE host.
            // TotalFlow and Prinect get only the host; Fiery also gets its credentials.
            if (_setting.DfeModel != DfeModel.None)
            {
                var dfeSetting = new ConnectionSettings(_setting.ExtSetting.HostName);
                if (_setting.DfeModel == DfeModel.Fiery)
                {
                    dfeSetting.UserName = _setting.FierySetting.UserName;
                    dfeSetting.Password = _setting.FierySetting.Password;
                }
                mcSetting.DfeConnectionSettings = dfeSetting;
            }

            // Printer settings are always created, even when the DFE model makes the printer
            // optional.
            mcSetting.PrinterConnectionSettings = new ConnectionSettings(
                _setting.PrinterSetting.HostName,
                _setting.PrinterSetting.UserName,
                _setting.PrinterSetting.Password);

            return mcSetting;
        }

        /// <summary>
        /// Returns the result that the action produces behind the progress window. If the
        /// connection fails, the error result carries the connection's status code. On success, the
        /// machine information is written into the given setting, so the argument is changed as a
        /// side effect. It is virtual, so subclasses may replace the query.
        /// </summary>
        protected virtual MachineInfoResult GetMachineInfoAsync(MachineSetting machineSetting)
        {
            return ProgressWindow.DoActionWithProgressBar(() =>
            {
                // connect and get machine information
                var machineSrv = new MachineServiceFactory().Create(machineSetting);
                var connectResult = machineSrv.TryConnect();
                if (connectResult.StatusCode != Constants.ErrorCodeDef.Success)
                {
                    return MachineInfoResult.CreateErrorResult(connectResult.StatusCode);
                }

                var infoResult = machineSrv.GetMachineInfo();
                if (infoResult.StatusCode == Constants.ErrorCodeDef.Success)
                {
                    infoResult.Information.ExportToMachineSetting(machineSetting);
                }
                return infoResult;
            }, Resources.SyncWaitingMsg, Window);
        }

        /// <summary>
        /// Stops at the first step that fails and returns that step's status code. Connection comes
        /// first, then machine info, then the media list. The info is written into the given
        /// setting before the media list is requested. So when only the media list fails, the
        /// setting has already been updated.
        /// </summary>
        protected MachineInfoAndMediaListResult GetMachineInfoAdnMediaListAsync(MachineSetting machineSetting)
        {
            return ProgressWindow.DoActionWithProgressBar(() =>
            {
                // connect and get machine information
                var machineSrv = new MachineServiceFactory().Create(machineSetting);
                var connectResult = machineSrv.TryConnect();
                if (connectResult.StatusCode != Constants.ErrorCodeDef.Success)
                {
                    return MachineInfoAndMediaListResult.CreateErrorResult(connectResult.StatusCode);
                }
                var infoResult = machineSrv.GetMachineInfo();
                if (infoResult.StatusCode != Constants.ErrorCodeDef.Success)
                {
                    return MachineInfoAndMediaListResult.CreateErrorResult(infoResult.StatusCode);
                }
                infoResult.Information.ExportToMachineSetting(machineSetting);

                // get media list from machine
                MachineMediaListResult mediaListResult = null;

                mediaListResult = machineSrv.GetMediaList();

                if (mediaListResult.StatusCode != Constants.ErrorCodeDef.Success)
                {
                    return MachineInfoAndMediaListResult.CreateErrorResult(mediaListResult.StatusCode);
                }

                return MachineInfoAndMediaListResult.CreateSuccessResult(infoResult, mediaListResult);
            }, Resources.SyncWaitingMsg, Window);
        }

        /// <summary>
        /// AuthFailed, NotAllow, UnexpectedHttpResult and WebVersion each get their own message.
        /// Connection and every other code share the connection-failed message, and only the
        /// unlisted codes also log a warning.
        /// </summary>
        protected void ShowErrorDialogGetDeviceInformation(Constants.ErrorCodeDef ErrorCode)
        {
            switch (ErrorCode)
            {
                case Constants.ErrorCodeDef.AuthFailed:
                    this.DialogService.ShowErrorDialog(SiteCode.MachineConnectionSetting,
                       "MSG_0103_MachineConnectFailed_AuthFailed");
                    break;
                case Constants.ErrorCodeDef.NotAllow:
                    this.DialogService.ShowErrorDialog(SiteCode.MachineConnectionSetting,
                       "MSG_0104_MachineConnectFailed_NotAllow");
                    break;
                case Constants.ErrorCodeDef.UnexpectedHttpResult:
                    this.DialogService.ShowErrorDialog(SiteCode.MachineConnectionSetting,
                       "MSG_0012_MachineConnectionCanNotGetProductionMsg");
                    break;
                case Constants.ErrorCodeDef.Connection:
                     this.DialogService.ShowErrorDialog(SiteCode.MachineConnectionSetting,
                       "MSG_0054_MediaManagementConnectionFailedMsg");
                    break;
                case Constants.ErrorCodeDef.WebVersion:
                    this.DialogService.ShowErrorDialog(SiteCode.MachineConnectionSetting,
                        "MSG_155_UnsupportMachineVersion");
                    break;
                default:
                    log.Warn(string.Format("Unexpected ErrorCode [{0}], handled as ConnectionFailed", ErrorCode));
                    this.DialogService.ShowErrorDialog(SiteCode.MachineConnectionSetting,
                        "MSG_0054_MediaManagementConnectionFailedMsg");
                    break;
            }
        }
        #endregion
    }
}
