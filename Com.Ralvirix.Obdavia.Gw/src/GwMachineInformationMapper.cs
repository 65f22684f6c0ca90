/*
 * Builds a MachineInformation snapshot by calling the device's version-list, device-info and
 * paper-capability APIs in turn and translating each GwApi payload into the tool's model types.
 * Tray, option and toner enums pass through static tables that drop values they don't list. The
 * model name is resolved through the injected production manager, which throws
 * UnsupportedModelException for a device it doesn't know. Exceptions from any API call propagate,
 * so the caller receives either a complete object or nothing.
 */
using Com.Ralvirix.Obdavia.GwApi.ApiProviders;
using Com.Ralvirix.Obdavia.GwApi.ApiProviders.DeviceInfo;
using Com.Ralvirix.Obdavia.GwApi.ApiProviders.PaperCapability;
using Com.Ralvirix.Obdavia.GwApi.JsonTypes.Enums;
using Com.Ralvirix.Obdavia.Machine;
using Com.Ralvirix.Obdavia.Model;
using Com.Ralvirix.Obdavia.Model.Enums;
using Com.Ralvirix.Obdavia.Model.Machine;
using Com.Ralvirix.Obdavia.Model.Setting;
using System.Collections.Generic;
using System.Linq;

namespace Com.Ralvirix.Obdavia.Gw
{
    class GwMachineInformationMapper
    {
        private IProductionManager _productionManager;

        public GwMachineInformationMapper(IProductionManager productionManager)
        {
            _productionManager = productionManager;
        }

        /// <summary>
        /// The model is checked right after the device info is fetched, before the option,
        /// output-tray, paper-capability and toner calls, so an unsupported device throws before
        /// those requests are made.
        /// </summary>
        public MachineInformation GetInformation(IDeviceInfoApi deviceInfoApi, IPaperCapabilityApi paperCapabilityApi, IVersionListApi versionListApi)
        {
            var info = new MachineInformation();
            info.SystemVersion = GetSystemVersion(versionListApi.GetVersionList());
            // A missing version is logged as "(null)" and stored as null.
            log.Info(string.Format("システムバージョン=[{0}]", info.SystemVersion ?? "(null)"));

            var deviceInfo = deviceInfoApi.GetDeviceInfo();
            applyMachineModel(info, 
                              modelName: deviceInfo.DeviceDescription?.ModelName, 
                              vendorName: deviceInfo.DeviceDescription?.VendorName
                              );
            // A null at any point in this chain gives an empty tray list.
            info.InputTrays = toObdaviaIputTrays(deviceInfo.Plotter?.FeedTryaInfos?.ConnectedFeedTrayConfigInfos);
            var optionInfo = deviceInfoApi.GetOptionInfo();
            // A null feeder option list becomes an empty list, so callers never receive null here.
            info.FeederOptions = optionInfo.FeederOptions?.ToList() ?? new List<FeederOption>();
            var outputTrays = deviceInfoApi.GetOutputTrays();
            info.OutputTrays = toObdaviaOutputTrays(outputTrays);
            var paperCapabilityPayload = paperCapabilityApi.GetPaperCapability();
            // DeviceDescription is known to be non-null at this point because applyMachineModel
            // throws when it is missing. The payload's CustomPaperMax is stored as
            // CatalogMaxEntries.
            info.DeviceDescription = toObdaviaDeviceDescription(deviceInfo.DeviceDescription,
                            customPaperMax: paperCapabilityPayload.CustomPaperMax,
                            advancedInfoMax: paperCapabilityPayload.AdvancedInfoMax);
            var tray1Capability = paperCapabilityApi.GetPaperCapability(MediaTray.Tray1);
            info.Tray1AvailablePaperSizes = toObdaviaPaperSizes(tray1Capability.Size);
            info.Tray1FreeSizeRange = toFreeSizeRange(tray1Capability.FreeSize);
            // Calibrations always starts empty, because none of these APIs supplies it.
            info.Calibrations = new List<CalibrationInfo>();
            info.PunchUnit = getPunchUnitTwoHolesType(optionInfo.FinisherOptions);
            // The WireBinderTray output tray already maps to this same string, so the Contains
            // check keeps the eWire binder from appearing twice.
            if (optionInfo.OutputOptions.Contains(OutputOption.EWireBinder)
                && !info.OutputTrays.Contains("UC_EXT_TRAY_EWIRE_BINDER"))
            {
                info.OutputTrays.Add("UC_EXT_TRAY_EWIRE_BINDER");
            }

            //5st用 tonertype判定
            var tonerTypes = deviceInfoApi.GetTonerTypes();
            // Index 4 is the fifth toner entry. For example, five entries with WhiteTonerColor
            // last give Dc2110Type, while four entries, or a fifth type not in the map, give None.
            if (tonerTypes.Count > 4 && _5stTonerTypeMap.ContainsKey(tonerTypes[4]))
            {
                info.FiveStationTonerType = _5stTonerTypeMap[tonerTypes[4]];
            }
            else
            {
                info.FiveStationTonerType = FiveStationTonerType.None;
            }
            return info;
        }

        /// <summary>
        /// A null FreeSize gives a null range. The bounds are passed in the order main-min,
        /// main-max, sub-min, sub-max.
        /// </summary>
        private SizeRange toFreeSizeRange(FreeSize freeSize)
        {
            if (freeSize == null) return null;
            return new SizeRange(freeSize.MainMin, freeSize.MainMax, freeSize.SubMin, freeSize.SubMax);
        }

        /// <summary>
        /// A null input gives null. Each size name yields one PaperSize in the same order,
        /// converted through a new GwMediaMapper on each call.
        /// </summary>
        private static List<PaperSize> toObdaviaPaperSizes(IEnumerable<GwApi.JsonTypes.Enums.SizeName> sizeNames)
        {
            if (sizeNames == null) return null;
            var mapper = new GwMediaMapper();
            return sizeNames.Select(x => mapper.GetToolPaperSizeFromGwSizeName(x)).ToList();
        }

        /// <summary>
        /// Without Puncher the result is NoPunchUnit, even when hole options are present. With
        /// Puncher, any option in _punchHoles gives Type2Holes. For example, Puncher plus
        /// Punch2HoleLeft gives Type2Holes, and Puncher alone gives Type3Holes.
        /// </summary>
        private PunchUnitTwoHolesType getPunchUnitTwoHolesType(IEnumerable<FinisherOption> finisherOptions)
        {
            // フィニッシャーにパンチユニットが装着されていない
            if (!finisherOptions.Contains(FinisherOption.Puncher)) return PunchUnitTwoHolesType.NoPunchUnit;
            // 2穴パンチユニットが装着されている
            foreach (var option in finisherOptions)
            {
                if (_punchHoles.Contains(option)) return PunchUnitTwoHolesType.Type2Holes;
            }
            // 3穴パンチユニットが装着されている
            return PunchUnitTwoHolesType.Type3Holes;
        }

        private void applyMachineModel(MachineInformation info, string modelName, string vendorName)
        {
            if (modelName == null || vendorName == null)
            {
                //OBDAVIA-859 MFP側で空文字("")を設定しているため、入ってくるelmで判断する
                throw new UnsupportedModelException(string.Format("unsupported production modelName=[{0}], vendorName=[{1}]", modelName, vendorName));
            }

            // Only null values are rejected above, so an empty model name still reaches this
            // lookup. A null result from the lookup also throws.
            var prod = _productionManager.GetProduction(modelName);
            if (prod == null)
            {
                throw new UnsupportedModelException(string.Format("unsupported production modelName=[{0}]", modelName));
            }

            // The machine type and model come from the production definition rather than from the
            // device's strings.
            info.MachineType = prod.DefinedMachineType;
            info.MachineModel = prod.FirstMachineModel;
        }

        /// <summary>
        /// Each tray's Name is a MediaTray value. NonTray kinds and names outside the map are
        /// skipped. For example, Tray1 becomes "1" and InterposerUpperTray becomes "IU".
        /// </summary>
        private List<string> toObdaviaIputTrays(IEnumerable<ConnectedFeedTrayConfigInfoPayload> feedTrayInfoList)
        {
            var trays = new List<string>();
            if (feedTrayInfoList == null) return trays;
            foreach (var tray in feedTrayInfoList)
            {
                if (tray.Kind != FeedTrayType.NonTray && _inputTrayMap.ContainsKey(tray.Name))
                {
                    trays.Add(_inputTrayMap[tray.Name]);
                }
            }
            return trays;
        }

        private static log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// This map covers the same eleven trays as GwInputTrayMapper plus six interposer codes
        /// (IU, IL, PU, PL, LIU, LIL). GwInputTrayMapper.ToGwTray throws on those six codes.
        /// </summary>
        private static readonly Dictionary<MediaTray, string> _inputTrayMap = new Dictionary<MediaTray, string>
        {
            { MediaTray.Tray1, "1" },
            { MediaTray.Tray2, "2" },
            { MediaTray.Tray3, "3" },
            { MediaTray.Tray4, "4" },
            { MediaTray.Tray5, "5" },
            { MediaTray.Tray6, "6" },
            { MediaTray.Tray7, "7" },
            { MediaTray.Tray8, "8" },
            { MediaTray.Tray9, "9" },
            { MediaTray.Tray10, "10" },
            { MediaTray.TrayA, "A" },
            { MediaTray.InterposerUpperTray, "IU" },
            { MediaTray.InterposerLowerTray, "IL" },
            { MediaTray.PerfectbinderInterposerUpperTray, "PU" },
            { MediaTray.PerfectBinderInterposerLowerTray, "PL" },
            { MediaTray.LargeCapacityInterposerUpperTray, "LIU" },
            { MediaTray.LargeCapacityInterposerLowerTray, "LIL" },
        };

        /// <summary>
        /// Output trays without a map entry are dropped without logging, and the device's order is
        /// kept.
        /// </summary>
        private List<string> toObdaviaOutputTrays(IEnumerable<OutputTray> outputtrays)
        {
            var trays = new List<string>();
            if (outputtrays == null) return trays;
            foreach (var tray in outputtrays)
            {
                if (_outputTrayMap.ContainsKey(tray))
                {
                    trays.Add(_outputTrayMap[tray]);
                }
            }
            return trays;
        }

        private static readonly Dictionary<OutputTray, string> _outputTrayMap = new Dictionary<OutputTray, string>
        {
            { OutputTray.LeftTray, "UC_EXT_TRAY" },
            { OutputTray.FinisherUpperTray, "UC_EXT_TRAY_FINISHER_PROOF" },
            { OutputTray.FinisherShiftTray, "UC_EXT_TRAY_FINISHER_SHIFT" },
            { OutputTray.FinisherBookletTray, "UC_EXT_TRAY_FINISHER_SADLE" },
            { OutputTray.WideStacker, "UC_EXT_TRAY_LONG_STACKER" },
            { OutputTray.BookletProcessorTray, "UC_EXT_TRAY_BOOKLET" },
            { OutputTray.TrimmerTray, "UC_EXT_TRAY_TRIMMER" },
            { OutputTray.ExtendedOptionsTray, "UC_EXT_TRAY_CANAL" },
            { OutputTray.PerfectBinderLowerLeftTray, "UC_EXT_TRAY_BIND_CASE" },
            { OutputTray.FoldingUnitTray, "UC_EXT_TRAY_MULTI_FOLDING" },
            { OutputTray.RingBinderTray, "UC_EXT_TRAY_BIND_RING" },
            { OutputTray.WireBinderTray, "UC_EXT_TRAY_EWIRE_BINDER" },
            { OutputTray.StackerUpperTray, "UC_EXT_TRAY_STACKER_PROOF" },
            { OutputTray.StackerTray, "UC_EXT_TRAY_STACKER_CART" },
            { OutputTray.SecondStackerUpperTray, "UC_EXT_TRAY_STACKER2_PROOF" },
            { OutputTray.SecondStackerTray, "UC_EXT_TRAY_STACKER2_CART" },
        };

        private Model.Machine.DeviceDescription toObdaviaDeviceDescription(DeviceDescriptionPayload description, int customPaperMax, int advancedInfoMax)
        {
            return new Model.Machine.DeviceDescription
            {
                SerialNumber = description.SerialNumber,
                Location = description.Location,
                Description = description.Description,
                ModelName = description.ModelName,
                VendorName = description.VendorName,
                DeviceUUID = description.DeviceUUID,
                CatalogMaxEntries = customPaperMax,
                AdvancedInfoMax = advancedInfoMax,
            };
        }

        /// <summary>
        /// "System/Copy" is preferred, and "System" is used when the first is null or empty. If
        /// both are empty, the miss is logged and that empty or null value is returned.
        /// </summary>
        private string GetSystemVersion(GwApi.ApiProviders.VersionList.VersionListPayload versionList)
        {
            string version = versionList.GetVersionOfModuleName("System/Copy");
            if (!string.IsNullOrEmpty(version)) return version;
            version = versionList.GetVersionOfModuleName("System");
            if (string.IsNullOrEmpty(version))
            {
                log.Info("機器からモジュール名\"System/Copy\"または\"System\"のバージョンを取得できない");
            }
            return version;
        }

        static readonly HashSet<FinisherOption> _punchHoles = new HashSet<FinisherOption>
        {
            FinisherOption.Punch2HoleLeft,
            FinisherOption.Punch2HoleRight,
            FinisherOption.Punch2HoleTop,
            FinisherOption.Punch3Hole,
            FinisherOption.PunchSwedish4Hole,
            FinisherOption.PunchSwedish2Hole
        };

        /// <summary>
        /// Only these three toner types produce a five-station type. Any other fifth entry leads
        /// GetInformation to store None.
        /// </summary>
        private static readonly Dictionary<TonerType, FiveStationTonerType> _5stTonerTypeMap = new Dictionary<TonerType, FiveStationTonerType>
        {
            { TonerType.ClearTonerMultiStation, FiveStationTonerType.Dc2100Type },
            { TonerType.WhiteTonerColor, FiveStationTonerType.Dc2110Type },
            { TonerType.SpecialToner, FiveStationTonerType.Dc2100JPType },
        };
    }
}
