/*
 * Parses one Taurus2-Andromeda1 media record from an MQP byte buffer into a Media object. A record
 * is a packed control block, laid out by the private MQPControl struct, followed by a 200-byte
 * engine block. The constructor fixes both lengths, and GetMedia relies on them for its bounds
 * check, its struct read and its index arithmetic. GetMedia checks that the whole record fits from
 * startIndex and marshals the control block into the struct. It then byte-swaps the 4-byte fields,
 * copies the values onto a new Media and its PrintControl, and copies the engine block unchanged
 * into EngineParam. Finally it advances startIndex past both blocks, so the caller can read the
 * next record from the same buffer.
 */
using System;
using System.Runtime.InteropServices;
using Com.Ralvirix.Obdavia.Model.Enums;
using Com.Ralvirix.Obdavia.Model.Media;
using log4net;
using Com.Ralvirix.Obdavia.Model.MQP.Text;
using Com.Ralvirix.Obdavia.Model.Engine;
using Com.Ralvirix.Obdavia.Utility.Constants;
using Com.Ralvirix.Obdavia.Utility;

namespace Com.Ralvirix.Obdavia.Model.MQP
{
    //   Taurus2
    //　 Taurus2-Andromeda1
    public class Taurus2Andromeda1Data : Data
    {
        private static readonly ILog log =
            LogManager.GetLogger(typeof(Taurus2Andromeda1Data));

        /// <summary>
        /// Structure for MQP control unit
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1,
            CharSet = CharSet.Ansi)]
        private struct MQPControl
        {
            /// <remarks>User media name character encoding type</remarks>
            public byte MediaNameCharCode;
            /// <remarks>User media name</remarks>
            [MarshalAs (UnmanagedType.ByValArray, SizeConst = 71)]
            public byte[] MediaName;
            // user register name character encoding type
            /// <remarks>User register name character encoding type</remarks>
            public byte UserRegisterNameCharCode;
            /// <remarks>User register name</remarks>
            [MarshalAs (UnmanagedType.ByValArray, SizeConst = 39)]
            public byte[] UserRegisterName;
            /// <remarks>Paper weight [g/m²]　1～399：1 至 399 [g/m²], 0：Weight unknown</remarks>
            public uint PaperWeight;
            /// <remarks>Reserved</remarks>
            public byte PaperTypeReserve;
            /// <remarks>Paper type index number</remarks>
            // index number
            public byte PaperTypeIndexNumber;
            /// <remarks>Paper type index shift quality</remarks>
            public byte PaperTypeIndexShiftQuality;
            /// <remarks>Paper type</remarks>
            public byte PaperType;
            /// <remarks>Reserved</remarks>
            public byte PaperCodeReverse1;
            /// <remarks>Reserved</remarks>
            public byte PaperCodeReverse2;
            /// <remarks>Reserved</remarks>
            public byte PaperCodeReverse3;
            /// <remarks>Paper coated</remarks>
            public byte PaperCoated;
            /// <remarks>Reserved</remarks>
            public byte TexturesSettingReverse1;
            /// <remarks>Reserved</remarks>
            public byte TexturesSettingReverse2;
            /// <remarks>Reserved</remarks>
            public byte TexturesSettingReverse3;
            // det texture 0x00:false, 0x01:ture
            /// <remarks>Textures setting</remarks>
            public byte TexturesSetting;
            /// <remarks>Reserved</remarks>
            public byte PunchedReverse1;
            /// <remarks>Reserved</remarks>
            public byte PunchedReverse2;
            /// <remarks>Reserved</remarks>
            public byte PunchedReverse3;
            // punched 0x00:false, 0x01:ture
            /// <remarks>Punched</remarks>
            public byte Punched;
            /// <remarks>Reserved</remarks>
            public byte ColorReverse1;
            /// <remarks>Reserved</remarks>
            public byte ColorReverse2;
            /// <remarks>Reserved</remarks>
            public byte ColorReverse3;
            /// <remarks>Color</remarks>
            public byte Color;
            /// <remarks>Paper size</remarks>
            public uint PaperSizeCode;
            /// <remarks>Paper size main direction length of the size is unknown</remarks>
            public uint PaperSizeUnknownMain;
            /// <remarks>Paper size feed direction length of the size is unknown</remarks>
            public uint PaperSizeUnknownVertical;
            /// <remarks>Controller setting information </remarks>
            public byte SettingStateInfo;
            // MQP Evaluation  perform a management version
            /// <remarks>MQP evaluation results management version</remarks>
            public byte MqpEvaluationResultsManagementVersion;
            /// <remarks>Duplex printing</remarks>
            public byte TwoSidedPrinting;
            /// <remarks>Paper auto tray selection flag </remarks>
            public byte PaperAutoSelect;
            /// <remarks>Paper serial number</remarks>
            [MarshalAs (UnmanagedType.ByValTStr, SizeConst = 9)] public string
                PaperSeriaNumber;
            /// <remarks>Moses correction parameter</remarks>
            [MarshalAs (UnmanagedType.ByValArray, SizeConst = 60)]
            public byte[] MosesParameter;
        };

        public Taurus2Andromeda1Data(IEngineConfigurationManager container,
                                     MachineType machine,
                                     MachineModel model,
                                     String mqpFileVersion,
                                     uint mqpDataVersion)
            : base(container, machine, model, mqpFileVersion, mqpDataVersion)
        {
            // With Pack = 1 there is no padding, so the control block is 1+71+1+39 name bytes, ten
            // 4-byte units, the 9-byte serial and 60 parameter bytes: 221 in total. One record
            // therefore spans 221 + 200 = 421 bytes.
            ControlDataLen = Marshal.SizeOf(typeof (MQPControl));
            EngineDataLen = 200;
        }

        /// <summary>
        /// Reads one record starting at startIndex and returns it as a Media. The null, length and
        /// format checks all throw before startIndex is first advanced. After a normal return,
        /// startIndex has moved forward by ControlDataLen + EngineDataLen.
        /// </summary>
        public override Media.Media GetMedia(byte[] data, ref int startIndex)
        {
            log.Info("startIndex = " + startIndex);
            if (data == null)
            {
                throw new ArgumentNullException("data");
            }

            // The whole record has to fit, not just the control block. For example, with
            // startIndex 100 the buffer needs at least 100 + 221 + 200 = 521 bytes. This check
            // also keeps the engine BlockCopy at the end within range.
            if (data.Length < ControlDataLen + EngineDataLen + startIndex)
            {
                throw new MqpException(string.Format("controller data length is invalid [{0}]",
                    data.Length));
            }

            // The struct is read at the caller's startIndex, not at zero. A null result is
            // reported as a format error, separately from the length error above.
            object obj = CommonUtils.GetObjectFromBytes(data, startIndex, typeof (MQPControl));
            if (obj == null)
            {
                throw new MqpException("controller data format is invalid");
            }

            Media.Media media = new Media.Media();

            media.EngineConfigrationManager = _container;

            // Every record read by this class is marked MqpOriginal and, below, gets State 0 and a
            // fixed vendor. There is no custom-media branch here.
            media.MqpStatus = MqpStatus.MqpOriginal;

            var control = (MQPControl) obj;
            // The data in which &gt; = 4 bytes are handled in the reverse as follows in object conversion process
            control.PaperWeight = CommonUtils.LittleToBigEndian(control.PaperWeight);
            // These swaps must run before the size-code tests and the copies into PrintControl
            // below, which read the converted values.
            control.PaperSizeCode = CommonUtils.LittleToBigEndian(control.PaperSizeCode);
            control.PaperSizeUnknownMain = CommonUtils.LittleToBigEndian(control.PaperSizeUnknownMain);
            control.PaperSizeUnknownVertical = CommonUtils.LittleToBigEndian(control.PaperSizeUnknownVertical);

            // From here on startIndex points at the engine block, which the BlockCopy near the end
            // reads.
            startIndex = startIndex + ControlDataLen;

            // Handle the Control data

            media.Guid = Guid.NewGuid().ToString();
            media.State = 0;
            media.Vendor = "Ralvirix"; //vendor information
            media.MachineModel = _model;
            media.Machine = _machine;
            media.MqpFileVersion = _mqpFileVersion;
            media.MQPDataVersion = _mqpDataVersion;

            media.PrintControl = new Control();

            media.PrintControl.Color = control.Color;
            // Each name is decoded with the encoding picked by its own char-code byte, and the
            // whole fixed 71-byte array is passed to GetString. The raw code is also kept as
            // MediaNameEncoding.
            media.PrintControl.MediaName = MqpEncoding.GetEncoding(control.MediaNameCharCode).GetString(control.MediaName);
            media.PrintControl.MediaNameEncoding = (CharacterCodeConstantsType) control.MediaNameCharCode;
            media.PrintControl.MqpEvaluationResultsManagementVersion = control.MqpEvaluationResultsManagementVersion;
            // Flag bytes become bools by comparison with 1. PaperAutoSelect, Punched and
            // TexturesSetting are true only for 1, so 2 or 255 read as false.
            media.PrintControl.PaperAutoSelect = control.PaperAutoSelect == 1;
            media.PrintControl.PaperCoated = control.PaperCoated;
            media.PrintControl.PaperSeriaNumber = control.PaperSeriaNumber;
            // The unknown-size lengths are stored crosswise here: the feed-direction value goes
            // into Main and the main-direction value into Vertical. They remain only when the code
            // is 31 or 159, or when the lookup below fails.
            media.PrintControl.PaperSizeUnknownMain = control.PaperSizeUnknownVertical;
            media.PrintControl.PaperSizeUnknownVertical = control.PaperSizeUnknownMain;
            //we must modify to resolve compatibility issue about MQP format
            if (control.PaperSizeCode == 31u ||
                control.PaperSizeCode == 159u)
            {
                // Codes 31 and 159 skip the standard-size lookup, so the unknown-size lengths
                // above stay in place. The 255 is written to the local struct only, not to
                // PrintControl.PaperSizeCode.
                control.PaperSizeCode = 255u;
            }
            else
            {
                media.PrintControl.PaperSizeCode = control.PaperSizeCode;
                double paperMain;
                double paperSub;

                // The uint code is cast through int to the PaperSize enum. If the code is found,
                // the table's two dimensions replace both unknown-size lengths; if not, only a
                // warning is logged and the crosswise values remain.
                if (PaperSizeConversion.GetHWFromPaperSizeCode((PaperSize) (int) (media.PrintControl.PaperSizeCode), out paperMain,
                    out paperSub)) // Get paper size from suffix code
                {
                    media.PrintControl.PaperSizeUnknownMain = paperMain;
                    media.PrintControl.PaperSizeUnknownVertical = paperSub;
                }
                else
                {
                    log.Warn(string.Format("standard paper size not found (paperSize={0})",
                        media.PrintControl.PaperSizeCode));
                }
            }

            media.PrintControl.PaperType = control.PaperType;
            media.PrintControl.PaperTypeIndexNumber = control.PaperTypeIndexNumber;
            media.PrintControl.PaperTypeIndexShiftQuality = control.PaperTypeIndexShiftQuality;
            media.PrintControl.PaperWeight = control.PaperWeight;
            media.PrintControl.Punched = control.Punched == 1;
            media.PrintControl.SettingStateInfo = control.SettingStateInfo;
            media.PrintControl.TexturesSetting = control.TexturesSetting == 1; 
            // Unlike the other flags, TwoSidedPrinting is true only when its byte is 0: a byte of
            // 0 gives true and 1 gives false.
            media.PrintControl.TwoSidedPrinting = control.TwoSidedPrinting == 0;
            // Decoded the same way as the media name, from the full 39-byte array and its own
            // char-code byte.
            media.PrintControl.UserRegisName = MqpEncoding.GetEncoding(control.UserRegisterNameCharCode).GetString(
                control.UserRegisterName);
            media.PrintControl.UserRegistrationNameEncoding = (CharacterCodeConstantsType) control.UserRegisterNameCharCode;
            media.PrintControl.MosesParam = control.MosesParameter;

            // Handle the Engine data
            log.Info(string.Format("UserRegisName={0}, Engine Start index = {1}, engine length = {2}", 
                media.PrintControl.UserRegisName, startIndex, EngineDataLen));
            // The engine block is kept as opaque bytes: exactly EngineDataLen bytes are copied
            // from just after the control block. startIndex then moves past them to the start of
            // the next record, for example from 0 to 421.
            media.EngineParam = new byte[EngineDataLen];
            Buffer.BlockCopy(data, startIndex, media.EngineParam, 0, media.EngineParam.Length);
            startIndex = startIndex + EngineDataLen;

            return media;
        }
    }
}
