/*
 * Updates one custom media definition. It checks the arguments, loads the stored machine setting
 * and asks the local file service whether the media may be updated. Media that is not synchronized
 * is only written to the local store. Synchronized media goes to the device behind a progress
 * window: the stored machine is refreshed from what the device reports, an update is attempted,
 * and a missing media entry can become a registration once the user confirms. Non-temporary
 * successes also save locally, while temporary successes return the device's restorer instead. The
 * media object passed in is changed along the way: its SynchState, TrayList, PaperNameId and
 * PaperSizeCode can all be rewritten.
 */
using Com.Ralvirix.Obdavia.Machine;
using Com.Ralvirix.Obdavia.Model.Machine;
using Com.Ralvirix.Obdavia.Model.Media;
using Com.Ralvirix.Obdavia.Model.Setting;
using Com.Ralvirix.Obdavia.Service;
using Com.Ralvirix.Obdavia.Service.Local;
using Com.Ralvirix.Obdavia.Service.Machine;
using Com.Ralvirix.Obdavia.Utility;
using Com.Ralvirix.Obdavia.View.CommonView;
using log4net;
using System;
using System.Collections.Generic;
using System.Windows;
using Constants = Com.Ralvirix.Obdavia.Utility.Constants;

namespace Com.Ralvirix.Obdavia.Logic
{
    public class UpdateCustomMediaLogic
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(UpdateCustomMediaLogic));

        /// <summary>
        /// Static, so the lazily created DialogService, or one assigned through the setter, is
        /// shared by every instance of this class. Assigning it on one instance changes it for all.
        /// </summary>
        private static IDialogService _dialogService = null;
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
        /// Per instance, unlike the dialog service; when nothing is assigned, the first read falls
        /// back to the repository singleton.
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

        private readonly SiteCode _siteCode;
        private Window _view;

        /// <param name="siteCode">サービスのサイト</param>
        public UpdateCustomMediaLogic(SiteCode siteCode = SiteCode.EditMediaCatalog, Window owner = null)
        {
            // The site code goes with each error and warning dialog this class shows. The owner
            // window may stay null and is only handed to the progress window.
            _siteCode = siteCode;
            _view = owner;
        }

        /// <summary>
        /// メディア操作サービスを呼びカスタムメディアを更新する
        /// </summary>
        /// <param name="customMedia">カスタムメディア</param>
        /// <param name="temporary">一時継続するフラグ</param>
        public RegistrationResult UpdateCustomMedia(CustomMedia customMedia, bool temporary)
        {
            // Bad arguments throw before any dialog or lookup. A temporary update is accepted only
            // for synchronized media, because only that path reaches the device and can produce a
            // restorer.
            if (customMedia == null)
            {
                throw new ArgumentNullException("customMedia");
            }
            if (temporary && !customMedia.SynchState)
            {
                throw new ArgumentException("temporary but not syncronized media");
            }

            // 追加する機種情報を取得
            MachineSetting machine = MachineRepository.GetById(customMedia.MachineGuid);
            if (machine == null)
            {
                // 具体的な原因が分からない為、メッセージ固定
                DialogService.ShowErrorDialog(_siteCode, "MSG_0062_MediaCatalogEditFailed");
                return RegistrationResult.Failure();
            }

            // カスタムメディアが更新できる状態か確認
            bool canUpdate = LocalFileService.GetInstance().CanUpdateMedia(customMedia, machine);
            // A refusal here comes before any device contact or change to the media object.
            if (!canUpdate)
            {
                DialogService.ShowWarningDialog(_siteCode, "MSG_0059_MediaManagementDataExistedMsg");
                return RegistrationResult.Failure();
            }

            // 同期できる状態の場合、デバイスに更新を送る
            if (customMedia.SynchState)
            {
                // プログレスダイアログで表示して、終わるまで待つ
                return ProgressWindow.DoActionWithProgressBar<RegistrationResult>(() =>
                {
                    // The progress window runs this and its result is returned unchanged. The
                    // local save for synchronized media happens inside, so the save below runs
                    // only for unsynchronized media.
                    return UpdateMediaToMachineAndLocal(customMedia, machine, temporary);
                }, Com.Ralvirix.Obdavia.Lang.Properties.Resources.SyncWaitingMsg, _view);
            }

            // 同期できない状態の場合、ローカルのファイルに保存する
            if (!SaveCustomMeidaToLocal(customMedia, machine))
            {
                return RegistrationResult.Failure();
            }

            // A local-only success carries no calibration property and no restorer.
            return RegistrationResult.Success(customMedia, null, null);
        }

        /// <summary>
        /// Changes the given media: unsynchronized media loses TrayList and PaperNameId before the
        /// save, so callers that set SynchState to false first get both cleared. Any exception from
        /// the save is logged and shown as the generic edit-failed dialog, and is reported as false
        /// instead of being thrown.
        /// </summary>
        private bool SaveCustomMeidaToLocal(CustomMedia media, MachineSetting machine)
        {
            // ローカル操作の為、SYNC出来てない場合はnull化しておく
            if (!media.SynchState)
            {
                media.TrayList = null;
                media.PaperNameId = null;
            }

            // ローカルに保存できたか
            try
            {
                LocalFileService.GetInstance().SaveCustomMedia(media, machine);
                // For unsynchronized media PaperNameId was just cleared, so the logged ID comes
                // out empty.
                log.InfoFormat("Updated Media : Name : {0} , ID : {1}", media.PrintControl.UserRegisName, media.PaperNameId);
                return true;
            }
            catch (Exception e)
            {
                log.Error("failed to update media to OBDAVIA", e);
                DialogService.ShowErrorDialog(_siteCode, "MSG_0062_MediaCatalogEditFailed");
                return false;
            }
        }

        /// <summary>
        /// Checks run in a fixed order: media validity, device reachability, model match, serial
        /// match, refreshing the stored machine, then the printing state. Only after all of them
        /// does the media update go to the device.
        /// </summary>
        private RegistrationResult UpdateMediaToMachineAndLocal(CustomMedia media, MachineSetting machine, bool temporary)
        {
            if (!LogicUtils.IsValidMedia(media))
            {
                DialogService.ShowErrorDialog(_siteCode, "MSG_0062_MediaCatalogEditFailed");
                return RegistrationResult.Failure();
            }

            // デバイスに送る
            IMachineService machineService = new MachineServiceFactory().Create(machine);
            // SNMPの場合は文字コードの判定が必要なので機種情報を取得する
            MachineInfoResult machineResult = machineService.GetMachineInfo();
            // A connection failure stops here, before the stored machine setting is changed.
            if (machineResult.StatusCode != Constants.ErrorCodeDef.SUCCESS)
            {
                LogicUtils.ShowConnectError(_siteCode, machineResult.StatusCode);
                return RegistrationResult.Failure();
            }
            MachineInformation machineInformation = machineResult.Information;

            // 設定に登録した機種と異なる場合はエラー
            if (!machine.IsSameTypeAndModel(machineInformation.MachineType, machineInformation.MachineModel))
            {
                DialogService.ShowErrorDialog(_siteCode, "MSG_0056_DifferentModel");
                return RegistrationResult.Failure();
            }

            // 設定に登録した機械と取得した機械IDが異なる場合は確認ダイアログを出す
            if (machine.SerialNumber != machineInformation.DeviceDescription?.SerialNumber)
            {
                // A device that reports no DeviceDescription gives a null serial, which differs
                // from any non-null stored serial and so prompts the user.
                if (!DialogService.ShowYesNoDialog("MSG_0057_DifferentMachine"))
                {
                    return RegistrationResult.Failure();
                }
            }

            // 追加する機種より送られてきた情報優先でDBを更新する。
            machineInformation.ExportToMachineSetting(machine);
            // The stored machine is refreshed before the printing check, so it is updated even
            // when the sync is then refused because the device is printing.
            MachineRepository.Update(machine);

            if (machineInformation.IsPrinting)
            {
                //印刷中はSYNCしない
                DialogService.ShowErrorDialog(_siteCode, "MSG_175_FailedToUpdateToMachine_Printing");
                return RegistrationResult.Failure();
            }

            // カスタムメディアをデバイスに更新する
            var property = LogicUtils.SetDefaultCalibrationIfNecessary(machine, media);
            // Sends a one-element list. The property returned by the calibration step is carried
            // into every success result below.
            var updateResult = machineService.UpdateMedia(new List<CustomMedia> { media }, temporary);
            // The device does not know this paper, so the update is turned into a registration,
            // but only if the user agrees. GW answers EngineRegisMediaNoMatch, Kurofune
            // ERROR_DEVICE_MEDIA_NOT_EXIST.
            if (updateResult.StatusCode == Constants.ErrorCodeDef.EngineRegisMediaNoMatch
                || updateResult.StatusCode == Constants.ErrorCodeDef.ERROR_DEVICE_MEDIA_NOT_EXIST)
            {
                // メディアが存在しないときは登録する
                if (!DialogService.ShowYesNoDialog("MSG_0063_MediaCatalogEditFailed_Add"))
                {
                    return RegistrationResult.Failure();
                }

                // Registers as a non-temporary entry even when temporary is true. A temporary
                // success still returns the restorer from the earlier update answer, not from this
                // registration.
                var registerResult = machineService.RegisterMedia(new List<CustomMedia> { media }, false);

                if (registerResult.StatusCode == Constants.ErrorCodeDef.SUCCESS)
                {
                    if (temporary)
                    {
                        return RegistrationResult.Success(media, property, updateResult.Restorer);
                    }
                    else
                    {
                        if (!SaveCustomMeidaToLocal(media, machine))
                        {
                            return RegistrationResult.Failure();
                        }
                        return RegistrationResult.Success(media, property, null);
                    }
                }
                else if (registerResult.StatusCode == Constants.ErrorCodeDef.EXCESS_UPPER_LIMIT)
                {
                    // 一時継続の場合はエラーにする
                    if (temporary)
                    {
                        DialogService.ShowErrorDialog(_siteCode, "MSG_174_FailedToUpdateToMachine_CountOver");
                        return RegistrationResult.Failure();
                    }

                    // 上限超えている場合、localに保存するか確認
                    if (DialogService.ShowYesNoDialog("MSG_0058_AddMediaLimitMachine"))
                    {
                        // SYNCできていない状態にして保存
                        media.SynchState = false;
                        // SynchState was set to false just above, so the save clears TrayList and
                        // PaperNameId before writing.
                        if (!SaveCustomMeidaToLocal(media, machine))
                        {
                            return RegistrationResult.Failure();
                        }
                        return RegistrationResult.Success(media, property, null);
                    }
                    return RegistrationResult.Failure();
                }
                else
                {
                    if (temporary)
                    {
                        // Temporary calls get their own message mapping and are never offered a
                        // local save.
                        showTemporaryRegisterError(_siteCode, registerResult.StatusCode);
                        return RegistrationResult.Failure();
                    }
                    else
                    {
                        // 登録できない場合、localに保存するか確認（確認ダイアログの表示、localへの保存はRegister前提）
                        bool canSave;
                        // ShowRegisterError sets canSave. When it comes back false, control falls
                        // through to the Failure return below.
                        LogicUtils.ShowRegisterError(_siteCode, registerResult.StatusCode, out canSave);
                        if (canSave)
                        {
                            // SYNCできていない状態にして保存
                            media.SynchState = false;
                            if (!SaveCustomMeidaToLocal(media, machine))
                            {
                                return RegistrationResult.Failure();
                            }
                            return RegistrationResult.Success(media, property, null);
                        }
                    }
                }
                // Reached when a non-temporary registration fails and ShowRegisterError leaves
                // canSave false.
                return RegistrationResult.Failure();
            }
            else if (updateResult.StatusCode != Constants.ErrorCodeDef.SUCCESS)
            {
                // それ以外のエラー終了
                LogicUtils.ShowUpdateError(_siteCode, updateResult.StatusCode);
                return RegistrationResult.Failure();
            }

            if(updateResult.NeedUpdatePaperSizeToCustom)
            {
                // The flag comes from the device's update answer. The code is written into the
                // media before the local save below, so the stored copy carries it.
                media.PrintControl.PaperSizeCode = 255u;
            }

            // Syncできた場合
            if (temporary)
            {
                // A temporary update is not saved locally; the restorer from the device answer
                // goes back to the caller instead.
                return RegistrationResult.Success(media, property, updateResult.Restorer);
            }
            else
            {
                if (!SaveCustomMeidaToLocal(media, machine))
                {
                    return RegistrationResult.Failure();
                }
            }
            // A non-temporary success returns no restorer.
            return RegistrationResult.Success(media, property, null);
        }

        /// <summary>
        /// 一時継続失敗時のダイアログ表示を行う
        /// </summary>
        private void showTemporaryRegisterError(SiteCode siteCode, Constants.ErrorCodeDef errorCode)
        {
            // Logged at debug before the dialog, so the raw code is kept even when it maps to the
            // default message.
            log.Debug(string.Format("{0} ({1})", errorCode, siteCode));
            switch (errorCode)
            {
                // Both connection failures share one offline message.
                case Constants.ErrorCodeDef.ADDR_IN_USE:
                case Constants.ErrorCodeDef.CONNECT_TIMEOUT:
                    DialogService.ShowErrorDialog(siteCode, "MSG_0114_MachineAddCatalogFailed_OfflineFailed");
                    break;

                case Constants.ErrorCodeDef.OTHER_RESOURCE_IN_USE:
                    DialogService.ShowErrorDialog(siteCode, "MSG_0113_MachineAddCatalogFailed_NotAllow");
                    break;

                case Constants.ErrorCodeDef.UNSUPPORTED_CHAR_CODE:
                    DialogService.ShowErrorDialog(siteCode, "MSG_167_UnsupportedCharCode");
                    break;

                // Any code not listed above gets the generic add-to-machine failure message.
                default:
                    DialogService.ShowErrorDialog(siteCode, "MSG_0069_MediaCatalogAddToMachineFailed");
                    break;
            }
        }
    }
}
