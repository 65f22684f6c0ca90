/*
 * Parses one Taurus3-Andromeda2 media record from an MQP byte buffer into a Media or a
 * CustomMedia. A record is a packed control block, laid out by the private MQPControl struct,
 * followed by a 721-byte engine block. The constructor fixes both lengths and stores the MediaType
 * that decides which kind of object is built. GetMedia checks that the record fits from startIndex
 * and marshals the control block. createMedia then picks the object and its status from the media
 * type and the SettingStateInfo byte. GetMedia next byte-swaps the 4-byte fields, copies them onto
 * PrintControl, copies the engine bytes unchanged, and advances startIndex past the record.
 */
using System;
using System.Runtime.InteropServices;
using Com.Ralvirix.Obdavia.Model.Engine;
using Com.Ralvirix.Obdavia.Model.Enums;
using Com.Ralvirix.Obdavia.Model.MQP.Text;
using Com.Ralvirix.Obdavia.Utility;
using log4net;
using Buffer = System.Buffer;
using Com.Ralvirix.Obdavia.Utility.Constants;
using Com.Ralvirix.Obdavia.Model.Media;

namespace Com.Ralvirix.Obdavia.Model.MQP
{
    // Taurus3Andromeda2Data
    // 　Taurus3
    // 　Taurus3-Andromeda2
    public class Taurus3Andromeda2MQPData : Data
    {
        private static readonly ILog log =
            LogManager.GetLogger(typeof(Taurus3Andromeda2MQPData));

        /// <summary>
        /// Sequential layout with Pack = 1 makes the struct match the byte stream with no padding.
        /// It holds 1+123+1+51+1+39 name bytes, eleven 4-byte units, the 9-byte serial, 60
        /// parameter bytes, three rank bytes and 5 trailing bytes: 337 in total.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
        private struct MQPControl
        {
            /// <remarks>User media name character encoding type</remarks>
            public byte MediaNameCharCode;
            /// <remarks>User media name</remarks>
            [MarshalAs (UnmanagedType.ByValArray, SizeConst = 123)]
            public byte[] MediaName;
            // User maker name character encoding typ
            /// <remarks>User maker name character encoding type</remarks>
            public byte MakerNameCharCode;
            /// <remarks>User maker name</remarks>
            [MarshalAs (UnmanagedType.ByValArray, SizeConst = 51)]
            public byte[] MakerName;
            // User register name character encoding type
            /// <remarks>User register name character encoding type</remarks>
            public byte UserRegisterNameCharCode;
            /// <remarks>User register name</remarks>
            [MarshalAs (UnmanagedType.ByValArray, SizeConst = 39)]
            public byte[] UserRegisterName;
            /// <remarks>Paper weight [g/m²]　1～399：1 至 399 [g/m²], 0：Weight unknown</remarks>
            public uint PaperWeight;
            /// <remarks>Thickness</remarks>
            public uint Thickness;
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
            /// <remarks>Controller setting information</remarks>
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
            // 4Rank
            public byte MQPRank4st;
            // 5StClear
            public byte MQPRank5stClear;
            // 5StWhite
            public byte MQPRank5st;
            // MQPRank bank data
            [MarshalAs (UnmanagedType.ByValArray, SizeConst = 5)]
            public byte[] MQPRankReverse;

        }

        /// <summary>
        /// Set once in the constructor. Master yields a plain Media marked MqpOriginal, and any
        /// other value yields a CustomMedia whose status comes from the record itself.
        /// </summary>
        private readonly MediaType _mediaType;


        public Taurus3Andromeda2MQPData(MediaType mediaType, IEngineConfigurationManager container,
                                        MachineType machine, MachineModel model, String mqpFileVersion,
                                        uint mqpDataVersion) :
                                            base(container, machine,
                                        model, mqpFileVersion, mqpDataVersion)
        {
            // ControlDataLen comes from the marshalled struct size, 337. Every GetMedia call uses
            // it together with EngineDataLen for its bounds check and index arithmetic, so one
            // record occupies 337 + 721 = 1058 bytes.
            ControlDataLen = Marshal.SizeOf(typeof (MQPControl));
            EngineDataLen = 721;
            _mediaType = mediaType;
        }

        /// <summary>
        /// Builds the result object before any PrintControl field is copied. The Master branch sets
        /// status MqpOriginal, the vendor and State 0. Other types get State 1, a status derived
        /// from settingStateInfo, and no vendor. Both branches then share the new Guid, the
        /// configuration manager, machine, model and both MQP version values.
        /// </summary>
        private Media.Media createMedia(byte settingStateInfo)
        {
            Media.Media media;
            if (_mediaType == MediaType.Master)
            {
                media = new Media.Media();
                media.MqpStatus = MqpStatus.MqpOriginal;
                media.Vendor = "Ralvirix";
                media.State = 0;
            }
            else
            {
                media = new CustomMedia();
                media.MqpStatus = getCustomMediaMqpStatus(settingStateInfo);
                media.State = 1;
            }

            media.Guid = Guid.NewGuid().ToString();
            media.EngineConfigrationManager = _container;
            media.MachineModel = _model;
            media.Machine = _machine;
            media.MqpFileVersion = _mqpFileVersion;
            media.MQPDataVersion = _mqpDataVersion;
            return media;
        }

        /// <summary>
        /// Maps the raw SettingStateInfo byte for non-master media. 1 gives MqpCopy and 2 gives
        /// MqpCopyModify. 0 and any other value, such as 7, fall back to UserCreate.
        /// </summary>
        private MqpStatus getCustomMediaMqpStatus(byte settingStateInfo)
        {
            switch (settingStateInfo)
            {
                case 1:
                    return MqpStatus.MqpCopy;
                case 2:
                    return MqpStatus.MqpCopyModify;
                case 0:
                default:
                    return MqpStatus.UserCreate;
            }
        }

        /// <summary>
        /// Reads one record starting at startIndex. The null, length and format checks throw before
        /// startIndex is first advanced, and after a normal return it has moved forward by
        /// ControlDataLen + EngineDataLen.
        /// </summary>
        public override Media.Media GetMedia(byte[] data, ref int startIndex)
        {
            log.Info("startIndex = " + startIndex);
            if (data == null)
            {
                throw new ArgumentNullException("data");
            }

            // The whole record must fit from startIndex. For example, startIndex 0 needs at least
            // 0 + 337 + 721 = 1058 bytes. This check also keeps the engine BlockCopy at the end
            // inside the buffer.
            if (data.Length < ControlDataLen + EngineDataLen + startIndex)
            {
                throw new MqpException(string.Format("controller data length is invalid [{0}]", data.Length));
            }

            object obj = CommonUtils.GetObjectFromBytes(data, startIndex, typeof (MQPControl));
            if (obj == null)
            {
                throw new MqpException("controller data format is invalid");
            }

            var control = (MQPControl) obj;
            // The object is created before the byte swaps. The order makes no difference for
            // SettingStateInfo, a single byte that the swaps leave as it is.
            var media = createMedia(control.SettingStateInfo);
            // The data in which &gt; = 4 bytes are handled in the reverse as follows in object conversion process
            control.PaperWeight = CommonUtils.LittleToBigEndian(control.PaperWeight);
            // All five 4-byte fields, including Thickness, must be converted before the size-code
            // tests and the copies into PrintControl below read them.
            control.Thickness = CommonUtils.LittleToBigEndian(control.Thickness);
            control.PaperSizeCode = CommonUtils.LittleToBigEndian(control.PaperSizeCode);
            control.PaperSizeUnknownMain = CommonUtils.LittleToBigEndian(control.PaperSizeUnknownMain);
            control.PaperSizeUnknownVertical = CommonUtils.LittleToBigEndian(control.PaperSizeUnknownVertical);

            // From here startIndex points at the engine block, which the BlockCopy near the end
            // reads.
            startIndex = startIndex + ControlDataLen;

            // Handle the Control data

            media.PrintControl.Color = control.Color;
            // Each of the three names is decoded with the encoding picked by its own char-code
            // byte, passing the whole fixed array (51, 123 and 39 bytes). The raw code is stored
            // alongside it as the matching Encoding property.
            media.PrintControl.MakerName = MqpEncoding.GetEncoding(control.MakerNameCharCode).GetString(control.MakerName);
            media.PrintControl.MakerNameEncoding = (CharacterCodeConstantsType) control.MakerNameCharCode;
            media.PrintControl.MediaName = MqpEncoding.GetEncoding(control.MediaNameCharCode).GetString(control.MediaName);
            media.PrintControl.MediaNameEncoding = (CharacterCodeConstantsType) control.MediaNameCharCode;
            media.PrintControl.Thickness = (int) control.Thickness;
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
                    log.Warn(string.Format("standard paper size not found (paperSize={0})", media.PrintControl.PaperSizeCode));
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
            media.PrintControl.UserRegisName = MqpEncoding.GetEncoding(control.UserRegisterNameCharCode).GetString(
                control.UserRegisterName);
            media.PrintControl.UserRegistrationNameEncoding = (CharacterCodeConstantsType) control.UserRegisterNameCharCode;
            media.PrintControl.MosesParam = control.MosesParameter;
            // Each rank byte is cast straight to MqpRank with no range check, so any byte value
            // passes through as an enum value. The byte named MQPRank5st is the one stored as
            // MQPRank5stWhite.
            media.PrintControl.MQPRank4st = (MqpRank) control.MQPRank4st;
            media.PrintControl.MQPRank5stClear = (MqpRank) control.MQPRank5stClear;
            media.PrintControl.MQPRank5stWhite = (MqpRank) control.MQPRank5st; 

            // Handle the Engine data
            log.Info(string.Format("UserRegisName={0}, Engine Start index = {1}, engine length = {2}", 
                media.PrintControl.UserRegisName, startIndex, EngineDataLen));
            // The engine block is kept as opaque bytes: exactly EngineDataLen bytes are copied
            // from just after the control block. startIndex then moves past them to the next
            // record, for example from 0 to 1058.
            media.EngineParam = new byte[EngineDataLen];
            Buffer.BlockCopy(data, startIndex, media.EngineParam, 0, media.EngineParam.Length);
            startIndex = startIndex + EngineDataLen;

            return media;
        }
    }
}
