/*
 * Builds CustomMedia objects bound to a machine. The concrete type follows the machine's
 * ExternalType: Kurofune yields KurofuneMedia, None and Fiery yield GwMedia, and any other value
 * throws NotSupportedException. All paths except the single-argument CreateFromMasterMedia go
 * through setMachineInfo. That helper issues a new Guid, copies machine, model, machine Guid and
 * destination from the setting, and fills a missing Kurofune calibration type. CreateNew adds
 * default print settings, and Create and CopyForMachine derive from an existing media. The
 * CreateFromMasterMedia overloads take print settings from a master media, reconcile paper
 * dimensions with the size code and blank the fields that go unvalidated.
 */
using System;
using System.Reflection;
using log4net;
using Com.Ralvirix.Obdavia.Utility;
using Com.Ralvirix.Obdavia.Model.Enums;
using Com.Ralvirix.Obdavia.Model.Media;
using Com.Ralvirix.Obdavia.Model.Setting;
using Com.Ralvirix.Obdavia.Model.Engine;
using Com.Ralvirix.Obdavia.Gw;

namespace Com.Ralvirix.Obdavia.Service
{
    public class MediaFactory
    {
        /// <summary>
        /// Used only by adjustPaperSizes, to report a size code that has no known width and height.
        /// </summary>
        private static readonly ILog _log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Only machineSetting is null-checked; paperService is dereferenced later, and
        /// engineService is stored as given. create must run first, because setDefaultPrintSettings
        /// picks the paper size from media.Destination, which create copies from the machine
        /// setting.
        /// </summary>
        public static CustomMedia CreateNew(MachineSetting machineSetting, IPaperService paperService, IEngineConfigurationManager engineService)
        {
            dev.CheckNotNull(machineSetting, "machineSetting");

            var media = create(machineSetting, engineService);
            media.MqpStatus = MqpStatus.NotSpecified;
            setDefaultPrintSettings(media, paperService);
            // Only this factory path assigns DataChanged; the other methods here leave it as the
            // constructor or copy sets it.
            media.DataChanged = DataChanged.IN_CHANGED;

            return media;
        }

        /// <summary>
        ///  新規作成、または引き継ぎ作成でMediaを作成します。
        /// </summary>
        /// <param name="machineSetting">メディアを作成するマシンの設定</param>
        /// <returns></returns>
        private static CustomMedia create(MachineSetting machineSetting, IEngineConfigurationManager engineService)
        {
            CustomMedia media = null;
            // None (printer) and Fiery both produce GwMedia. Any other type throws
            // NotSupportedException.
            switch (machineSetting.ExternalType)
            {
                case ExternalControlType.Kurofune:
                    media = new KurofuneMedia();
                    break;
                case ExternalControlType.None:
                    media = new GwMedia();
                    break;
                case ExternalControlType.Fiery:
                    media = new GwMedia();
                    break;
                default:
                    throw new NotSupportedException();
            }
            // The engine configuration manager is attached as given, without a null check, before
            // the machine fields are set.
            media.EngineConfigrationManager = engineService;
            setMachineInfo(media, machineSetting);

            // Media built here start ACTIVE; Create and CopyForMachine do not set State
            // themselves.
            media.State = CatalogStatus.ACTIVE;

            return media;
        }

        /// <summary>
        /// Mediaの複製を作成する。
        /// </summary>
        /// <param name="sourceMedia">複製元のMedia</param>
        /// <returns>複製のMedia</returns>
        public static CustomMedia Create(MachineSetting destinationMachineSetting, CustomMedia sourceMedia)
        {
            // Uses the same type choice as create, but the copy constructor fills the content from
            // sourceMedia. This method sets neither EngineConfigrationManager nor State, and the
            // destination's machine fields then replace the source's.
            CustomMedia media = null;
            switch (destinationMachineSetting.ExternalType)
            {
                case ExternalControlType.Kurofune:
                    media = new KurofuneMedia(sourceMedia);
                    break;
                case ExternalControlType.None:
                    media = new GwMedia(sourceMedia);
                    break;
                case ExternalControlType.Fiery:
                    media = new GwMedia(sourceMedia);
                    break;
                default:
                    throw new NotSupportedException();
            }
            // Gives the copy a fresh Guid and rebinds it to the destination machine.
            setMachineInfo(media, destinationMachineSetting);
            return media;
        }

        /// <summary>
        /// Mediaのマシンに関連する情報をセットする。
        /// </summary>
        /// <param name="media"></param>
        private static void setMachineInfo(CustomMedia media, MachineSetting machineSetting)
        {
            // Runs before the common fields. Every call overwrites the media's Guid with a new
            // one.
            setKurofuneMachineInfo(media, machineSetting);

            media.Guid = System.Guid.NewGuid().ToString();
            media.Machine = machineSetting.Machine;
            media.MachineModel = machineSetting.MachineModel;
            media.MachineGuid = machineSetting.Guid;
            media.Destination = machineSetting.Destination;
        }

        private static void setKurofuneMachineInfo(CustomMedia media, MachineSetting machineSetting)
        {
            var kurofuneMedia = media as KurofuneMedia;
            if (kurofuneMedia == null)
            {
                return;
            }

            // Null and empty both count as unset. A value already carried over is kept, so a
            // KurofuneMedia copied to another machine keeps its calibration type.
            if (string.IsNullOrEmpty(kurofuneMedia.CalibrationType))
            {
                kurofuneMedia.CalibrationType = machineSetting.DefaultCalibrationTypeName;
            }
        }

        /// <summary>
        /// メディアにデフォルト値を設定する。
        /// </summary>
        /// <param name="media">値をセットするメディア</param>
        /// <param name="service">最大、最小のチェックに使用するサービス。</param>
        private static void setDefaultPrintSettings(CustomMedia media, IPaperService service)
        {
            // Any existing PrintControl is replaced with a new one holding fixed defaults.
            media.PrintControl = new Control();
            media.PrintControl.PaperType = 0;
            media.PrintControl.Color = 0;
            media.PrintControl.TwoSidedPrinting = true;
            media.PrintControl.PaperAutoSelect = true;
            media.PrintControl.TexturesSetting = false;
            media.PrintControl.Punched = false;

            PaperSize paperSize;
            // Destination.NorthAmerica gives Letter_SEF, Destination.Unknown gives Indeterminate,
            // and every other destination falls back to A4_SEF.
            switch (media.Destination)
            {
                case Destination.NorthAmerica:
                    paperSize = PaperSize.Letter_SEF;
                    break;
                case Destination.Unknown:
                    paperSize = PaperSize.Indeterminate;
                    break;
                default:
                    paperSize = PaperSize.A4_SEF;
                    break;
            }

            media.PrintControl.PaperSizeCode = (uint)paperSize;
            double width, height;
            // Unlike in adjustPaperSizes, the boolean result is not checked here; width and height
            // are stored as the conversion leaves them.
            PaperSizeConversion.GetHWFromPaperSizeCode(paperSize, out width, out height);
            media.PrintControl.PaperSizeUnknownMain = width;
            media.PrintControl.PaperSizeUnknownVertical = height;
            media.PaperSizeUnit = PaperSizeConversion.GetDefaultUnit(paperSize);

            // Computed last, because GetDefaultWeight receives the whole media, which by now
            // carries its destination, size and unit.
            media.PrintControl.PaperWeight = (uint)service.GetDefaultWeight(media);
        }

        /// <summary>
        /// 引き継ぎ用のマスターメディアからMediaを新規作成する。
        /// </summary>
        /// <param name="machineSetting">作成するマシンの設定情報。</param>
        /// <param name="srcMasterMedia">複製の元となるマスターメディア。</param>
        /// <returns>作成されたMedia。</returns>
        public static CustomMedia CreateFromMasterMedia(MachineSetting machineSetting, Media srcMasterMedia)
        {
            // The engine configuration comes from the master media rather than from a caller
            // argument, and create has already bound the new media to machineSetting.
            CustomMedia newMedia = create(machineSetting, srcMasterMedia.EngineConfigrationManager);

            // Success when the target machine supports MQP status, otherwise NotSpecified.
            newMedia.MqpStatus = machineSetting.Machine.SupportMqpStatus() ? MqpStatus.Success : MqpStatus.NotSpecified;

            newMedia.PrintControl = srcMasterMedia.PrintControl.Clone();
            // Rewrites width and height from the copied size code so that they agree with it.
            MediaFactory.adjustPaperSizes(newMedia);

            // Buffer.BlockCopy fills a new array, so later edits to either EngineParam do not
            // affect the other. When the master has none, the field keeps whatever create left.
            if (srcMasterMedia.EngineParam != null)
            {
                newMedia.EngineParam = new byte[srcMasterMedia.EngineParam.Length];
                Buffer.BlockCopy(srcMasterMedia.EngineParam, 0, newMedia.EngineParam, 0, srcMasterMedia.EngineParam.Length);
            }
            newMedia.Guid = System.Guid.NewGuid().ToString();

            // 移植の場合はMachineGuidは変更しない

            newMedia.MqpComment = srcMasterMedia.MqpComment;
            newMedia.MQPDataVersion = srcMasterMedia.MQPDataVersion;
            newMedia.MqpFileVersion = srcMasterMedia.MqpFileVersion;
            newMedia.Revision = srcMasterMedia.Revision;
            newMedia.Vendor = srcMasterMedia.Vendor;
            newMedia.Version = srcMasterMedia.Version;

            // Runs after all copying, so the listed fields end up blank whatever the master held.
            clearNoCheckParamator(newMedia);

            return newMedia;
        }
        /// <summary>
        /// 引き継ぎ用のマスターメディアからMediaを新規作成する。
        /// </summary>
        /// <param name="srcMasterMedia">複製の元となるマスターメディア。</param>
        /// <returns>作成されたMedia。</returns>
        public static CustomMedia CreateFromMasterMedia(Media srcMasterMedia)
        {
            // Always builds a KurofuneMedia and never calls setMachineInfo, so the machine fields
            // come only from Copy.
            KurofuneMedia newMedia = new KurofuneMedia();
            newMedia.Copy(srcMasterMedia, false);
            adjustPaperSizes(newMedia);

            // 追加時のデータはデフォルトで入れておきたいので、変更されたものではないことをセットする
            newMedia.State = CatalogStatus.ACTIVE;
            // マスターメディアから移して作成してあるので、最初はOK(反映済み)とする
            newMedia.MqpStatus = MqpStatus.Success;

            newMedia.Guid = System.Guid.NewGuid().ToString();

            clearNoCheckParamator(newMedia);

            return newMedia;
        }

        /// <summary>
        /// テンプレートMediaの用紙サイズと用紙サイズコードが矛盾していたら整合性を取る
        /// </summary>
        /// <param name="customMedia"></param>
        public static void adjustPaperSizes(Media customMedia)
        {
            // ユーザー設定ならスキップ
            if (customMedia.PrintControl.PaperSizeCode == (uint)PaperSize.Indeterminate)
            {
                return;
            }

            double width;
            double height;
            // For a known size code, the stored width and height are replaced with that size's
            // dimensions. When the conversion fails, they are kept and only a warning is logged.
            // Indeterminate codes return earlier, so user-entered sizes are never touched.
            if (PaperSizeConversion.GetHWFromPaperSizeCode((PaperSize)customMedia.PrintControl.PaperSizeCode, out width, out height))
            {
                customMedia.PrintControl.PaperSizeUnknownMain = width;
                customMedia.PrintControl.PaperSizeUnknownVertical = height;
            }
            else
            {
                _log.Warn(string.Format("cannot adjust width and height from PaperSizCode ({0})", customMedia.PrintControl.PaperSizeCode));
            }
        }

        public static CustomMedia CopyForMachine(CustomMedia srcMedia, MachineSetting machineSetting)
        {
            // setMachineInfo then rebinds the clone to machineSetting and assigns yet another new
            // Guid.
            CustomMedia media = (CustomMedia)srcMedia.Clone();
            media.Guid = System.Guid.NewGuid().ToString();
            setMachineInfo(media, machineSetting);
            return media;
        }

        /// <summary>
        /// 値の妥当性を確認しない値をクリアする
        /// </summary>
        /// <param name="media"></param>
        private static void clearNoCheckParamator(CustomMedia media)
        {
            // ユーザー登録名
            media.PrintControl.UserRegisName = string.Empty;
            // ペーパーシリアル番号
            media.PrintControl.PaperSeriaNumber = string.Empty;
            // MQP評価値管理バージョン
            media.PrintControl.MqpEvaluationResultsManagementVersion = 0;
            // MQP濃度順位(４ステップ目)
            media.PrintControl.MQPRank4st = MqpRank.None;
            // MQP濃度順位(カラー用紙（地カブリ含まない）)
            media.PrintControl.MQPRank5stClear = MqpRank.None;
            // MQP濃度順位(カラー用紙（地カブリ含む）)
            media.PrintControl.MQPRank5stWhite = MqpRank.None;
        }
    }
}
