/*
 * Reads an MQP byte image into media settings. The fixed-size header at the start is unpacked
 * first, its model code is split into machine type and model, and MQPDataFactory picks the reader
 * for that machine. The bytes after the header are then read as a run of equal-size records, one
 * media per record. Each media gets the parser's engine configuration manager and media type
 * validation before its engine parameters are adjusted. A record that fails with MqpException is
 * logged and skipped, so the result can hold fewer media than there are records.
 */
using Com.Ralvirix.Obdavia.Model.Engine;
using Com.Ralvirix.Obdavia.Model.Enums;
using Com.Ralvirix.Obdavia.Model.Media;
using Com.Ralvirix.Obdavia.Utility;
using log4net;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;

namespace Com.Ralvirix.Obdavia.Model.MQP
{
    /// <summary>
    /// MQPファイルをパースします
    /// </summary>
    public class MqpParser
    {
        /// <summary>
        /// ロガー
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// エンジンコンフィグレーションマネージャ
        /// </summary>
        private readonly IEngineConfigurationManager _enginConfigManager;

        /// <summary>
        /// 用紙リスト
        /// </summary>
        private readonly IMediaTypeValidation _mediaTypeValidation;

        /// <summary>
        /// Passed to MQPDataFactory to choose between Master and Custom media for the readers that
        /// take a media type.
        /// </summary>
        private readonly FileType _fileType;

        /// <summary>
        /// インスタンスを生成します
        /// </summary>
        /// <param name="enginConfigManager">エンジンコンフィグレーションマネージャ</param>
        public MqpParser(IEngineConfigurationManager enginConfigManager, IMediaTypeValidation mediaTypeValidation, FileType fileType)
        {
            if (enginConfigManager == null)
            {
                throw new ArgumentNullException("enginConfigManager");
            }

            if (mediaTypeValidation == null)
            {
                throw new ArgumentNullException("mediaTypeValidation");
            }

            _enginConfigManager = enginConfigManager;
            _mediaTypeValidation = mediaTypeValidation;
            this._fileType = fileType;
        }

        /// <summary>
        /// バイト配列を解析し用紙情報を返します
        /// </summary>
        /// <param name="src">解析するバイト配列</param>
        /// <returns>解析で取得した用紙情報</returns>
        public IEnumerable<Model.Media.Media> Parse(byte[] src)
        {
            if (src == null)
            {
                throw new ArgumentNullException("src");
            }

            // Header failures throw MqpException straight to the caller; only per-record failures
            // are tolerated below.
            Header header = parseHeader(src);
            MachineType machine = getMachineType(header.ModelName);
            MachineModel model = getMachineModel(header.ModelName);
            Data mqp = null;
            try
            {
                mqp = MQPDataFactory.Create(_fileType, _enginConfigManager ,machine, model, header.FileVersion, header.VersionOfDataStructure);
            }
            catch (NotSupportedException e)
            {
                throw new MqpException(string.Format("unsupported machine [type={0}, model={1}]", machine, model), e);
            }

            // Records start right after the marshalled Header struct, so the struct's layout size
            // must equal the header size in the file.
            int currentOffset = Marshal.SizeOf(typeof(Header));
            int startOffset = currentOffset;
            // Integer division drops a trailing partial record: with ControlDataLen 100 and
            // EngineDataLen 400, 1,600 bytes after the header give 3 records and the last 100
            // bytes are not read.
            int mediaNum = (src.Length - currentOffset) / (mqp.ControlDataLen + mqp.EngineDataLen);
            List<Model.Media.Media> list = new List<Model.Media.Media>();
            for (int i = 0; i < mediaNum; i++)
            {
                Model.Media.Media media = null;
                try
                {
                    // startOffset is passed by reference and never reset, so each call begins
                    // where the previous one left it, even after a failed record; only
                    // MqpException is caught, and any other exception ends parsing.
                    media = mqp.GetMedia(src, ref startOffset);
                }
                catch (MqpException e)
                {
                    log.Error(string.Format("controller data is invalid. (#{0})", i + 1), e);
                    continue;
                }
                media.EngineConfigrationManager = _enginConfigManager;
                media.MediaTypeValidation = _mediaTypeValidation;
                // Both properties are assigned before AdjustEngineParam runs.
                media.AdjustEngineParam();
                list.Add(media);
            }
            log.Info(string.Format("parsed media count [success={0} / total={1}]", list.Count, mediaNum));
            return list;
        }

        /// <summary>
        /// バイト配列からMQPヘッダー情報を解析し返します
        /// </summary>
        /// <param name="src">解析するバイト配列</param>
        /// <returns>解析で取得したMQPヘッダー情報</returns>
        private Header parseHeader(byte[] src)
        {
            object fromBytes = CommonUtils.GetObjectFromBytes(src, 0, typeof(Header));
            if (fromBytes == null)
            {
                throw new MqpException("header format error");
            }

            Header header = (Header)fromBytes;
            // ModelName and VersionOfDataStructure are byte-order converted before use;
            // FileVersion is used as unpacked.
            header.ModelName = CommonUtils.LittleToBigEndian(header.ModelName);
            header.VersionOfDataStructure = CommonUtils.LittleToBigEndian(header.VersionOfDataStructure);

            return header;
        }

        /// <summary>
        /// ヘッダ情報の機種コードをmodel情報に変換します
        /// </summary>
        /// <param name="headerModelName">ヘッダ情報の機種コード</param>
        /// <returns>model情報</returns>
        private MachineModel getMachineModel(uint headerModelName)
        {
            var result = MachineModel.All;
            foreach (var machine in Enum.GetValues(typeof(MachineModel)))
            {
                if (((MachineModel)machine) == MachineModel.Unknown) continue;
                // Only the lower 16 bits are compared, and the first matching value in
                // Enum.GetValues order wins; with no match the result stays MachineModel.All. For
                // a model name of 0x00120034 the value looked for is 0x0034.
                if (((headerModelName & 0xFFFF) == (uint)machine))
                {
                    result = (MachineModel)machine;
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// ヘッダ情報の機種コードをMachine情報に変換します
        /// </summary>
        /// <param name="headerModelName">ヘッダ情報の機種コード</param>
        /// <returns>Machine情報</returns>
        private MachineType getMachineType(uint headerModelName)
        {
            var result = MachineType.Unknown;
            foreach (var machine in Enum.GetValues(typeof(MachineType)))
            {
                if (((MachineType)machine) == MachineType.Unknown) continue;
                // Only the upper 16 bits are compared, with the lower half left as zero, so
                // MachineType values must hold their code in that half. For 0x00120034 the value
                // looked for is 0x00120000, and no match leaves Unknown.
                if ((headerModelName & 0xFFFF0000) == (uint)machine)
                {
                    result = (MachineType)machine;
                    break;
                }
            }
            return result;
        }
    }
}
