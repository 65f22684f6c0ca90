/*
 * Registers a custom media for a machine, either in local storage only or on the machine and then
 * locally. Register checks its arguments, finds the machine and rejects media already in the local
 * catalog. It then sets the vendor and a new Guid, and either saves locally or runs the machine
 * path inside a progress window. The machine path validates the media, connects, and checks model,
 * serial, printing state and whether the media already exists before registering. Depending on the
 * status codes it succeeds, fails, or clears SynchState and saves locally only. Every failure
 * shows a dialog before returning RegistrationResult.Failure.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Collections.ObjectModel;
using log4net;
using Com.Ralvirix.Obdavia.Lang.Properties;
using Com.Ralvirix.Obdavia.Machine;
using Com.Ralvirix.Obdavia.Model.Enums;
using Com.Ralvirix.Obdavia.Model.Machine;
using Com.Ralvirix.Obdavia.Model.Media;
using Com.Ralvirix.Obdavia.Model.Paper;
using Com.Ralvirix.Obdavia.Model.Setting;
using Com.Ralvirix.Obdavia.Service;
using Com.Ralvirix.Obdavia.Service.Local;
using Com.Ralvirix.Obdavia.Service.Machine;
using Com.Ralvirix.Obdavia.Service.Repositories.Machines;
using Com.Ralvirix.Obdavia.Utility;
using Com.Ralvirix.Obdavia.Utility.Constants;
using Com.Ralvirix.Obdavia.View.CommonView;
using System.Windows;

namespace Com.Ralvirix.Obdavia.Logic
{
    /// <summary>
    /// this class encapsulate the logic to regist media to machine and local storage.
    /// </summary>
    public class RegisterNewCustomMediaLogic
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(RegisterNewCustomMediaLogic));
        /// <summary>
        /// Static, so a value set through the property on one instance applies to every instance.
        /// </summary>
        private static IDialogService _dialogService = null;
        /// <summary>
        /// Created lazily on first read; setting null makes the next read create a new
        /// DialogService.
        /// </summary>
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
        /// Per instance, unlike the dialog service. It defaults to the repository returned by
        /// GetInstance.
        /// </summary>
        private IMachineRepository _machineRepository = null;
        public IMachineRepository MachineRepository
        {
            get
            {
                if (_machineRepository == null)
                {
                    _machineRepository = Com.Ralvirix.Obdavia.Service.Repositories.Machines.MachineRepository.GetInstance();
                }
                return _machineRepository;
            }

            set
            {
                _machineRepository = value;
            }
        }

        private readonly SiteCode _siteCode = SiteCode.CreateMediaCatalog;
        /// <summary>
        /// Owner window passed to the progress window during machine registration.
        /// </summary>
        private Window _view;
        /// <summary>
        /// constructor for media register panel.
        /// </summary>
        public RegisterNewCustomMediaLogic(Window owner, SiteCode siteCode = SiteCode.CreateMediaCatalog)
        {
            // The site code given here is passed with every dialog and error helper call.
            this._siteCode = siteCode;
            this._view = owner;
        }

        #region Register medias.

        /// <summary>
        /// Returns Failure after showing a dialog when the machine is unknown or the same media
        /// already exists locally. Invalid arguments throw instead of showing a dialog.
        /// </summary>
        public RegistrationResult Register(CustomMedia customMedia, bool temporary)
        {
            if (customMedia == null)
            {
                throw new ArgumentNullException("customMedia");
            }

            // Temporary registration targets the machine, so it requires synced media and throws
            // rather than saving locally.
            if (temporary && !customMedia.SynchState)
            {
                throw new ArgumentException("temporary but not syncronized media");
            }

            MachineSetting targetMachine = MachineRepository.GetById(customMedia.MachineGuid);
            if (targetMachine == null)
            {
                DialogService.ShowErrorDialog(_siteCode, "MSG_0061_CreateMediaCatalogFailed");
                return RegistrationResult.Failure();
            }
            CustomMediaCatalogs customMedias = LocalFileService.GetInstance().GetCustomMedias(targetMachine);
            // Duplicates found in the local catalog stop the registration before the machine is
            // contacted.
            if (customMedias.HasSameMedia(customMedia))
            {
                DialogService.ShowWarningDialog(_siteCode, "MSG_0059_MediaManagementDataExistedMsg");
                return RegistrationResult.Failure();
            }
            // Vendor and Guid are written onto the caller's object before either path runs, so
            // even a failed registration leaves these changes on it.
            customMedia.Vendor = Resources.MainScreenCustomerVendorName;
            customMedia.Guid = Guid.NewGuid().ToString();

            if (customMedia.SynchState)
            {
                // Runs the machine path with _view as owner and returns the result it produces.
                return ProgressWindow.DoActionWithProgressBar(() => RegisterMediaToMachineAndLocalLogic(customMedia, targetMachine, temporary), Resources.SyncWaitingMsg, _view);
            }
            else
            {
                // Unsynced media goes to local storage only; a false return becomes Failure.
                if (!SaveCustomMeidaToLocal(customMedia, targetMachine))
                {
                    return RegistrationResult.Failure();
                }
                return RegistrationResult.Success(customMedia);

            }
        }

        /// <summary>
        /// Save <paramref name="media"/> in LocalFile.
        /// </summary>
        /// <param name="media">The media to be saved.</param>
        /// <param name="machine">The machine of <paramref name="media"/>.</param>
        [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        private bool SaveCustomMeidaToLocal(CustomMedia media, MachineSetting machine)
        {
            // For unsynced media, the tray list, custom paper id and paper name id are cleared
            // before storing, so the log line below shows an empty ID.
            if (!media.SynchState)
            {
                media.TrayList = null;
                media.CustomPaperId = null;
                media.PaperNameId = null;
            }

            // Any storage exception is logged and shown as an error dialog, and false is returned;
            // every caller turns false into Failure.
            try
            {
                LocalFileService.GetInstance().AddCustomMedia(new List<CustomMedia>() { media }, machine);
                log.InfoFormat("Registed Media : Name : {0} , ID : {1}", media.PrintControl.UserRegisName, media.PaperNameId);
            }
            catch (Exception ex)
            {
                log.Error("failed to register media to OBDAVIA", ex);
                DialogService.ShowErrorDialog(_siteCode, "MSG_0061_CreateMediaCatalogFailed");
                return false;
            }
            return true;
        }

        #endregion Register medias.
        /// <summary>
        /// Adapter for backwards compabitbility.
        /// </summary>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
        [SuppressMessage("Microsoft.Maintainability", "CA1505:AvoidUnmaintainableCode")]
        private RegistrationResult RegisterMediaToMachineAndLocalLogic(CustomMedia media, MachineSetting machine, bool temporary)
        {
            if (!LogicUtils.IsValidMedia(media)) // Any parameter is invalidate.
            {
                DialogService.ShowErrorDialog(_siteCode, "MSG_0061_CreateMediaCatalogFailed");
                return RegistrationResult.Failure();
            }
            // A new service is created for each call. It is reused for the existence check,
            // registration and possible deletion below.
            IMachineService machineService = new MachineServiceFactory().Create(machine); // Try to connect and get machine information.
            MachineInfoResult infoResult = machineService.GetMachineInfo();
            // On connection failure, temporary registration fails. A normal registration shows an
            // error, clears SynchState and still returns Success after a local save.
            if (infoResult.StatusCode == ErrorCodeDef.Connect_ConnectFail)
            {
                if (temporary)
                {
                    DialogService.ShowErrorDialog(_siteCode, "MSG_0054_MediaManagementConnectionFailedMsg");
                    return RegistrationResult.Failure();
                }
                DialogService.ShowErrorDialog(_siteCode, "MSG_0060_AddMediaCatalogFailed");
                media.SynchState = false;
                if (!SaveCustomMeidaToLocal(media, machine))
                {
                    return RegistrationResult.Failure();
                }
                return RegistrationResult.Success(media);
            }
            else if (infoResult.StatusCode != ErrorCodeDef.Success)
            {
                LogicUtils.ShowConnectError(_siteCode, infoResult.StatusCode);
                return RegistrationResult.Failure();
            }
            MachineInformation information = infoResult.Information;
            // A model mismatch always fails.
            if (!machine.IsSameTypeAndModel(information.MachineType, information.MachineModel))
            {
                DialogService.ShowErrorDialog(_siteCode, "MSG_0056_DifferentModel");
                return RegistrationResult.Failure();
            }
            // A serial mismatch asks the user whether to continue. A null DeviceDescription
            // compares as null, so it prompts unless the stored serial is also null.
            if (machine.SerialNumber != information.DeviceDescription?.SerialNumber)
            {
                if (!DialogService.ShowYesNoDialog("MSG_0057_DifferentMachine"))
                {
                    return RegistrationResult.Failure();
                }
            }
            // Machine information is written into the setting and persisted before the printing
            // check, so the update is kept even if registration then stops because the machine is
            // printing.
            information.ExportToMachineSetting(machine);
            MachineRepository.Update(machine);
            if (information.IsPrinting)
            {
                DialogService.ShowErrorDialog(_siteCode, "MSG_175_FailedToUpdateToMachine_Printing");
                return RegistrationResult.Failure();
            }


            var existedResult = machineService.IsExistedMedia(media); // Try to get CustomMediaInfo.
            // Unknown means the existence query failed. ShowRegisterError decides through its out
            // flag whether to save locally, and this branch does not check temporary.
            if (existedResult.MediaStatus == MachineMediaStatus.Unknown)
            {
                bool isFailedRegisterLocal;
                LogicUtils.ShowRegisterError(_siteCode, existedResult.StatusCode, out isFailedRegisterLocal);
                if (isFailedRegisterLocal)
                {
                    media.SynchState = false;
                    if (!SaveCustomMeidaToLocal(media, machine))
                    {
                        return RegistrationResult.Failure();
                    }
                    return RegistrationResult.Success(media);
                }
                else
                {
                    return RegistrationResult.Failure();
                }
            }
            else if (existedResult.MediaStatus == MachineMediaStatus.Existed)
            {
                DialogService.ShowWarningDialog(_siteCode, "MSG_0059_MediaManagementDataExistedMsg");
                return RegistrationResult.Failure();
            }

            // Default calibration is applied before registering, and its result is carried into
            // the Success results of the later paths.
            PropertyInitializedMediaInfo paperSizeInitializedInfo = LogicUtils.SetDefaultCalibrationIfNecessary(machine, media);

            RegisterMediaResult registerResult = machineService.RegisterMedia(new List<CustomMedia>() { media }, temporary);
            // On count overflow, temporary registration fails. Otherwise the user may choose to
            // keep the media locally only, with SynchState cleared.
            if (registerResult.StatusCode == ErrorCodeDef.Set_CountOver)
            {
                if (temporary)
                {
                    DialogService.ShowErrorDialog(_siteCode, "MSG_174_FailedToUpdateToMachine_CountOver");
                    return RegistrationResult.Failure();
                }
                else
                {
                    if (DialogService.ShowYesNoDialog("MSG_0058_AddMediaLimitMachine"))
                    {
                        media.SynchState = false;
                        if (!SaveCustomMeidaToLocal(media, machine))
                        {
                            return RegistrationResult.Failure();
                        }
                        return RegistrationResult.Success(media, paperSizeInitializedInfo);
                    }
                    return RegistrationResult.Failure();
                }
            }
            else if (registerResult.StatusCode == ErrorCodeDef.Success)
            {
                // The paper size is changed on the media object before any local save, so the
                // stored copy carries the custom size code.
                if (registerResult.NeedUpdatePaperSizeToCustom)
                {
                    // Set PaperSize as Custom(Size cannot be specified)
                    media.PrintControl.PaperSizeCode = (Byte)PaperSize.Custom_SizeNotSpecified;
                }
                if (temporary)
                {
                    // Temporary success returns the machine's restorer and skips the local save.
                    return RegistrationResult.Success(media, paperSizeInitializedInfo, registerResult.Restorer);
                }
                else
                {
                    if (!SaveCustomMeidaToLocal(media, machine))
                    {
                        return RegistrationResult.Failure();
                    }
                    return RegistrationResult.Success(media, paperSizeInitializedInfo);
                }
            }
            else
            {
                // Discard the media on the machine in preparation to try again.
                if (registerResult.StatusCode == ErrorCodeDef.Set_RegistNameArrayFull)
                {
                    // When the name array is full, the media is deleted from the machine before
                    // the error is reported.
                    machineService.DeleteMedia(new List<CustomMedia>() { media });
                }

                // Temporary failures only show a dialog. Normal failures let ShowRegisterError
                // decide whether to fall back to a local-only save.
                if (temporary)
                {
                    ShowtTemporaryRegisterError(_siteCode, registerResult.StatusCode);
                    return RegistrationResult.Failure();
                }
                else
                {
                    bool isFailedRegisterLocal;
                    LogicUtils.ShowRegisterError(_siteCode, registerResult.StatusCode, out isFailedRegisterLocal);
                    if (isFailedRegisterLocal)
                    {
                        media.SynchState = false;
                        if (!SaveCustomMeidaToLocal(media, machine))
                        {
                            return RegistrationResult.Failure();
                        }
                        return RegistrationResult.Success(media, paperSizeInitializedInfo);
                    }
                    return RegistrationResult.Failure();
                }
            }



        }

        /// <summary>
        /// Maps status codes to dialog messages: ConnectFail and FeatNotSupported share one
        /// message, and any code not listed gets the generic add failure. The code and site are
        /// logged at debug level first.
        /// </summary>
        private void ShowtTemporaryRegisterError(SiteCode siteCode, ErrorCodeDef errorCode)
        {
            log.Debug(String.Format("{0} ({1})", errorCode, siteCode));
            switch (errorCode)
            {
                case ErrorCodeDef.Connect_ConnectFail:
                case ErrorCodeDef.Connect_FeatNotSupported:
                    DialogService.ShowErrorDialog(siteCode, "MSG_0114_MachineAddCatalogFailed_OfflineFailed");
                    break;
                case ErrorCodeDef.Set_OperationNotAllow:
                    DialogService.ShowErrorDialog(siteCode, "MSG_0113_MachineAddCatalogFailed_NotAllow");
                    break;
                case ErrorCodeDef.Connect_InvalidCharCode:
                    DialogService.ShowErrorDialog(siteCode, "MSG_167_UnsupportedCharCode");
                    break;
                default:
                    DialogService.ShowErrorDialog(siteCode, "MSG_0069_MediaCatalogAddToMachineFailed");
                    break;
            }
        }

    }
}
