/*
 * Converts paper media settings in both directions between the tool-side media model
 * (Model.Media.KurofuneMedia) and the device-side media model (Model.Kurofune.KurofuneMedia).
 * ToDeviceMedia translates a tool media object into a new device object. ToToolMedia builds a new
 * tool object from a device object plus the machine type, model and engine configuration manager,
 * which it stores on the result. Both directions branch on is17AorLaterModel: for those machines
 * the engine, Moses and serial data travel as separate fixed-length fields, while other machines
 * pack them through K4EngineParam. Sizes move between tool units or millimetres and points through
 * MathUtils, and enums through private helper pairs that must stay exact inverses. ToToolMedia
 * also writes into the device object it is given, adjusting the tab size and zeroing registration
 * values, so callers see that object changed.
 */
using System;
using System.Reflection;
using Com.Ralvirix.Obdavia.Utility;
using log4net;
using Com.Ralvirix.Obdavia.Model.Enums;
using Com.Ralvirix.Obdavia.Model.Kurofune;
using Com.Ralvirix.Obdavia.Service.Net.Device;
using Com.Ralvirix.Obdavia.Model.Engine;
using Constants = Com.Ralvirix.Obdavia.Model.Kurofune.Constants;

using Com.Ralvirix.Obdavia.Model.Media;
using Com.Ralvirix.Obdavia.Model.Kurofune.Constants;
using Control = Com.Ralvirix.Obdavia.Model.Kurofune.Control;
using KurofuneMedia = Com.Ralvirix.Obdavia.Model.Kurofune.KurofuneMedia;

namespace Com.Ralvirix.Obdavia.Service.Net.Device.Kurofune
{
    /// <summary>
    /// Holds no instance state; its only fields are static and read-only, so each call depends only
    /// on its arguments.
    /// </summary>
    public class KurofuneMediaMapper
    {
        /// <summary>
        /// Mosesデータ長
        /// </summary>
        private static readonly int MosesDataLength = 60;

        /// <summary>
        /// logging instance
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// ツール側のメディア情報をKurofuneの媒体情報に変換します。
        /// </summary>
        public KurofuneMedia ToDeviceMedia(Com.Ralvirix.Obdavia.Model.Media.KurofuneMedia toolMedia)
        {
            // Only the argument itself is checked; its PrintControl and Machine are read below
            // without checks, so the caller must supply both.
            if(toolMedia == null)
            {
                throw new ArgumentNullException("toolMedia");
            }

            var deviceMedia = new KurofuneMedia();
            // The Control must exist before the model branch below, because that branch writes
            // MosesParam and SerialNumber into it.
            deviceMedia.PrintControl = new Control();
            deviceMedia.CalibrationType = toolMedia.CalibrationType;
            deviceMedia.Description = toolMedia.Description;
            deviceMedia.Destination = DestinationName.GetDestinationName(toolMedia.Destination);
            deviceMedia.EdgeSensitive = toolMedia.EdgeSensitive;
            // For the three machine types accepted by is17AorLaterModel, the engine data is
            // resized to the machine's preset engine size, Moses to 60 bytes, and the paper serial
            // number converted on its own. On every other machine those three values are combined
            // into EngineParam instead, and the device PrintControl's MosesParam and SerialNumber
            // are left unset.
            if (is17AorLaterModel(toolMedia.Machine))
            {
                deviceMedia.EngineParam = copyByteArray(toolMedia.EngineParam, toolMedia.Machine.GetPresetEngineSize());
                deviceMedia.PrintControl.MosesParam = copyByteArray(toolMedia.PrintControl.MosesParam, MosesDataLength);
                deviceMedia.PrintControl.SerialNumber = KurofunePaperSerialNumberConverter.ToDeviceSerialNumber(toolMedia.PrintControl.PaperSeriaNumber);
            }
            else
            {
                // K4EngineParam merges engine data, serial number and Moses data into one device
                // engine parameter; ToToolMedia splits it again with K4EngineParam.Parse.
                var deviceEngineParam = new K4EngineParam(toolMedia.EngineParam, toolMedia.PrintControl.PaperSeriaNumber, toolMedia.PrintControl.MosesParam);
                deviceMedia.EngineParam = deviceEngineParam.ToDeviceEngineParam();
            }
            deviceMedia.MediaManualMode = toolMedia.MediaManual;
            deviceMedia.MqpComment = toolMedia.MqpComment;

            // The tool keeps colour, coating and paper type as raw bytes; each is cast to its enum
            // before lookup, and ToToolMedia casts the looked-up enum back to byte.
            deviceMedia.PrintControl.Color = PaperColorName.GetJmfPaperColorName((PaperColorType)toolMedia.PrintControl.Color);
            deviceMedia.PrintControl.MediaName = toolMedia.PrintControl.MediaName;
            deviceMedia.PrintControl.MakerName = toolMedia.PrintControl.MakerName;
            deviceMedia.PrintControl.MqpEvaluationResultsManagementVersion = toolMedia.PrintControl.MqpEvaluationResultsManagementVersion;
            deviceMedia.PrintControl.PaperAutoSelect = toolMedia.PrintControl.PaperAutoSelect;
            deviceMedia.PrintControl.PaperCoated = PaperCoatedName.GetJmfPaperCoatedName((PaperCoatedCode)toolMedia.PrintControl.PaperCoated);
            // The main size is converted to points first, so the tab allowance below is added in
            // points rather than in tool units.
            deviceMedia.PrintControl.PaperSizeUnknownMain = MathUtils.ToPointFromToolSize(toolMedia.PrintControl.PaperSizeUnknownMain);
            if (toolMedia.PrintControl.PaperType == (byte)PaperTypeCode.Tab)
            {
                // For tab stock the device expects the main size to include the tab. With TextOnTab
                // the tool's tab height is added; otherwise a fixed 36 points is added.
                // ToToolMedia subtracts the same amount, so the two branches must stay in step
                // with it.
                if (toolMedia.TabMethod == TabMethod.TextOnTab)
                {
                    deviceMedia.PrintControl.PaperSizeUnknownMain += MathUtils.ToPointFromToolSize(toolMedia.TabHeight);
                }
                else
                {
                    // 36 points is used as the tab allowance whenever the method is not TextOnTab,
                    // including None. Example: a main size of 792 points is sent as 828.
                    deviceMedia.PrintControl.PaperSizeUnknownMain += 36d;
                }
            }
            deviceMedia.PrintControl.PaperSizeUnknownVertical = MathUtils.ToPointFromToolSize(toolMedia.PrintControl.PaperSizeUnknownVertical);
            // The size code is copied unchanged here; ToToolMedia does not copy it back but
            // recomputes it from the width and height unless it is 0xFF.
            deviceMedia.PrintControl.PaperSize = toolMedia.PrintControl.PaperSizeCode;
            deviceMedia.PrintControl.PaperType = PaperTypeCodeTypeName.GetKurofunePaperTypeName((PaperTypeCode)toolMedia.PrintControl.PaperType);
            deviceMedia.PrintControl.PaperTypeIndexNumber = toolMedia.PrintControl.PaperTypeIndexNumber;
            if (deviceMedia.PrintControl.PaperTypeIndexNumber == 0)
            {
                // A PaperTypeIndexNumber of 0 from the tool is sent to the device as -1. On the
                // way back -1 is mapped to 0 again before the value is cast to byte.
                deviceMedia.PrintControl.PaperTypeIndexNumber = -1;
            }
            deviceMedia.PrintControl.PaperTypeIndexShiftQuality = MathUtils.ToPointFromToolSize(toolMedia.PrintControl.PaperTypeIndexShiftQuality);
            // The weight mapping depends on the machine type; ToToolMedia reverses it with
            // GetPaperWeightType for the same machine.
            deviceMedia.PrintControl.PaperWeight = KurofunePaperWeight.GetPaperWeight(toolMedia.Machine, (int)toolMedia.PrintControl.PaperWeight);
            deviceMedia.PrintControl.Punched = toolMedia.PrintControl.Punched;
            deviceMedia.PrintControl.SettingStateInfo = toolMedia.PrintControl.SettingStateInfo;
            deviceMedia.PrintControl.TexturesSetting = toolMedia.PrintControl.TexturesSetting;
            deviceMedia.PrintControl.TwoSidedPrinting = toolMedia.PrintControl.TwoSidedPrinting;
            deviceMedia.PrintControl.UserRegisName = toolMedia.PrintControl.UserRegisName;

            // Thickness, MQP status and MQP ranks are written only for 1.7-and-later machines; on
            // other machines these device fields keep whatever the new device object starts with.
            if (is17AorLaterModel(toolMedia.Machine))
            {
                // A thickness of 0 or less is sent as 65535, which stands for no thickness; it
                // comes back as 0.
                deviceMedia.PrintControl.Thickness = toolMedia.PrintControl.Thickness > 0 ? toolMedia.PrintControl.Thickness : 65535;
                deviceMedia.PrintControl.MqpStatus = KurofuneMqpStatusConverter.ToDeviceMqpStatus(toolMedia.MqpStatus);
                // The three rank values are packed into a single device value by ToDeviceData;
                // ToToolMedia unpacks it through the other KurofuneMqpRanks constructor.
                var devicePaperInfo = new KurofuneMqpRanks(toolMedia.PrintControl.MQPRank4st,
                                toolMedia.PrintControl.MQPRank5stClear,
                                toolMedia.PrintControl.MQPRank5stWhite);
                deviceMedia.PrintControl.MqpRank = devicePaperInfo.ToDeviceData();
            }

            // Registration offsets are converted from millimetres, unlike the sizes above, which
            // use tool-size conversion. No value is sent as the not-specified marker that
            // ToToolMedia checks for; every offset is converted.
            deviceMedia.MediaPrintRegistrationSimplexX = MathUtils.ToPointFromMm(toolMedia.MediaPrintRegistrationSimplexX);
            deviceMedia.MediaPrintRegistrationSimplexY = MathUtils.ToPointFromMm(toolMedia.MediaPrintRegistrationSimplexY);
            deviceMedia.MediaPrintRegistrationDuplexFrontX = MathUtils.ToPointFromMm(toolMedia.MediaPrintRegistrationDuplexFrontX);
            deviceMedia.MediaPrintRegistrationDuplexFrontY = MathUtils.ToPointFromMm(toolMedia.MediaPrintRegistrationDuplexFrontY);
            deviceMedia.MediaPrintRegistrationDuplexBackX = MathUtils.ToPointFromMm(toolMedia.MediaPrintRegistrationDuplexBackX);
            deviceMedia.MediaPrintRegistrationDuplexBackY = MathUtils.ToPointFromMm(toolMedia.MediaPrintRegistrationDuplexBackY);
            deviceMedia.MediaPrintRegistrationTumbleFrontX = MathUtils.ToPointFromMm(toolMedia.MediaPrintRegistrationTumbleFrontX);
            deviceMedia.MediaPrintRegistrationTumbleFrontY = MathUtils.ToPointFromMm(toolMedia.MediaPrintRegistrationTumbleFrontY);
            deviceMedia.MediaPrintRegistrationTumbleBackX = MathUtils.ToPointFromMm(toolMedia.MediaPrintRegistrationTumbleBackX);
            deviceMedia.MediaPrintRegistrationTumbleBackY = MathUtils.ToPointFromMm(toolMedia.MediaPrintRegistrationTumbleBackY);

            //modelCodeは追加しなくてよい
            deviceMedia.TabMethod = toTabMethodEnum(toolMedia.TabMethod);
            // Tab height is sent in points here as well as being folded into the main size above
            // for TextOnTab, and ToToolMedia relies on this field when it subtracts it again.
            deviceMedia.TabHeight = MathUtils.ToPointFromToolSize(toolMedia.TabHeight);
            deviceMedia.TabWidth = MathUtils.ToPointFromToolSize(toolMedia.TabWidth);
            deviceMedia.TopMargin = MathUtils.ToPointFromToolSize(toolMedia.TopMargin);

            // toUnitEnum throws ArgumentException for any unit other than inch, millimetre or
            // point, which aborts the whole conversion.
            deviceMedia.PaperSizeUnit = toUnitEnum(toolMedia.PaperSizeUnit);
            deviceMedia.Revision = toolMedia.Revision;
            deviceMedia.SideSensitive = toolMedia.SideSensitive;
            deviceMedia.Vendor = toolMedia.Vendor;
            // The tool's TrayList is passed straight through as the device's TrayNumber and
            // returned the same way by ToToolMedia.
            deviceMedia.TrayNumber = toolMedia.TrayList;

            return deviceMedia;
        }

        /// <summary>
        /// OODSからKurofuneの媒体情報をツール側の媒体情に変換します。
        /// </summary>
        public Com.Ralvirix.Obdavia.Model.Media.KurofuneMedia ToToolMedia(KurofuneMedia deviceMedia, MachineType machineType, MachineModel model, IEngineConfigurationManager engineConfigManager)
        {
            // The engine configuration manager is required as well, because it is stored on the
            // result and present when ResetTabInfoIfNeed runs at the end.
            if (deviceMedia == null)
            {
                throw new ArgumentNullException("deviceMedia");
            }

            if (engineConfigManager == null)
            {
                throw new ArgumentNullException("engineConfigManager");
            }

            // deviceMedia.PrintControl is read here before any other use, so a device object
            // without one fails at this line.
            log.Debug("ConvertToStandardMedia: " + deviceMedia.PrintControl.UserRegisName);

            var toolMedia = new Com.Ralvirix.Obdavia.Model.Media.KurofuneMedia();
            toolMedia.PrintControl = new Com.Ralvirix.Obdavia.Model.Media.Control();
            toolMedia.Machine = machineType;
            toolMedia.MachineModel = model;
            toolMedia.DataChanged = 2;
            toolMedia.CalibrationType = deviceMedia.CalibrationType;
            toolMedia.Description = deviceMedia.Description;
            // A null or empty destination name becomes Destination.Unknown without calling the
            // name lookup.
            toolMedia.Destination = string.IsNullOrEmpty(deviceMedia.Destination) ? Destination.Unknown : DestinationName.GetDestination(deviceMedia.Destination);
            toolMedia.EdgeSensitive = deviceMedia.EdgeSensitive;
            // The length is only logged when engine data is present; a null array still reaches
            // the branch below, where copyByteArray turns it into a zero-filled buffer for
            // 1.7-and-later machines.
            if(deviceMedia.EngineParam != null)
            {
                log.Debug(string.Format("{0}: received engine length: ", deviceMedia.PrintControl.UserRegisName) + deviceMedia.EngineParam.Length);
            }

            if (is17AorLaterModel(machineType))
            {
                toolMedia.EngineParam = copyByteArray(deviceMedia.EngineParam, machineType.GetPresetEngineSize());
                toolMedia.PrintControl.MosesParam = copyByteArray(deviceMedia.PrintControl.MosesParam, MosesDataLength);
                if (deviceMedia.PrintControl.SerialNumber != null)
                {
                    // The serial bytes are read as ASCII and every NUL character is removed, so a
                    // zero-padded buffer such as "AB" followed by two zero bytes gives "AB". With
                    // no serial bytes the tool value keeps its initial value.
                    toolMedia.PrintControl.PaperSeriaNumber = System.Text.Encoding.ASCII.GetString(deviceMedia.PrintControl.SerialNumber).Replace("\0", "");
                }
            }
            else
            {
                // Parse splits the combined device engine parameter back into engine and Moses
                // data for this machine type; the serial number is not taken from it here.
                K4EngineParam mediaEngineParam = K4EngineParam.Parse(deviceMedia.EngineParam, machineType);
                toolMedia.EngineParam = mediaEngineParam.EngineParam;
                toolMedia.PrintControl.MosesParam = mediaEngineParam.MosesParam;
            }

            toolMedia.MqpComment = deviceMedia.MqpComment;
            toolMedia.MediaManual = deviceMedia.MediaManualMode;
            toolMedia.PrintControl.Color = (byte)PaperColorName.GetPaperColorTypeFromJmfColorName(deviceMedia.PrintControl.Color);
            toolMedia.PrintControl.MediaName = deviceMedia.PrintControl.MediaName;
            toolMedia.PrintControl.MakerName = deviceMedia.PrintControl.MakerName;
            toolMedia.PrintControl.MqpEvaluationResultsManagementVersion = deviceMedia.PrintControl.MqpEvaluationResultsManagementVersion;
            toolMedia.PrintControl.PaperAutoSelect = deviceMedia.PrintControl.PaperAutoSelect;
            toolMedia.PrintControl.PaperCoated = ((byte)PaperCoatedName.GetPaperCoatedTypeFromJmfCoatedName(deviceMedia.PrintControl.PaperCoated));
            toolMedia.PrintControl.PaperType = ((byte)PaperTypeCodeTypeName.GetPaperTypeCodeFromJmf(deviceMedia.PrintControl.PaperType));

            // The check uses the device's paper type name, while ToDeviceMedia checked the tool's
            // Tab code. The subtraction is done in points on the caller's device object, so
            // converting the same object a second time subtracts again.
            if (deviceMedia.PrintControl.PaperType == KurofunePaperType.TabStock)
            {
                if (deviceMedia.TabMethod == TabMethodEnum.TextOnTab)
                {
                    // Reverses the TextOnTab case of ToDeviceMedia using the device's own
                    // TabHeight in points, before the main size is converted to tool units on the
                    // next line.
                    deviceMedia.PrintControl.PaperSizeUnknownMain -= deviceMedia.TabHeight;
                }
                else
                {
                    // Mirrors the fixed 36-point allowance added in ToDeviceMedia for any tab
                    // method other than TextOnTab.
                    deviceMedia.PrintControl.PaperSizeUnknownMain -= 36d;
                }
            }
            // Runs after the tab allowance is removed; for a non-TextOnTab tab stock sent as 828
            // points, 792 points are converted here.
            toolMedia.PrintControl.PaperSizeUnknownMain = MathUtils.ToToolSizeFromPoint(deviceMedia.PrintControl.PaperSizeUnknownMain);
            toolMedia.PrintControl.PaperSizeUnknownVertical = MathUtils.ToToolSizeFromPoint(deviceMedia.PrintControl.PaperSizeUnknownVertical);
            // A code of 0xFF is kept as is; any other code is discarded and looked up again from
            // the converted width and height.
            if (deviceMedia.PrintControl.PaperSize == 0xFF)
            {
                toolMedia.PrintControl.PaperSizeCode = 0xFF;
            }
            else
            {
                Double paperSizeUnknownMain = toolMedia.PrintControl.PaperSizeUnknownMain;
                Double paperSizeUnknownVertical = toolMedia.PrintControl.PaperSizeUnknownVertical;
                // GetPaperSizeCodeFromWH takes both dimensions by reference and may change them,
                // so the values it leaves are written back to the tool media.
                toolMedia.PrintControl.PaperSizeCode = ((uint)PaperSizeConversion.GetPaperSizeCodeFromWH(ref paperSizeUnknownMain, ref paperSizeUnknownVertical));
                toolMedia.PrintControl.PaperSizeUnknownMain = paperSizeUnknownMain;
                toolMedia.PrintControl.PaperSizeUnknownVertical = paperSizeUnknownVertical;
            }
            // After -1 becomes 0, the value is cast to byte, which keeps only the low eight bits
            // when the cast is not checked.
            toolMedia.PrintControl.PaperTypeIndexNumber = (byte)(deviceMedia.PrintControl.PaperTypeIndexNumber == -1 ? 0 : deviceMedia.PrintControl.PaperTypeIndexNumber);
            toolMedia.PrintControl.PaperTypeIndexShiftQuality = MathUtils.ToToolSizeFromPoint(deviceMedia.PrintControl.PaperTypeIndexShiftQuality);
            toolMedia.PrintControl.PaperWeight = (uint)KurofunePaperWeight.GetPaperWeightType(machineType, deviceMedia.PrintControl.PaperWeight);
            // Negative or zero thickness from the device, and the 65535 that stands for no
            // thickness, are stored as 0.
            toolMedia.PrintControl.Thickness = deviceMedia.PrintControl.Thickness > 0 && deviceMedia.PrintControl.Thickness != 65535 ? deviceMedia.PrintControl.Thickness : 0;

            toolMedia.PrintControl.Punched = deviceMedia.PrintControl.Punched;
            toolMedia.PrintControl.SettingStateInfo = deviceMedia.PrintControl.SettingStateInfo;
            toolMedia.PrintControl.TexturesSetting = deviceMedia.PrintControl.TexturesSetting;
            toolMedia.PrintControl.TwoSidedPrinting = deviceMedia.PrintControl.TwoSidedPrinting;
            toolMedia.PrintControl.UserRegisName = deviceMedia.PrintControl.UserRegisName;
            // Only 1.7-and-later machines carry MQP status and ranks; for other machines the tool
            // fields keep their initial values.
            if (is17AorLaterModel(machineType))
            {
                toolMedia.MqpStatus = KurofuneMqpStatusConverter.ToToolMqpStatus(deviceMedia.PrintControl.MqpStatus);
                // Splits the packed device rank value into the three separate ranks the tool
                // keeps.
                var toolMqpRanks = new KurofuneMqpRanks(deviceMedia.PrintControl.MqpRank);
                toolMedia.PrintControl.MQPRank4st = toolMqpRanks.FourSt;
                toolMedia.PrintControl.MQPRank5stClear = toolMqpRanks.FiveStClear;
                toolMedia.PrintControl.MQPRank5stWhite = toolMqpRanks.FiveStWhite;
            }

            // toTabMethod throws ArgumentException for any device tab method other than None,
            // TextOnTab or Shift.
            toolMedia.TabMethod = toTabMethod(deviceMedia.TabMethod);
            toolMedia.TopMargin = MathUtils.ToToolSizeFromPoint(deviceMedia.TopMargin);
            toolMedia.TabWidth = MathUtils.ToToolSizeFromPoint(deviceMedia.TabWidth);
            toolMedia.TabHeight = MathUtils.ToToolSizeFromPoint(deviceMedia.TabHeight);

            toolMedia.PaperSizeUnit = toPaperSizeUnit(deviceMedia.PaperSizeUnit);
            // The registration unit is always set to the paper size unit read from the device.
            toolMedia.PrintRegistrationUnit = toolMedia.PaperSizeUnit;

            log.Debug("MediaPrintRegistration Info of media: (start)" + toolMedia.PrintControl.MediaName);

            // The not-specified marker is replaced by 0 on the caller's device object before
            // conversion, so it reaches the tool as the millimetre value converted from 0 points.
            // The same step is repeated for each of the ten registration offsets below.
            if (deviceMedia.MediaPrintRegistrationSimplexX == KurofuneMedia.PrintRegistrationNotSpecifiedValue)
            {
                deviceMedia.MediaPrintRegistrationSimplexX = 0;
            }
            toolMedia.MediaPrintRegistrationSimplexX = MathUtils.ToMmFromPoint(deviceMedia.MediaPrintRegistrationSimplexX);
            log.Debug("output.MediaPrintRegistrationSimplexX = " + toolMedia.MediaPrintRegistrationSimplexX);

            if (deviceMedia.MediaPrintRegistrationSimplexY == KurofuneMedia.PrintRegistrationNotSpecifiedValue)
            {
                deviceMedia.MediaPrintRegistrationSimplexY = 0;
            }
            toolMedia.MediaPrintRegistrationSimplexY = MathUtils.ToMmFromPoint(deviceMedia.MediaPrintRegistrationSimplexY);
            log.Debug("output.MediaPrintRegistrationSimplexY = " + toolMedia.MediaPrintRegistrationSimplexY);

            if (deviceMedia.MediaPrintRegistrationDuplexFrontX == KurofuneMedia.PrintRegistrationNotSpecifiedValue)
            {
                deviceMedia.MediaPrintRegistrationDuplexFrontX = 0;
            }
            toolMedia.MediaPrintRegistrationDuplexFrontX = MathUtils.ToMmFromPoint(deviceMedia.MediaPrintRegistrationDuplexFrontX);
            log.Debug("output.MediaPrintRegistrationDuplexFrontX = " + toolMedia.MediaPrintRegistrationDuplexFrontX);

            if (deviceMedia.MediaPrintRegistrationDuplexFrontY == KurofuneMedia.PrintRegistrationNotSpecifiedValue)
            {
                deviceMedia.MediaPrintRegistrationDuplexFrontY = 0;
            }
            toolMedia.MediaPrintRegistrationDuplexFrontY = MathUtils.ToMmFromPoint(deviceMedia.MediaPrintRegistrationDuplexFrontY);
            log.Debug("output.MediaPrintRegistrationDuplexFrontY = " + toolMedia.MediaPrintRegistrationDuplexFrontY);

            if (deviceMedia.MediaPrintRegistrationDuplexBackX == KurofuneMedia.PrintRegistrationNotSpecifiedValue)
            {
                deviceMedia.MediaPrintRegistrationDuplexBackX = 0;
            }
            toolMedia.MediaPrintRegistrationDuplexBackX = MathUtils.ToMmFromPoint(deviceMedia.MediaPrintRegistrationDuplexBackX);
            log.Debug("output.MediaPrintRegistrationDuplexBackX = " + toolMedia.MediaPrintRegistrationDuplexBackX);

            if (deviceMedia.MediaPrintRegistrationDuplexBackY == KurofuneMedia.PrintRegistrationNotSpecifiedValue)
            {
                deviceMedia.MediaPrintRegistrationDuplexBackY = 0;
            }
            toolMedia.MediaPrintRegistrationDuplexBackY = MathUtils.ToMmFromPoint(deviceMedia.MediaPrintRegistrationDuplexBackY);
            log.Debug("output.MediaPrintRegistrationDuplexBackY = " + toolMedia.MediaPrintRegistrationDuplexBackY);

            if (deviceMedia.MediaPrintRegistrationTumbleFrontX == KurofuneMedia.PrintRegistrationNotSpecifiedValue)
            {
                deviceMedia.MediaPrintRegistrationTumbleFrontX = 0;
            }
            toolMedia.MediaPrintRegistrationTumbleFrontX = MathUtils.ToMmFromPoint(deviceMedia.MediaPrintRegistrationTumbleFrontX);
            log.Debug("output.MediaPrintRegistrationTumbleFrontX = " + toolMedia.MediaPrintRegistrationTumbleFrontX);

            if (deviceMedia.MediaPrintRegistrationTumbleFrontY == KurofuneMedia.PrintRegistrationNotSpecifiedValue)
            {
                deviceMedia.MediaPrintRegistrationTumbleFrontY = 0;
            }
            toolMedia.MediaPrintRegistrationTumbleFrontY = MathUtils.ToMmFromPoint(deviceMedia.MediaPrintRegistrationTumbleFrontY);
            log.Debug("output.MediaPrintRegistrationTumbleFrontY = " + toolMedia.MediaPrintRegistrationTumbleFrontY);

            if (deviceMedia.MediaPrintRegistrationTumbleBackX == KurofuneMedia.PrintRegistrationNotSpecifiedValue)
            {
                deviceMedia.MediaPrintRegistrationTumbleBackX = 0;
            }
            toolMedia.MediaPrintRegistrationTumbleBackX = MathUtils.ToMmFromPoint(deviceMedia.MediaPrintRegistrationTumbleBackX);
            log.Debug("output.MediaPrintRegistrationTumbleBackX = " + toolMedia.MediaPrintRegistrationTumbleBackX);

            if (deviceMedia.MediaPrintRegistrationTumbleBackY == KurofuneMedia.PrintRegistrationNotSpecifiedValue)
            {
                deviceMedia.MediaPrintRegistrationTumbleBackY = 0;
            }
            toolMedia.MediaPrintRegistrationTumbleBackY = MathUtils.ToMmFromPoint(deviceMedia.MediaPrintRegistrationTumbleBackY);
            log.Debug("output.MediaPrintRegistrationTumbleBackY = " + toolMedia.MediaPrintRegistrationTumbleBackY);

            // The summary front and back offsets are filled only when every front value agrees
            // across simplex, duplex and tumble and every back value agrees across duplex and
            // tumble. The comparison is exact, so 1.0 against 1.0000001 leaves them at their
            // initial values.
            if ((toolMedia.MediaPrintRegistrationSimplexX == toolMedia.MediaPrintRegistrationDuplexFrontX) &&
                (toolMedia.MediaPrintRegistrationDuplexFrontX == toolMedia.MediaPrintRegistrationTumbleFrontX) &&
                (toolMedia.MediaPrintRegistrationSimplexY == toolMedia.MediaPrintRegistrationDuplexFrontY) &&
                (toolMedia.MediaPrintRegistrationDuplexFrontY == toolMedia.MediaPrintRegistrationTumbleFrontY) &&
                (toolMedia.MediaPrintRegistrationDuplexBackX == toolMedia.MediaPrintRegistrationTumbleBackX) &&
                (toolMedia.MediaPrintRegistrationDuplexBackY == toolMedia.MediaPrintRegistrationTumbleBackY))
            {
                toolMedia.FrontSideAcrossFeedDirection = toolMedia.MediaPrintRegistrationSimplexX;
                toolMedia.FrontSideFeedDirection = toolMedia.MediaPrintRegistrationSimplexY;
                toolMedia.BackSideAcrossFeedDirection = toolMedia.MediaPrintRegistrationDuplexBackX;
                // Taking the tumble back value is the same as taking the duplex back value,
                // because the condition above requires them to be equal.
                toolMedia.BackSideFeedDirection = toolMedia.MediaPrintRegistrationTumbleBackY;
            }

            toolMedia.Revision = deviceMedia.Revision;
            toolMedia.SideSensitive = deviceMedia.SideSensitive;
            toolMedia.Vendor = deviceMedia.Vendor;
            toolMedia.TrayList = deviceMedia.TrayNumber;

            // ResetTabInfoIfNeed runs last, after the manager and every tab field are assigned;
            // moving it earlier would run it on a partly filled media object.
            toolMedia.EngineConfigrationManager = engineConfigManager;
            toolMedia.ResetTabInfoIfNeed();

            log.Debug("MediaPrintRegistration Info of media: (finish)" + toolMedia.PrintControl.MediaName);

            return toolMedia;
        }

        /// <summary>
        /// Always returns a new array of exactly the requested length: a null source gives all
        /// zeros, a shorter source is zero-padded, and a longer one is cut. For example, 70 source
        /// bytes with a length of 60 yield the first 60 bytes.
        /// </summary>
        private static byte[] copyByteArray(byte[] src, int length)
        {
            var dest = new byte[length];
            if (src != null)
            {
                //エンジン側データがバッファより長い場合を想定して、小さいほうにあわせる
                var actualLength = src.Length > dest.Length ? dest.Length : src.Length;
                Buffer.BlockCopy(src, 0, dest, 0, actualLength);
            }
            return dest;
        }

        /// <summary>
        /// Maps the tool unit to the device unit; it and toPaperSizeUnit must list the same three
        /// units so that a round trip returns the starting value.
        /// </summary>
        private static UnitEnum toUnitEnum(PaperSizeUnit value)
        {
            if (value == PaperSizeUnit.Inch) return UnitEnum.Inch;
            if (value == PaperSizeUnit.Millimeter) return UnitEnum.Millimeter;
            if (value == PaperSizeUnit.Point) return UnitEnum.Point;
            throw new ArgumentException(string.Format("inavlid value [{0}]", value));
        }

        /// <summary>
        /// Inverse of toUnitEnum; any other device unit throws ArgumentException.
        /// </summary>
        private static PaperSizeUnit toPaperSizeUnit(UnitEnum value)
        {
            if (value == UnitEnum.Inch) return PaperSizeUnit.Inch;
            if (value == UnitEnum.Millimeter) return PaperSizeUnit.Millimeter;
            if (value == UnitEnum.Point) return PaperSizeUnit.Point;
            throw new ArgumentException(string.Format("inavlid value [{0}]", value));
        }

        /// <summary>
        /// Inverse of toTabMethodEnum for the same three methods; any other value throws
        /// ArgumentException.
        /// </summary>
        private static TabMethod toTabMethod(TabMethodEnum value)
        {
            if (value == TabMethodEnum.None) return TabMethod.None;
            if (value == TabMethodEnum.TextOnTab) return TabMethod.TextOnTab;
            if (value == TabMethodEnum.Shift) return TabMethod.Shift;
            throw new ArgumentException(string.Format("inavlid value [{0}]", value));
        }

        /// <summary>
        /// Used by ToDeviceMedia; a tool tab method outside None, TextOnTab and Shift throws
        /// ArgumentException.
        /// </summary>
        private static TabMethodEnum toTabMethodEnum(TabMethod value)
        {
            if (value == TabMethod.None) return TabMethodEnum.None;
            if (value == TabMethod.TextOnTab) return TabMethodEnum.TextOnTab;
            if (value == TabMethod.Shift) return TabMethodEnum.Shift;
            throw new ArgumentException(string.Format("inavlid value [{0}]", value));
        }

        /// <summary>
        /// 1.7以降対応機か判定します。
        /// </summary>
        private static bool is17AorLaterModel(MachineType machineType)
        {
            // Exactly three machine types return true; every other machine type, including any not
            // listed here, takes the K4EngineParam path in both conversions.
            switch (machineType)
            {
                case MachineType.AndromedaP2:
                case MachineType.TaurusC3:
                case MachineType.TaurusP3:
                    return true;
            }
            return false;
        }
    }
}
