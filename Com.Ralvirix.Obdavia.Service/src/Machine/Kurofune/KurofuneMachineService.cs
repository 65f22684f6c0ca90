/*
 * Carries out machine operations for a Kurofune-controlled machine. Media listing, registration,
 * update, deletion and existence checks go to Kurofune-side helpers built from the MachineSetting.
 * Connection checks and auto image registration are passed on to a wrapped printer machine
 * service. Machine info comes from MachineInfoGetter and is kept in a one-second cache that
 * TryConnect and GetMachineInfo share. When a temporary change is asked for, a
 * KurofuneMediaRestorer is built from the media list read before the change and attached to the
 * result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Com.Ralvirix.Obdavia.Machine;
using Com.Ralvirix.Obdavia.Model.Media;
using Com.Ralvirix.Obdavia.Model.Setting;
using Com.Ralvirix.Obdavia.Model.Common;
using Com.Ralvirix.Obdavia.Service.Net;
using Com.Ralvirix.Obdavia.Service.Net.Device;
using Com.Ralvirix.Obdavia.Service.Net.Device.Kurofune;
using Com.Ralvirix.Obdavia.Utility.Constants;
using Com.Ralvirix.Obdavia.Utility;
using log4net;
using Com.Ralvirix.Obdavia.Service.Net.Response;
using Constants = Com.Ralvirix.Obdavia.Utility.Constants;

namespace Com.Ralvirix.Obdavia.Service.Machine.Kurofune
{
    /// <summary>
    /// Builds a DeviceConnector from the machine's DFE host name, machine and model; the
    /// two-argument form also wraps a response callback in ResponseReceiveCompleted.
    /// </summary>
    class ConnectionSetting
    {
        public DeviceConnector DeviceConnector { get; private set; }
        public ResponseReceiveCompleted ReceiveCompleted { get; private set; }

        /// <summary>
        /// The chained this(machine) runs first, so the connector exists before the callback is
        /// set.
        /// </summary>
        public ConnectionSetting(MachineSetting machine, Action<ResponseBaseParams> callBackMethod) : this(machine)
        {
            ReceiveCompleted = new ResponseReceiveCompleted(callBackMethod.Invoke);
        }

        public ConnectionSetting(MachineSetting machine)
        {
            var info = new KurofuneConnectInfo(machine.DfeConnectionSettings.HostName);
            DeviceConnector = DeviceConnectorFactory.create(machine.Machine, machine.MachineModel, info);
        }
    }

    public class KurofuneMachineService : IMachineService
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(KurofuneMachineService));

        private MachineSetting _machine;
        /// <summary>
        /// Receives TryConnect, the auto image registration calls and
        /// IsImagePositionAdjustmentSpecificationChange; the one-argument constructor fills it with
        /// a NonePrinterMachineService.
        /// </summary>
        private IMachineService _printerMachineService;

        /// <summary>
        /// cache of machineinfo
        /// Item1:DateTime cache item1
        /// Item2:MachineInfoResult 
        /// </summary>
        private Tuple<DateTime, MachineInfoResult> _cacheMachineInfoResult = null;

        /// <summary>
        /// The chained two-argument constructor runs first and already rejects a null machine, so
        /// this body only runs with a non-null one.
        /// </summary>
        public KurofuneMachineService(MachineSetting machine)
            : this(machine, new NonePrinterMachineService())
        {
            if (machine == null)
            {
                throw new ArgumentNullException("machine");
            }
            this._machine = machine;
        }

        public KurofuneMachineService(MachineSetting machine, IMachineService printerMachineService)
        {
            if (machine == null)
            {
                throw new ArgumentNullException("machine");
            }
            this._machine = machine;
            this._printerMachineService = printerMachineService;
        }

        /// <summary>
        /// Connects in two stages: the printer service must report StatusCode 0 first, then machine
        /// info is read. That read may come from a cached result less than 1000 ms old.
        /// </summary>
        public ConnectionResult TryConnect()
        {
            var result = this._printerMachineService.TryConnect();
            if(result.StatusCode != 0)
            {
                return result;
            }

            var info = this.GetMachineInfo();
            if (info.StatusCode != 0)
            {
                // The machine-info error code is copied into a new ConnectionResult instead of
                // returning the info result itself.
                return ConnectionResult.CreateErrorResult(info.StatusCode);
            }

            return ConnectionResult.CreateSuccessResult();
        }

        public bool CanAdjustAutoImageRegistration()
        {
            return this._printerMachineService.CanAdjustAutoImageRegistration();
        }

        public AdjustAutoImageRegistrationResult AdjustAutoImageRegistration(ImageRegistrationSetting setting)
        {
            if (!_printerMachineService.CanAdjustAutoImageRegistration())
            {
                //Fieryなど印刷機器でサポートがない場合はここできちんと止める
                throw new InvalidOperationException("Cannot AdjustAutoImageRegistration");
            }
            return _printerMachineService.AdjustAutoImageRegistration(setting);
        }

        public AdjustAutoImageRegistrationResult PrintTestImageRegistration(ImageRegistrationSetting setting)
        {
            if (!_printerMachineService.CanAdjustAutoImageRegistration())
            {
                //Fieryなど印刷機器でサポートがない場合はここできちんと止める
                throw new InvalidOperationException("Cannot AdjustAutoImageRegistration");
            }
            return _printerMachineService.PrintTestImageRegistration(setting);
        }

        public AdjustAutoImageGetPaperCountResult AdjustAutoImageRegistrationGetPaperCount(string tray)
        {
            if (!_printerMachineService.CanAdjustAutoImageRegistration())
            {
                //Fieryなど印刷機器でサポートがない場合はここできちんと止める
                throw new InvalidOperationException("Cannot AdjustAutoImageRegistration");
            }
            return _printerMachineService.AdjustAutoImageRegistrationGetPaperCount(tray);
        }

        public MachineMediaListResult GetMediaList()
        {
            using (dev.LogMethod(log))
            {
                // A new getter is made for each call and the list is not cached, so RegisterMedia
                // and UpdateMedia always work from a fresh read of the machine.
                var getter = new MachineMediaListGetter(_machine);
                return getter.GetMediaList();
            }
        }

        /// <summary>
        /// cacheからの取得。期限内(limiltMillisec)であれば使用する。
        /// </summary>
        /// <param name="limitMillisec"></param>
        /// <returns></returns>
        private MachineInfoResult getLatestCacheMachineInfoResult(long limitMillisec)
        {
            // With no cache entry yet, or an entry older than the limit, null is returned. Example
            // with a limit of 1000: an entry stored 800 ms ago is returned, but one stored 1200 ms
            // ago gives null.
            if (_cacheMachineInfoResult != null)
            {
                if (DateTime.Now.Subtract(_cacheMachineInfoResult.Item1).TotalMilliseconds <= limitMillisec)
                {
                    return _cacheMachineInfoResult.Item2;
                }
            }
            return null;
        }

        private void updateCacheMachineInfoResult(MachineInfoResult result)
        {
            log.Debug("update cache machineInfoResult");
            // Replaces any earlier entry and stamps it with the local clock that
            // getLatestCacheMachineInfoResult compares against.
            _cacheMachineInfoResult = Tuple.Create(DateTime.Now, result);
        }

        public MachineInfoResult GetMachineInfo()
        {
            using (dev.LogMethod(log))
            {
                // A cached result up to one second old is reused, so back-to-back callers such as
                // TryConnect skip a device round trip.
                var cacheResult = this.getLatestCacheMachineInfoResult(1000);
                if (cacheResult != null)
                {
                    log.Info("use cache machineInfo");
                    return cacheResult;
                }

                var getter = new MachineInfoGetter(_machine);

                var result =  getter.GetMachineInfo();
                // The result is cached whatever its StatusCode, so an error answer is also
                // replayed for up to a second.
                this.updateCacheMachineInfoResult(result);
                return result;
            }
        }

        public RegisterMediaResult RegisterMedia(IEnumerable<CustomMedia> mediaList, bool temporary = false)
        {
            using (dev.LogMethod(log))
            {
                // The machine list is read first; if that read fails, nothing is registered and
                // only the status code is returned.
                var machineMediaGetResult = GetMediaList();
                if (machineMediaGetResult.StatusCode != (Constants.ErrorCodeDef)0)
                {
                    return new RegisterMediaResult()
                    {
                        StatusCode = machineMediaGetResult.StatusCode
                    };
                }

                KurofuneMediaRestorer restorer = null;
                if (temporary)
                {
                    // The restorer keeps the list from before registration; null is passed because
                    // no single existing media is being edited.
                    restorer = new KurofuneMediaRestorer(_machine, machineMediaGetResult.MediaList,null);
                }

                var register = new MediaRegistrant(_machine);
                var result = register.RegisterMedia(mediaList);

                // Runs whatever the registration status was. Synced media get PaperNameId set to
                // their current UserRegisName, so later updates can spot renames; unsynced media
                // get null.
                foreach (var media in mediaList)
                {
                    if (media.SynchState)
                    {
                        media.PaperNameId = media.PrintControl.UserRegisName;
                    }
                    else
                    {
                        media.PaperNameId = null;
                    }
                }
                result.Restorer = restorer;
                return result;
            }
        }

        /// <summary>
        /// Splits the input into renamed media, which are handled by registering the new name and
        /// then deleting the old entry, and all other media, which go to MeidaUpdater. The renames
        /// are applied first. The first failure stops the whole run.
        /// </summary>
        public UpdateMediaResult UpdateMedia(IEnumerable<CustomMedia> mediaList, bool temporary = false)
        {
            using (dev.LogMethod(log))
            {
                var machineMediaGetResult = GetMediaList();
                if (machineMediaGetResult.StatusCode != (Constants.ErrorCodeDef)0)
                {
                    return new UpdateMediaResult()
                    {
                        StatusCode = machineMediaGetResult.StatusCode
                    };
                }

                KurofuneMediaRestorer restorer = null;
                var editMedia = mediaList.FirstOrDefault();
                // oldMedia is the machine entry whose UserRegisName equals the first input media's
                // PaperNameId, its name before editing. It is null when no entry matches or the
                // entry is not a KurofuneMedia.
                var oldMedia = machineMediaGetResult.MediaList.FirstOrDefault(x => x.PrintControl.UserRegisName == editMedia.PaperNameId) as KurofuneMedia;
                if (temporary)
                {

                    restorer = new KurofuneMediaRestorer(_machine, machineMediaGetResult.MediaList, oldMedia);
                }

                var updatingList = new List<CustomMedia>();
                var addingList = new List<CustomMedia>();
                var patternUpdatingList = new List<CustomMedia>();
                var mediaUpdateResult = new UpdateMediaResult();
                // Example: an input with PaperNameId "A" and UserRegisName "B" counts as renamed.
                // If the machine holds "A" and not "B", the machine's "A" entry joins updatingList
                // and the input joins addingList. If the machine lacks "A", the input is treated
                // as a normal update.
                foreach (var media in mediaList)
                {
                    if (IsChangedMediaName(media))
                    {
                        var oldMediaItem = machineMediaGetResult.MediaList.FirstOrDefault(x => x.PrintControl.UserRegisName == media.PaperNameId);
                        if (oldMediaItem != null)
                        {
                            updatingList.Add(oldMediaItem);
                            var targetMedia = machineMediaGetResult.MediaList.FirstOrDefault(x => x.PrintControl.UserRegisName == media.PrintControl.UserRegisName);
                            if (targetMedia != null)
                            {
                                // The new name is already taken on the machine. The method returns
                                // 502 before anything is registered, deleted or updated, and no
                                // restorer is attached.
                                return new UpdateMediaResult()
                                {
                                    StatusCode = Constants.ErrorCodeDef.MachineResponse502,
                                };
                            }
                            addingList.Add(media);
                        }
                        else
                        {
                            patternUpdatingList.Add(media);
                        }
                        continue;
                    }
                    else
                    {
                        patternUpdatingList.Add(media);
                    }
                }

                // The two lists are filled in pairs, so they are either both empty or both
                // non-empty.
                if (updatingList.Count > 0 && addingList.Count > 0)
                {
                    mediaUpdateResult = UpdateNameMedia(updatingList, addingList);
                    if (mediaUpdateResult.StatusCode != (Constants.ErrorCodeDef)0)
                    {
                        // A restorer is attached only to a 509 failure; other failure codes come
                        // back without one.
                        if (Constants.ErrorCodeDef.MachineResponse509 == mediaUpdateResult.StatusCode)
                        {
                            mediaUpdateResult.Restorer = restorer;
                        }
                        return mediaUpdateResult;
                    }
                }

                if (patternUpdatingList.Count > 0)
                {
                    MeidaUpdater updater = new MeidaUpdater(_machine);
                    mediaUpdateResult = updater.UpdateMedia(patternUpdatingList);
                    if (mediaUpdateResult.StatusCode != (Constants.ErrorCodeDef)0)
                    {
                        if (Constants.ErrorCodeDef.MachineResponse509 == mediaUpdateResult.StatusCode)
                        {
                            mediaUpdateResult.Restorer = restorer;
                        }
                        return mediaUpdateResult;
                    }
                }

                // Unlike RegisterMedia, PaperNameId is resynced only when every step above has
                // succeeded.
                foreach (var media in mediaList)
                {
                    if (media.SynchState)
                    {
                        media.PaperNameId = media.PrintControl.UserRegisName;
                    }
                    else
                    {
                        media.PaperNameId = null;
                    }
                }

                mediaUpdateResult.Restorer = restorer;
                return mediaUpdateResult;
            }
        }

        public DeleteMediaResult DeleteMedia(IEnumerable<CustomMedia> mediaList)
        {
            using (dev.LogMethod(log))
            {
                var deleter = new MeidaDeleter(_machine);
                return deleter.DeleteMedia(mediaList);
            }
        }

        /// <summary>
        /// Builds a new connector for each call and asks the device about the media's
        /// UserRegisName. The raw device code is also returned in StatusCode next to the mapped
        /// status.
        /// </summary>
        public MachineMediaExistedResult IsExistedMedia(CustomMedia media)
        {
            using (dev.LogMethod(log))
            {
                var info = new KurofuneConnectInfo(_machine.DfeConnectionSettings.HostName);
                var connetor = DeviceConnectorFactory.create(_machine.Machine, _machine.MachineModel, info);

                var userRegisName = media.PrintControl.UserRegisName;
                Constants.ErrorCodeDef statusCode =
                    connetor.MediaController.CheckUpdateMedia(userRegisName);

                MachineMediaExistedResult result = new MachineMediaExistedResult();
                // 509 means the media is used by an internal setting. 0, 502 and the "media not
                // found" answer (which KurofuneService.CheckUpdateMedia turns into
                // ERROR_DEVICE_MEDIA_NOT_EXIST) mean no one uses it; any other code is unknown.
                if (Constants.ErrorCodeDef.MachineResponse509 == statusCode)
                {
                    result.MediaStatus = MachineMediaStatus.Existed;
                }
                else if ((Constants.ErrorCodeDef)0 == statusCode || Constants.ErrorCodeDef.MachineResponse502 == statusCode
                    || Constants.ErrorCodeDef.ERROR_DEVICE_MEDIA_NOT_EXIST == statusCode)
                {
                    result.MediaStatus = MachineMediaStatus.NotExisted;
                }
                else
                {
                    result.MediaStatus = MachineMediaStatus.Unknown;
                }

                result.StatusCode = statusCode;
                return result;
            }
        }

        public PrintResult Print(PrintDataSetting printSetting, TimeSpan timeout)
        {
            if (printSetting == null)
            {
                throw new ArgumentNullException("printSetting");
            }

            // The timeout is passed to TestPrinter unchanged.
            var printer = new TestPrinter(_machine);
            return printer.Print(printSetting, timeout);
        }

        /// <summary>
        /// A media with an empty or null PaperNameId is never seen as renamed, so media never
        /// synced before are updated by pattern.
        /// </summary>
        private bool IsChangedMediaName(CustomMedia media)
        {
            if (!string.IsNullOrEmpty(media.PaperNameId) && media.PrintControl.UserRegisName != media.PaperNameId)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Order matters: the new entries are registered first, so a failed registration leaves the
        /// old entries in place. After that, trays used only by the old entries are unassigned, and
        /// last the old entries are deleted.
        /// </summary>
        public UpdateMediaResult UpdateNameMedia(IEnumerable<CustomMedia> deleteMediaList, IEnumerable<CustomMedia> addMediaList)
        {

            // Called with temporary false, so no restorer comes from this step; RegisterMedia also
            // reads the machine list again.
            var registerMediaResult = RegisterMedia(addMediaList);
            if (registerMediaResult.StatusCode != (Constants.ErrorCodeDef)0)
            {
                return new UpdateMediaResult()
                {
                    StatusCode = registerMediaResult.StatusCode,
                };
            }

            var trayListDeleteMedia = deleteMediaList.SelectMany(x => x.GetTrayList());
            var trayListAddMedia = addMediaList.SelectMany(x => x.GetTrayList());
            // Example: old media assigned to trays 1 and 2 and new media assigned to tray 2 leave
            // only tray 1 to unassign before deletion, so tray 2 keeps its assignment.
            var paperTrayInfoUnAssignAndDelete = trayListDeleteMedia.Except(trayListAddMedia).Distinct().ToList();
            if (paperTrayInfoUnAssignAndDelete.Count > 0)
            {
                log.Info(string.Format("unassign from trays before delete media (tray={0})",
                    string.Join(",", paperTrayInfoUnAssignAndDelete)));

                var connection = new ConnectionSetting(_machine);
                var result = connection.DeviceConnector.MediaController.UnassignTrays(paperTrayInfoUnAssignAndDelete);
                if (result != (Constants.ErrorCodeDef)0)
                {
                    return new UpdateMediaResult()
                    {
                        StatusCode = result,
                    };
                }
            }

            // If deletion fails here, the new entries registered above remain on the machine.
            var deleteMediaResult = DeleteMedia(deleteMediaList);
            if (deleteMediaResult.StatusCode != (Constants.ErrorCodeDef)0)
            {
                return new UpdateMediaResult()
                {
                    StatusCode = deleteMediaResult.StatusCode,
                };
            }

            // The registration's NeedUpdatePaperSizeToCustom flag is passed on to the caller.
            return new UpdateMediaResult() { StatusCode = registerMediaResult.StatusCode, NeedUpdatePaperSizeToCustom = registerMediaResult.NeedUpdatePaperSizeToCustom };
        }

        public bool IsImagePositionAdjustmentSpecificationChange()
        {
            return this._printerMachineService.IsImagePositionAdjustmentSpecificationChange();
        }
    }
}
