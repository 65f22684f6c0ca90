/*
 * Reads machine state from a Kurofune device and checks its control version. MachineInfoGetter and
 * MachineMediaListGetter each turn an asynchronous device request into a blocking call. Each
 * creates an AutoResetEvent, sends the request with the connection's ReceiveCompleted callback,
 * and waits until the handler it gave to ConnectionSetting stores the result and sets the event.
 * MachineInfoGetter converts the status response into tray names, feeder options, a printing flag
 * and a machine type and model. MachineMediaListGetter fills local fields on each returned media,
 * and MachineServiceUtils with ControlVersion decides whether a dotted version string is at least
 * 2.4.0.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Com.Ralvirix.Obdavia.Machine;
using Com.Ralvirix.Obdavia.Model.Enums;
using Com.Ralvirix.Obdavia.Service.Net.Device.Kurofune;
using Com.Ralvirix.Obdavia.Service.Net.Device.Kurofune.Request;
using Com.Ralvirix.Obdavia.Service.Net.Device.Kurofune.Response;
using Com.Ralvirix.Obdavia.Utility;
using Com.Ralvirix.Obdavia.Utility.Constants;
using Com.Ralvirix.Obdavia.Service.Net.Response;
using Com.Ralvirix.Obdavia.Service.Local;

namespace Com.Ralvirix.Obdavia.Service.Machine.Kurofune
{
    /// <summary>
    /// Blocks its caller until the device's status response has been turned into a
    /// MachineInfoResult. An instance holds only one pending result at a time.
    /// </summary>
    internal class MachineInfoGetter
    {
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(typeof(MachineInfoGetter));

        /// <summary>
        /// Recreated by each GetMachineInfo call and set by the response handler. It is created
        /// before the request is sent because the handler sets it.
        /// </summary>
        private AutoResetEvent _threadHandle;
        private MachineInfoResult _infoResult;
        /// <summary>
        /// Built once per instance, with OnReceiveKurofuneInforResultCompleted as its response
        /// handler.
        /// </summary>
        private ConnectionSetting _connection;

        public MachineInfoGetter(Model.Setting.MachineSetting machine)
        {
            _connection = new ConnectionSetting(machine, this.OnReceiveKurofuneInforResultCompleted);
        }

        /// <summary>
        /// A negative return from getMachineInfo throws instead of waiting. WaitOne has no timeout,
        /// so the call returns only after the handler has set the event.
        /// </summary>
        public MachineInfoResult GetMachineInfo()
        {
            _threadHandle = new AutoResetEvent(false);
            if (_connection.DeviceConnector.DeviceCapability.getMachineInfo(_connection.ReceiveCompleted) < 0)
            {
                throw new Exception("Get MachineInfo Thread cannot be created");
            }
            _threadHandle.WaitOne();
            return this._infoResult;
        }

        /// <summary>
        /// Stores the result before calling Set, so GetMachineInfo reads a finished value once it
        /// wakes.
        /// </summary>
        private void OnReceiveKurofuneInforResultCompleted(ResponseBaseParams responeParams)
        {
            StatusSystemResponseParams response = responeParams as StatusSystemResponseParams;
            _infoResult = createMachineInfoResult(response, LocalFileService.GetInstance());
            _threadHandle.Set();
        }

        /// <summary>
        /// A non-NONE response code is returned as an error result. Otherwise the info is built
        /// first and then checked in order: missing DeviceDescription, then no production for its
        /// ModelName (both give ERR_CODE1_KUROFUNE), then an unsupported ControlVersion
        /// (ERR_CONTROL_VERSION). Only when all three checks pass are the machine type and model
        /// filled in.
        /// </summary>
        private MachineInfoResult createMachineInfoResult(StatusSystemResponseParams response, IProductionManager productionManager)
        {
            if (response.ErrorCode != ErrorCodeDef.NONE)
            {
                return MachineInfoResult.CreateErrorResult(response.ErrorCode);
            }
            MachineInformation info = new MachineInformation();

            // Tray names that the mapping turns into null or empty are dropped, so this list can
            // be shorter than the device's own list.
            info.InputTrays = new List<string>();
            if (response.InputTrays != null)
            {
                foreach (var inputTray in response.InputTrays)
                {
                    string inputTrayName = InputTrayNames.GetNameFromJmfName(inputTray);
                    if (!string.IsNullOrEmpty(inputTrayName))
                    {
                        info.InputTrays.Add(inputTrayName);
                    }
                }
            }
            info.OutputTrays = new List<string>();
            if (response.OutputTrays != null)
            {
                foreach (var outputTray in response.OutputTrays)
                {
                    string outputTrayName = OutputTrayNames.GetPrinterWordingIdForJmf(outputTray);
                    if (!string.IsNullOrEmpty(outputTrayName))
                    {
                        info.OutputTrays.Add(outputTrayName);
                    }
                }
            }


            // A3TrayKit is always reported. The others depend on which input trays exist.
            info.FeederOptions = new List<Model.Machine.FeederOption>()
            {
                Model.Machine.FeederOption.A3TrayKit,
            };

            // For example, an Anatolia type with input trays "1", "2", "3" and "7" gives
            // A3TrayKit, LCTAnatolia1 and LCTAnatolia3. Trays "3", "5" and "7" each add their own
            // option.
            InputTrayInfoType type = InputTrayNames.GetInputTrayType(info.InputTrays);

            if (type == InputTrayInfoType.Siberia)
            {
                info.FeederOptions.Add(Model.Machine.FeederOption.LCTSiberia);
            }
            else if (type == InputTrayInfoType.Anatolia)
            {
                if (info.InputTrays.Contains("3"))
                {
                    info.FeederOptions.Add(Model.Machine.FeederOption.LCTAnatolia1);
                }
                if (info.InputTrays.Contains("5"))
                {
                    info.FeederOptions.Add(Model.Machine.FeederOption.LCTAnatolia2);
                }
                if (info.InputTrays.Contains("7"))
                {
                    info.FeederOptions.Add(Model.Machine.FeederOption.LCTAnatolia3);
                }
            }

            info.DeviceDescription = response.DeviceDescriptionInfo;

            info.Calibrations = toObdaviaCalibratioins(response.Calibrations);

            // IsPrinting needs both the top-level Printing status and one of these detail states.
            // Any other detail state under Printing counts as not printing.
            List<KurofuneDeviceStatusDetail> printingStateList = new List<KurofuneDeviceStatusDetail>()
            {
                // 印刷中
                KurofuneDeviceStatusDetail.Printing,         
                // カラーキャリブレーション実行中
                KurofuneDeviceStatusDetail.ColorCalibAccess,
                // Print Ready
                KurofuneDeviceStatusDetail.PrintReady,
                // Print Ready(IPP)
                KurofuneDeviceStatusDetail.PrintIpp,
                // Print Ready(Blue Sky)
                KurofuneDeviceStatusDetail.PrintBlueSky,
                // Print Ready(画質押下印+チェッカー)
                KurofuneDeviceStatusDetail.PrintCkDisplayEnquiryClickType,
                // JobExec中
                KurofuneDeviceStatusDetail.JobExecSendingCancel,
                // 給紙中
                KurofuneDeviceStatusDetail.SheetFeeding,
                // 乾燥中
                KurofuneDeviceStatusDetail.Drying,
                // 排紙中
                KurofuneDeviceStatusDetail.Draining,
                // 循環中
                KurofuneDeviceStatusDetail.Circulation,
                // 停止中
                KurofuneDeviceStatusDetail.TempStopping,
                // 排紙終了中
                KurofuneDeviceStatusDetail.DrainingEnd,
                // 排紙終了押下印刷中
                KurofuneDeviceStatusDetail.DrainEndClickTypePrinting,
                // 1dot補正・HARD扱い中
                KurofuneDeviceStatusDetail.Area1DotCorrection,
                // 2dot補正・HARD扱い中
                KurofuneDeviceStatusDetail.Area2DotCorrection,
                // Print Ready (自動濃度調整前ドットスキャン中)
                KurofuneDeviceStatusDetail.PrintAutoDensityDotScanBeforeScanning,
            };

            info.IsPrinting = (response.DeviceStatus == KurofuneDeviceStatus.Printing &&
                printingStateList.Contains(response.DeviceStatusDetail));

            info.PunchUnit = response.PunchUnit;

            info.FiveStationTonerType = response.FiveStationTonerType;

            info.SwapKSpecialToners = response.SwapKSpecialToners;

            // Checked before ModelName and ControlVersion are read, because both come from
            // DeviceDescription.
            if (info.DeviceDescription == null)
            {
                return MachineInfoResult.CreateErrorResult(ErrorCodeDef.ERR_CODE1_KUROFUNE);
            }

            var production = productionManager.GetProduction(info.DeviceDescription.ModelName);
            if (production == null)
            {
                return MachineInfoResult.CreateErrorResult(ErrorCodeDef.ERR_CODE1_KUROFUNE);
            }

            if (!MachineServiceUtils.IsSupportedControlVersion(info.DeviceDescription.ControlVersion))
            {
                return MachineInfoResult.CreateErrorResult(ErrorCodeDef.ERR_CONTROL_VERSION);
            }
            // Type and model come from the production entry, with the model being its
            // FirstMachineModel, not from the response.
            info.MachineType = production.DefinedMachineType;
            info.MachineModel = production.FirstMachineModel;

            return MachineInfoResult.CreateSuccessResult(info);
        }

        /// <summary>
        /// A null input gives an empty list. Only ProductID is copied from each entry.
        /// </summary>
        private static List<Model.Setting.CalibrationInfo> toObdaviaCalibratioins(List<Model.Kurofune.CalibrationInfo> kurofuneCalibrations)
        {
            if (kurofuneCalibrations == null)
            {
                return new List<Model.Setting.CalibrationInfo>();
            }

            return kurofuneCalibrations.Select(x => new Model.Setting.CalibrationInfo() { ProductID = x.ProductID }).ToList();
        }

    }


    /// <summary>
    /// Uses the same blocking pattern as MachineInfoGetter, but for the device's media list. It
    /// keeps the machine's Destination so it can stamp it onto each returned media.
    /// </summary>
    internal class MachineMediaListGetter
    {
        private AutoResetEvent _getMachineInfoThreadHandle;
        private MachineMediaListResult _mediaListResult;
        private ConnectionSetting _connection;
        private Model.Enums.Destination _destination;

        public MachineMediaListGetter(Model.Setting.MachineSetting machine)
        {
            _connection = new ConnectionSetting(machine, this.OnReceiveKurofuneMediaListResultCompleted);
            _destination = machine.Destination;
        }

        public MachineMediaListResult GetMediaList()
        {
            _getMachineInfoThreadHandle = new AutoResetEvent(false);
            // A negative return throws. Otherwise WaitOne blocks, with no timeout, until the
            // handler sets the event.
            if (_connection.DeviceConnector.MediaController.getList(null, _connection.ReceiveCompleted) < 0)
            {
                throw new Exception("Get MachineInfo Thread cannot be created");
            }
            _getMachineInfoThreadHandle.WaitOne();

            // Each returned media gets the local engine configuration manager, the machine's
            // destination, and a PaperNameId copied from PrintControl.UserRegisName. A null list
            // is returned as it is.
            if (_mediaListResult.MediaList != null)
            {
                if (_mediaListResult.MediaList.Count() > 0)
                {
                    foreach (var media in _mediaListResult.MediaList)
                    {
                        media.EngineConfigrationManager = LocalFileService.GetInstance();
                        media.Destination = _destination;
                        media.PaperNameId = media.PrintControl.UserRegisName;
                    }
                }
            }

            return _mediaListResult;
        }
        /// <summary>
        /// Copies the media list even when the status is an error, so callers have to check
        /// StatusCode.
        /// </summary>
        private void OnReceiveKurofuneMediaListResultCompleted(ResponseBaseParams responeParams)
        {
            MediaListResponseParams response = responeParams as MediaListResponseParams;
            _mediaListResult = new MachineMediaListResult();
            _mediaListResult.StatusCode = response.ErrorCode;

            _mediaListResult.MediaList = response.MediaList;
            _getMachineInfoThreadHandle.Set();
        }
    }

    public static class MachineServiceUtils
    {
        private static readonly ControlVersion SupportedLowerVersion = new ControlVersion(2, 4, 0);

        /// <summary>
        /// Rejects null or empty strings and accepts any version whose first part is 0. Otherwise
        /// the version must compare at or above 2.4.0. For example, "v2.3.9" gives false, "2.4"
        /// parses as 2.4.0 and gives true, and "abc" parses First as -1 and gives false.
        /// </summary>
        public static bool IsSupportedControlVersion(string strControlVersion)
        {
            if (string.IsNullOrEmpty(strControlVersion))
            {
                return false;
            }
            ControlVersion ver = new ControlVersion(strControlVersion);
            if (ver.First == 0)
            {
                // 開発版バージョンですサポートしているとみなす
                return true;
            }
            return ver.CompareTo(SupportedLowerVersion) >= 0;
        }
    }

    // http://msdn.microsoft.com/ja-jp/library/system.icomparable(v=VS.100).aspx
    class ControlVersion : IComparable
    {
        /// <summary>
        /// All three parts start at -1 and keep it when the string is null or empty. -1 sorts below
        /// any non-negative part.
        /// </summary>
        public int First { get; private set; } = -1;

        public int Second { get; private set; } = -1;

        public int Third { get; private set; } = -1;

        // Constructs a new instance.
        public ControlVersion(int first, int second, int third)
        {
            First = first;
            Second = second;
            Third = third;
        }

        // Constructs a new instance from a string.
        public ControlVersion(string strVersion)
        {
            // Removes only a lowercase leading "v". A missing second or third part becomes 0, a
            // part that is not an integer becomes -1, and parts after the third are ignored. For
            // example, "v3.1" gives 3, 1, 0.
            if (string.IsNullOrEmpty(strVersion))
            {
                return;
            }
            // v2等の行頭の文字を削除
            if (strVersion.StartsWith("v"))
            {
                strVersion = strVersion.Substring(1);
            }
            string[] versionArray = strVersion.Split('.');
            if (versionArray.Length < 1)
            {
                return;
            }

            First = ParseVersion(versionArray[0]);

            if (versionArray.Length < 2)
            {
                Second = 0;
                Third = 0;
                return;
            }
            Second = ParseVersion(versionArray[1]);

            if (versionArray.Length < 3)
            {
                Third = 0;
                return;
            }
            Third = ParseVersion(versionArray[2]);
        }

        /// <summary>
        /// Returns -1 for any text that int.TryParse rejects, such as the empty middle part of
        /// "2..4".
        /// </summary>
        private static int ParseVersion(string str)
        {
            int result;
            if (int.TryParse(str, out result))
            {
                return result;
            }
            return -1;
        }

        // 大小比較
        public int CompareTo(object obj)
        {
            // A null or non-ControlVersion argument makes this instance the larger one, so the
            // method returns 1.
            ControlVersion other = obj as ControlVersion;
            if (other == null)
            {
                return 1;
            }

            // Parts are compared in order and the first difference decides. For example, 2.10.0
            // against 2.4.0 returns 1 because 10 > 4, even though "2.10" sorts lower as text.
            if (this.First < other.First)
            {
                return -1;
            }
            else if (this.First > other.First)
            {
                return 1;
            }
            else {
                if (this.Second < other.Second)
                {
                    return -1;
                }
                else if (this.Second > other.Second)
                {
                    return 1;
                }
                else
                {
                    if (this.Third < other.Third)
                    {
                        return -1;
                    }
                    else if (this.Third > other.Third)
                    {
                        return 1;
                    }
                    else
                    {
                        return 0;
                    }
                }
            }
        }

    }
}
