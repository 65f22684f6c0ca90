/*
 * Loads an encrypted paper-library XML resource for each machine type and parses it once. The
 * results are cached per machine: media sizes, media types, input trays, type-conversion
 * definitions and duplexers. The public queries all reach Parse first, directly or through
 * GetConversionType, getSupportInputTray or getDuplexer. They use these caches to answer which
 * sizes and types a machine, destination and tray set supports, which trays a media can go to, and
 * whether duplex printing is possible. A tray number plus feeder options becomes a machine-name
 * prefix and a tray object name, which select library tray entries. Tray 1 data can be replaced by
 * the machine setting's own size list. One shared instance from GetInstance holds all caches.
 */
using Com.Ralvirix.Obdavia.Model.Common;
using Com.Ralvirix.Obdavia.Model.Enums;
using Com.Ralvirix.Obdavia.Model.Machine;
using Com.Ralvirix.Obdavia.Model.Media;
using Com.Ralvirix.Obdavia.Model.Setting;
using Com.Ralvirix.Obdavia.Service.Local;
using Com.Ralvirix.Obdavia.Utility;
using Com.Ralvirix.Obdavia.Utility.Helper;
using log4net;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;

namespace Com.Ralvirix.Obdavia.Service
{
    /// <summary>
    /// Serves both IPaperService and IMediaTypeValidation; the validation side is IsValid, which
    /// succeeds whenever GetMediaType finds a media type.
    /// </summary>
    public class PaperLibraryReader : IPaperService, IMediaTypeValidation
    {
        /// <summary>
        /// Attribute names on library "object" elements: class_name picks the kind of object (size,
        /// type, tray, conversion, function) and object_name picks a single object such as the
        /// Duplexer.
        /// </summary>
        private const string ATTRIBUTE_NAME_CLASS_NAME = "class_name";
        private const string ATTRIBUTE_NAME_OBJECT_NAME = "object_name";

        private static ILog log = LogManager.GetLogger(typeof(PaperLibraryReader));

        /// <summary>機種と変換機種名</summary>
        private static readonly Dictionary<MachineType, string> machineTransrateMap = new Dictionary<MachineType, string>() {
            {MachineType.AndromedaP1, "Andromeda-P1"},
            {MachineType.AndromedaP2, "Andromeda-P2"},
            {MachineType.TaurusC2, "Taurus2"},
            {MachineType.TaurusP2, "Taurus2"},
            {MachineType.TaurusC3, "Taurus-C3"},
            {MachineType.TaurusP3, "Taurus-C3"},
        };

        /// <summary> 紙種とデフォルトWEIGHTのMAP </summary>
        private static readonly Dictionary<string, PaperWeightCode> _defaultWeightValueMap = new Dictionary<string, PaperWeightCode>()
        {
            { "plain", PaperWeightCode.E80g },
            { "recycled", PaperWeightCode.E80g },
            { "black", PaperWeightCode.E80g },
            { "color", PaperWeightCode.E80g },
            { "letterhead", PaperWeightCode.E80g },
            { "prePrinted", PaperWeightCode.E80g },
            { "prePunched", PaperWeightCode.E80g },
            { "transparency", PaperWeightCode.F105g },
            { "tabstock", PaperWeightCode.E80g },
            { "translucent", PaperWeightCode.E80g },
            { "labels", PaperWeightCode.E80g },
            { "glossyPaper", PaperWeightCode.G157g },
            { "gloss", PaperWeightCode.G157g },
            { "mat", PaperWeightCode.G157g },
            { "envelope", PaperWeightCode.F105g },
            { "embossed", PaperWeightCode.F105g },
            { "magnet", PaperWeightCode.K350g },
            { "metallicPearl", PaperWeightCode.F105g },
            { "clearFile", PaperWeightCode.K350g },
            { "synthetic", PaperWeightCode.E80g }
        };

        /// <summary> 仕向け地のMAP </summary>
        private static readonly Dictionary<Destination, string> _destinationMap = new Dictionary<Destination, string>()
        {
            { Destination.Europe, "EUROPE" },
            { Destination.Japan, "JAPAN" },
            { Destination.NorthAmerica, "NORTHAMERICA" },
            { Destination.Unknown, "Unknown" }
        };

        /// <summary>
        /// Shared reader whose per-machine caches are filled on demand; every caller of GetInstance
        /// sees the same parsed data.
        /// </summary>
        private static PaperLibraryReader instance = null;

        /// <summary> Instance取得 </summary>
        public static PaperLibraryReader GetInstance()
        {
            // The reader is built on the first call only; later calls return that same object, so
            // a library parsed once is reused by all callers.
            if (instance == null)
            {
                instance = new PaperLibraryReader();
            }

            return instance;
        }

        /// <summary>
        /// The constructor is protected so outside code goes through GetInstance, while a subclass
        /// can still be created, for example to supply its own GetPaperLibraryConfigResource
        /// stream.
        /// </summary>
        protected PaperLibraryReader()
        {
        }

        /// <summary>
        /// Parsed library data per machine type. Parse treats a machine as already loaded when
        /// mediaSizes has its key, so these maps must be filled or removed together.
        /// </summary>
        private Dictionary<MachineType, List<CMMediaSize>> mediaSizes = new Dictionary<MachineType, List<CMMediaSize>>();
        private Dictionary<MachineType, List<CMMediaType>> mediaTypes = new Dictionary<MachineType, List<CMMediaType>>();
        private Dictionary<MachineType, List<CMInputTray>> inputTrays = new Dictionary<MachineType, List<CMInputTray>>();
        private Dictionary<MachineType, List<CMRicConversionType>> conversionType = new Dictionary<MachineType, List<CMRicConversionType>>();
        /// <summary>
        /// Duplexers are kept per machine and then per destination, because the library defines a
        /// separate duplexer for each market area.
        /// </summary>
        private Dictionary<MachineType, Dictionary<Destination, CMDuplexer>> duplexers = new Dictionary<MachineType, Dictionary<Destination, CMDuplexer>>();

        /// <summary>
        /// Tray numbers whose custom-size height limit is raised to 7000 when the machine runs
        /// under Kurofune external control; see containsSupportedTray.
        /// </summary>
        private static readonly HashSet<string> _longScaleTrays = new HashSet<string>() {"3", "5", "7"};
        /// <summary>
        /// The resource name comes from LocalFileService for the machine type, and the stream is
        /// read from this assembly's embedded resources. GetManifestResourceStream returns null
        /// when no resource has that name.
        /// </summary>
        protected virtual Stream GetPaperLibraryConfigResource(MachineType machineType)
        {
            var resourceName = LocalFileService.GetInstance().GetPaperLibraryConfigResourceName(machineType);
            return System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream(resourceName);
        }

        /// <summary>
        /// Builds PaperLibNames from a media or print control; its result is the key for conversion
        /// and type lookups in GetDefaultWeight, GetMediaType and isDuplexSupportedType.
        /// </summary>
        private MediaTypeService _mediaTypeService = new MediaTypeService();

        // + named key map
        private readonly Dictionary<MachineType, Dictionary<PaperLibNames, CMMediaType>> _mediaTypeMap
            = new Dictionary<MachineType, Dictionary<PaperLibNames, CMMediaType>>();

        //＋ 5060上位モデルの要素名定義マップ
        private static readonly Dictionary<string, string> _trayNameBaseMap = new Dictionary<string, string>()
        {
            {"1", "tray1"},
            {"2", "tray2.normalTray"},
            {"3", "tray3.LCT"},
            {"4", "tray4.LCT"},
            {"5", "tray5.LCT"},
            {"6", "tray6.LCT"},
            {"7", "tray7.LCT"},
            {"8", "tray8.LCT"},
            {"A", "tray9.normalTray"}
        };

        //＋ 長尺紙トレイ対応のフィーダーマップ
        private static Dictionary<string, FeederOption> _longTrayMap = new Dictionary<string, FeederOption>
        {
            {"3", FeederOption.LongTray3},
            {"5", FeederOption.LongTray5},
            {"7", FeederOption.LongTray7},
        };

        /// <summary>
        /// Clears one machine from all five maps. Dictionary.Remove ignores a missing key, so this
        /// works whichever map the failing stage had reached.
        /// </summary>
        private void removeParsed(MachineType machineType)
        {
            mediaSizes.Remove(machineType);
            mediaTypes.Remove(machineType);
            inputTrays.Remove(machineType);
            conversionType.Remove(machineType);
            duplexers.Remove(machineType);
        }

        /// <summary>
        /// Returns true when the machine's data is cached or has just been parsed, and false when
        /// an object failed to build. An exception thrown while reading, decrypting or loading the
        /// XML is not caught here and reaches the caller. Because that happens before mediaSizes
        /// gets the key, the next call tries again.
        /// </summary>
        private bool Parse(MachineType machineType)
        {
            // Cache check: a machine already present in mediaSizes is not read or decrypted again.
            if (mediaSizes.Keys.Contains(machineType))
            {
                return true;
            }

            // パラメータ情報ファイルを取得
            String decryptedString = null;
            // The whole embedded resource is copied into memory, and SecurityHelper decrypts the
            // bytes into XML text with the key from SecurityKeyWrapper.
            using (MemoryStream ms = new MemoryStream())
            {
                GetPaperLibraryConfigResource(machineType).CopyTo(ms);
                decryptedString = new SecurityHelper(SecurityKeyWrapper.GetSecurityPassKey()).Decrypt(ms.ToArray());
            }

            using (TextReader stringReader = new StringReader(decryptedString))
            {
                // Only DataSection elements under ConstrainMgrXml are searched; all later queries
                // start from these sections.
                var dataSectionList = XDocument.Load(stringReader).Descendants("ConstrainMgrXml").Descendants("DataSection");

                // パープラリファイルのバージョン番号を表示
                foreach (XComment cm in dataSectionList.DescendantNodes().OfType<XComment>())
                {
                    // Each XML comment in the data sections is logged, which records the library's
                    // version text.
                    log.Info(cm.Value);
                }

                // Every "object" element in the data sections. The sections below filter it by
                // class_name, so one element list feeds all the maps.
                var rootNode = dataSectionList.Descendants("object");

                // media size
                var objects = rootNode.Where(x => x.Attribute(ATTRIBUTE_NAME_CLASS_NAME) != null && (x.Attribute(ATTRIBUTE_NAME_CLASS_NAME).Value == "CM_MEDIA_SIZE"));
                // The maps are filled in order. A failure removes this machine's entries from
                // every map before returning false, so a later call parses the library again.
                mediaSizes.Add(machineType, new List<CMMediaSize>());
                foreach (var xo in objects)
                {
                    try
                    {
                        // CMMediaSize builds itself from the element. Any exception from one
                        // element aborts the whole parse instead of skipping the element, so a
                        // machine never keeps a partial size list.
                        mediaSizes[machineType].Add(new CMMediaSize(xo));
                    }
                    catch (Exception ex)
                    {
                        log.Error("Parse media size failed.", ex);
                        removeParsed(machineType);
                        return false;
                    }
                }

                // media type
                objects = rootNode.Where(x => x.Attribute(ATTRIBUTE_NAME_CLASS_NAME) != null && (x.Attribute(ATTRIBUTE_NAME_CLASS_NAME).Value == "CM_MEDIA_TYPE"));
                // Same pattern as for sizes: the list is added first and filled element by
                // element, and any failure clears the machine again.
                mediaTypes.Add(machineType, new List<CMMediaType>());
                foreach (var xo in objects)
                {
                    try
                    {
                        mediaTypes[machineType].Add(new CMMediaType(xo));
                    }
                    catch (Exception ex)
                    {
                        log.Error("Parse media type failed.", ex);
                        removeParsed(machineType);
                        return false;
                    }
                }

                // Input Trays
                objects = rootNode.Where(x => x.Attribute(ATTRIBUTE_NAME_CLASS_NAME) != null && (x.Attribute(ATTRIBUTE_NAME_CLASS_NAME).Value == "CM_INPUT_TRAY"));
                // Input trays carry the market area, parent name, object name and the supported
                // size codes and type names that the tray queries filter on.
                inputTrays.Add(machineType, new List<CMInputTray>());
                foreach (var xo in objects)
                {
                    try
                    {
                        inputTrays[machineType].Add(new CMInputTray(xo));
                    }
                    catch (Exception ex)
                    {
                        log.Error("Parse Input Tray failed.", ex);
                        removeParsed(machineType);
                        return false;
                    }
                }

                // 変換定義（其々の機種から１つのパピッドに変換する情報）
                objects = rootNode.Where(x => x.Attribute(ATTRIBUTE_NAME_CLASS_NAME) != null && (x.Attribute(ATTRIBUTE_NAME_CLASS_NAME).Value == "CM_RIC_CONVERSION_TYPE"));
                // Conversion definitions are the list that PaperLibNames uses to turn a media into
                // library type names; GetConversionType returns it.
                conversionType.Add(machineType, new List<CMRicConversionType>());
                foreach (var xo in objects)
                {
                    try
                    {
                        conversionType[machineType].Add(new CMRicConversionType(xo));
                    }
                    catch (Exception ex)
                    {
                        log.Error("Parse Input Tray failed.", ex);
                        removeParsed(machineType);
                        return false;
                    }
                }

                //＋ Duplexer定義の取得
                var objectConstres = rootNode.Where(x => x.Attribute(ATTRIBUTE_NAME_CLASS_NAME) != null
                    && (x.Attribute(ATTRIBUTE_NAME_CLASS_NAME).Value == "CM_IOT_FUNCTION")
                    && (x.Attribute(ATTRIBUTE_NAME_OBJECT_NAME) != null)
                    && (x.Attribute(ATTRIBUTE_NAME_OBJECT_NAME).Value == "Duplexer"));

                // The destination dictionary is added before the machine-specific branches, so the
                // early returns below still leave a complete set of map entries for this machine.
                duplexers.Add(machineType, new Dictionary<Destination, CMDuplexer>());

                // ANDROMEDA_P1 and the TAURUS2 models build their duplexers from factories for
                // Japan, Europe and North America only, and return before the library's Duplexer
                // objects are read. Destination.Unknown then has no duplexer, so getDuplexer
                // returns null for it.
                if (machineType == MachineType.AndromedaP1)
                {
                    // Each destination gets a duplexer from a new factory instance; the library's
                    // Duplexer objects are not used for this machine.
                    duplexers[machineType][Destination.Japan] = new CMDuplexerAndromeda1Factory().Create(Destination.Japan);
                    duplexers[machineType][Destination.Europe] = new CMDuplexerAndromeda1Factory().Create(Destination.Europe);
                    duplexers[machineType][Destination.NorthAmerica] = new CMDuplexerAndromeda1Factory().Create(Destination.NorthAmerica);

                    return true;
                }

                if (machineType == MachineType.TaurusC2 || machineType == MachineType.TaurusP2)
                {
                    duplexers[machineType][Destination.Japan] = new CMDuplexerTaurus2Factory().Create(Destination.Japan);
                    duplexers[machineType][Destination.Europe] = new CMDuplexerTaurus2Factory().Create(Destination.Europe);
                    duplexers[machineType][Destination.NorthAmerica] = new CMDuplexerTaurus2Factory().Create(Destination.NorthAmerica);

                    return true;
                }

                // 上記以外の機種は用紙ライブラリのDuplexer定義を使用する
                foreach (var xo in objectConstres)
                {
                    try
                    {
                        // The duplexer's MarketArea string is mapped back to a Destination through
                        // _destinationMap. A string matching none of its values yields the default
                        // key of the Destination enum.
                        var duplexer = new CMDuplexer(xo);
                        var marketArea = _destinationMap.FirstOrDefault(x => x.Value == duplexer.MarketArea).Key;
                        // Assignment by index, so a later Duplexer object with the same market
                        // area replaces an earlier one.
                        duplexers[machineType][marketArea] = duplexer;
                    }
                    catch (Exception ex)
                    {
                        log.Error("Parse duplexer failed.", ex);
                        removeParsed(machineType);
                        return false;
                    }
                }

                // Reached when all five maps have been filled for this machine.
                return true;
            }
        }

        /// <summary>
        /// パピットXMLのデフォルトのWieghtを取得する。
        /// </summary>
        /// <param name="media">media</param>
        /// <returns>Weightコード</returns>
        public PaperWeightCode GetDefaultWeight(Media media)
        {
            // Also triggers Parse for the machine; a null list means parsing failed.
            var conversionType = GetConversionType(media.Machine);
            if (conversionType == null)
            {
                return PaperWeightCode.Unknown;
            }

            // The chain yields null when the media has no PaperLibNames or no matching conversion,
            // and either case returns Unknown.
            var manualType = _mediaTypeService.GetPaperLibNames(media)?.GetConversionType(conversionType)?.ManualType;
            if (manualType == null)
            {
                return PaperWeightCode.Unknown;
            }

            // Example: a manual type of "transparency" gives F105g and "plain" gives E80g; a name
            // not in _defaultWeightValueMap falls through to Unknown.
            if (_defaultWeightValueMap.ContainsKey(manualType))
            {
                return _defaultWeightValueMap[manualType];
            }

            return PaperWeightCode.Unknown;
        }

        /// <summary>
        /// サポート用紙サイズの取得
        /// </summary>
        /// <param name="machineType">機種</param>
        /// <param name="marketArea">仕向け</param>
        /// <param name="trayNumber">トレイ名</param>
        /// <param name="feederOptions">フィーダーオプション</param>
        /// <returns>用紙サイズリスト</returns>
        public List<CMMediaSize> GetSupportMediaSize(MachineType machineType, Destination marketArea, string trayNumber, IEnumerable<FeederOption> feederOptions)
        {
            // ファイルの解析を行う
            if (!Parse(machineType))
            {
                // Returns null, unlike the empty list returned below, so callers can tell a failed
                // parse from having no sizes.
                return null;
            }

            // 初期化する
            var cmsizelist = new List<CMMediaSize>();

            // These counts are the number of machines cached in each map, not the number of trays
            // or sizes for this machine.
            if (inputTrays.Count == 0 || mediaSizes.Count == 0)
            {
                return cmsizelist;
            }

            // 入力機種名の取得
            var inputMachineName = MachineTypeNameForPaperLibrary.GetMachineTypeName(machineType);

            // インプットトレイの情報を取得する
            var supportInputTrays = getSupportInputTray(machineType, marketArea, trayNumber, feederOptions);

            // サポートリストを作成
            var supportMediaSizeCodes = new List<int>();

            // Size codes from every matching tray are pooled. Afterwards, sizes whose ObjectName
            // is -1 are kept for any tray, and the rest are kept only when some tray lists their
            // code.
            foreach (var inputTray in supportInputTrays)
            {
                supportMediaSizeCodes.AddRange(inputTray.CMSizeSupportList);
            }

            // 対応用紙を取得する
            cmsizelist = mediaSizes[machineType].FindAll(x => x.ObjectName == -1 || (supportMediaSizeCodes.Contains(x.ObjectName)));

            return cmsizelist;
        }

        /// <summary>
        /// Get the trays that assignable
        /// </summary>
        /// <param name="media">media</param>
        /// <param name="machine">machine setting</param>
        /// <returns>assignable tray names</returns>
        public IEnumerable<string> GetAssignableTrayCollection(Media media, MachineSetting machine)
        {
            // A tray is returned only when containsSupportedTray accepts it; a failed parse or an
            // unconvertible media type gives an empty list, not null.
            var result = new List<string>();
            var libNames = new MediaTypeService().GetPaperLibNames(media);
            
            var convList = GetConversionType(machine.Machine);
            if (convList == null)
            {
                return result;
            }
            
            // The media's library type-and-weight name for this machine's conversion list; it is
            // the value later matched against each tray's CMTypeSupportList.
            var checkedMediaType = libNames.GetPaperLibMediaTypeValue(convList);
            if (checkedMediaType == null)
            {
                return result;
            }
            
            var numberOfTrays = machine.AssignableInputTrayNameList.ToList();
            var checkedMediaSize = media.PrintControl.PaperSizeCode;
            // Each assignable tray name is checked on its own, with the tray entries that match
            // that name, destination and feeder options.
            foreach (var tray in numberOfTrays)
            {
                var trays = getSupportInputTray(machine.Machine, machine.Destination, tray, machine.FeederOptions);
                if (containsSupportedTray(trays, tray, media, checkedMediaType, machine))
                {
                    result.Add(tray);
                }
            }
            
            return result;
        }

        /// <summary>
        /// Accepts a tray when its entries allow the media's size and also list mediaType. Size is
        /// checked by code for standard sizes and by range for custom sizes. An empty or null entry
        /// list is rejected at once.
        /// </summary>
        private bool containsSupportedTray(IEnumerable<CMInputTray> trays, string trayName, Media media, string mediaType, MachineSetting machine)
        {
            // check if the tray supports the media size and type
            if (trays == null || trays.Count() == 0)
            {
                return false;
            }

            // The media's size code as a PaperSize; Indeterminate means a custom size given by its
            // two dimensions.
            var size = (PaperSize)media.PrintControl.PaperSizeCode;
            if (size == PaperSize.Indeterminate)
            {
                // check if the tray supports custom-size media
                if (!trays.Any(x => x.CMIsCustomSizeSupported))
                {
                    return false;
                }

                int xmin, xmax, ymin, ymax;
                // For tray 1, a non-empty Tray1AvailablePaperSizes on the machine setting takes
                // the place of the library data. Custom size is then allowed only when that list
                // contains Indeterminate and a free size range is set.
                if (trayName == "1" && machine.Tray1AvailablePaperSizes.Count != 0)
                {
                    if (!machine.Tray1AvailablePaperSizes.Contains(PaperSize.Indeterminate))
                    {
                        return false;
                    }

                    var sizeRange = machine.Tray1FreeSizeRange;
                    if (sizeRange == null)
                    {
                        return false;
                    }

                    xmin = sizeRange.MainMin;
                    xmax = sizeRange.MainMax;
                    ymin = sizeRange.SubMin;
                    ymax = sizeRange.SubMax;
                }
                else
                {
                    // check if the size is inside the trays range
                    xmin = (int)trays.Min(x => x.MinXSizeOfAll);
                    // Without the tray 1 override, bounds come from the tray entries: the smallest
                    // minimum and the largest maximum across entries for the x direction.
                    xmax = (int)trays.Max(x => x.MaxXSizeOfAll);
                    ymin = (int)trays.Min(x => x.MinYSizeOfAll);
                    ymax = (int)trays.Min(x => x.MaxYSizeOfAll);
                }
                
                // 外部フィニッシャー制御時の長尺紙トレイは上限を拡張する
                if (machine.ExternalType == ExternalControlType.Kurofune && _longScaleTrays.Contains(trayName))
                {
                    // Only the height upper bound changes; the other three bounds stay as computed
                    // above.
                    ymax = 7000;
                }

                // The vertical dimension is checked against the x bounds and the main dimension
                // against the y bounds, matching how the tray 1 free range maps MainMin and
                // MainMax to x.
                var sizeX = (double)media.PrintControl.PaperSizeUnknownVertical;
                var sizeY = (double)media.PrintControl.PaperSizeUnknownMain;
                // Example: with x 1000–3000 and y 1400–4320, a custom sheet of vertical 2100 and
                // main 2970 passes, while main 5000 fails unless the Kurofune raise applies.
                if (!(sizeX >= xmin && sizeX <= xmax && sizeY >= ymin && sizeY <= ymax))
                {
                    return false;
                }
            }
            else
            {
                // For tray 1 with a non-empty Tray1AvailablePaperSizes, the machine's list
                // replaces the library's size codes for standard sizes.
                if (trayName == "1" && machine.Tray1AvailablePaperSizes.Count != 0)
                {
                    log.Info("evaluate assignable or not from machine.Tray1AvailablePaperSizes");
                    // check if the tray supports the media size
                    if (!machine.Tray1AvailablePaperSizes.Contains(size))
                    {
                        return false;
                    }
                }
                else
                {
                    // check if the tray supports the media size
                    if (!trays.Any(x => x.CMSizeSupportList.Any(y => y == (int)size)))
                    {
                        // Otherwise at least one tray entry must list the size code. The final
                        // check then requires some entry to list the media type.
                        return false;
                    }
                }
            }

            // check if the tray supports the media type
            return trays.Any(x => x.CMTypeSupportList.Contains(mediaType));
        }

        /// <summary>
        /// 現在の給紙画面から用紙タイプの取得を行う
        /// </summary>
        /// <param name="media">media</param>
        /// <returns>用紙タイプ</returns>
        public CMMediaType GetMediaType(Media media)
        {
            // Any exception in the block, including a failed dev check, is logged with the media
            // text and turned into a null result, which IsValid reports as false.
            try
            {
                // Mediaのチェック
                dev.CheckNotNull(media, "media");
                dev.CheckNotNull(media.PrintControl, "PrintControl");

                // 用紙種類
                var convList = GetConversionType(media.Machine);
                // GetConversionType has already run Parse, so mediaTypes holds this machine
                // whenever that parse succeeded; the next check relies on this order.
                dev.CheckNotNull(convList, "convList");

                // 機種
                dev.Check(this.mediaTypes.ContainsKey(media.Machine), "Machine");

                // 変換ネームテーブルを取得する
                var libNames = _mediaTypeService.GetPaperLibNames(media);
                // The PaperLibNames value is the cache key below, so repeated lookups for equal
                // names reuse the stored result.
                dev.CheckNotNull(libNames, "libNames");

                // to avoid unneccessary conversion on the fly for every single call.
                if (!_mediaTypeMap.ContainsKey(media.Machine))
                {
                    // Per-machine cache of resolved media types, created the first time a machine
                    // is asked for.
                    _mediaTypeMap[media.Machine] = new Dictionary<PaperLibNames, CMMediaType>();
                }

                if (!_mediaTypeMap[media.Machine].ContainsKey(libNames))
                {
                    // The type-and-weight name is computed and searched once per name set.
                    // FirstOrDefault may store null, and that null is cached as well.
                    var typeAndWeight = libNames.GetPaperLibMediaTypeValue(convList);
                    _mediaTypeMap[media.Machine][libNames] = mediaTypes[media.Machine]
                        .FirstOrDefault(x => x.ObjectName == typeAndWeight);
                }

                var type = _mediaTypeMap[media.Machine][libNames];
                // When no media type matches, a plain type of the print control's weight is tried.
                if (type == null)
                {
                    log.Warn($"media type not found [machine={media.Machine}, libNames={libNames}]");
                    // Example: a PaperWeight of 3 gives the object name "plain_weight3"; if that
                    // is also missing, null is returned.
                    var objectName = string.Format("plain_weight{0}", media.PrintControl.PaperWeight);
                    log.Warn($"try to get objectName[{objectName}]");
                    type = mediaTypes[media.Machine].FirstOrDefault(x => x.ObjectName == objectName);
                }
                return type;
            }
            catch (Exception ex)
            {
                log.Error(ex);
                log.Error("Media info: " + media?.ToString());
                return null;
            }
        }

        /// <summary>
        /// 対応用紙タイプの取得
        /// </summary>
        /// <param name="machineType">機種</param>
        /// <param name="marketArea">仕向け</param>
        /// <param name="trayNumbers">トレイ名</param>
        /// <param name="feederOptions">フィーダーオプション</param>
        /// <returns>用紙タイプリスト</returns>
        public List<CMMediaType> GetSupportMediaType(MachineType machineType, Destination marketArea, IEnumerable<string> trayNumbers, IEnumerable<FeederOption> feederOptions)
        {
            // 戻り値初期化
            var cmtypes = new List<CMMediaType>();

            // ファイルの解析を行う
            if (!Parse(machineType))
            {
                // On a failed parse this returns an empty list, not null, unlike
                // GetSupportMediaSize.
                log.Error($"Parse error [{machineType}]");
                return cmtypes;
            }

            if (inputTrays.Count == 0 || mediaTypes.Count == 0)
            {
                log.Error($"inputTrays.Cout = {inputTrays.Count == 0}, mediaTypes.Count = {mediaTypes.Count}");
                return cmtypes;
            }

            // 現在のインプットトレイが対応する用紙タイプリストを取得する
            var supportMediaType = getInputTraySupportedList(machineType, marketArea, trayNumbers, feederOptions);

            // 対応用紙タイプのフィルタリング
            cmtypes = mediaTypes[machineType].FindAll(x => x.ObjectName == "AllType" || supportMediaType.Find(y => y.Equals(x.ObjectName)) != null);
            // For kept types with a PaperTypeName but no WeightNumber, the default weight from
            // _defaultWeightValueMap is written in place. ToList forces the lazy Select to run,
            // and those assignments are its only effect.
            cmtypes.Where(r => (String.IsNullOrEmpty(r.WeightNumber) && !String.IsNullOrEmpty(r.PaperTypeName))).Select(r => r.WeightNumber = _defaultWeightValueMap[r.PaperTypeName].ToString()).ToList();

            return cmtypes;
        }

        /// <summary>
        /// 指定トレイが対応する用紙タイプを取得する
        /// </summary>
        /// <param name="machineType">機種</param>
        /// <param name="destination">仕向け</param>
        /// <param name="trayNumbers">トレイ名のリスト</param>
        /// <param name="feederOptions">投入部のオプション</param>
        /// <returns>用紙タイプのリスト</returns>
        private List<string> getInputTraySupportedList(MachineType machineType, Destination destination, IEnumerable<string> trayNumbers, IEnumerable<FeederOption> feederOptions)
        {
            // トレイ番号が条件に含めていない
            if (trayNumbers == null || trayNumbers.Count() == 0)
            {
                // A null or empty tray list means no tray filter, so every tray entry for the
                // destination contributes.
                return getInputTrayAllSupportedList(machineType, destination, feederOptions);
            }

            // サポート用紙の初期化
            var supportList = new List<string>();
            // Marks whether a tray entry has been seen yet. It changes on the first entry found,
            // not on the first tray number, so tray numbers with no entries do not empty the
            // result.
            var isFirst = true;

            foreach (var trayNo in trayNumbers)
            {
                // インプットトレイの情報を取得する
                var supportInputTrays = getSupportInputTray(machineType, destination, trayNo, feederOptions);

                foreach (var inputTray in supportInputTrays)
                {
                    // For a list of trays, the result is the intersection of their supported
                    // types. Only the first tray's list is taken whole, so an empty intersection
                    // stays empty.
                    if (isFirst)
                    {
                        isFirst = false;
                        // Example: entries listing {plain, recycled} and then {plain, gloss} give
                        // {plain}. A single entry's list is returned as is, duplicates included,
                        // while Intersect drops duplicates.
                        supportList.AddRange(inputTray.CMTypeSupportList);
                    }
                    else
                    {
                        // Intersect builds a new list each time, so supportList never shares the
                        // tray's own list.
                        supportList = supportList.Intersect(inputTray.CMTypeSupportList).ToList();
                    }
                }
            }

            return supportList;
        }

        /// <summary>
        /// 対応用紙タイプの取得
        /// </summary>
        /// <param name="machineType">機種</param>
        /// <param name="destination">仕向け</param>
        /// <param name="feederOptions">フィーダーオプション</param>
        /// <returns>フィルタ用紙タイプリスト</returns>
        private List<string> getInputTrayAllSupportedList(MachineType machineType, Destination destination, IEnumerable<FeederOption> feederOptions)
        {
            // サポート用紙の初期化
            var supportList = new List<string>();

            // A null tray number makes getSupportInputTray return every tray for the destination.
            // Their lists are joined without removing duplicates, which the Find-based filter in
            // GetSupportMediaType tolerates.
            foreach (var inputTray in getSupportInputTray(machineType, destination, null, feederOptions))
            {
                supportList.AddRange(inputTray.CMTypeSupportList);
            }

            return supportList;
        }

        /// <summary>
        /// 用紙種類変換情報の取得
        /// </summary>
        /// <param name="machineType">機種</param>
        /// <returns>変換用紙種類リスト</returns>
        public List<CMRicConversionType> GetConversionType(MachineType machineType)
        {
            // ファイルの解析を行う
            if (!Parse(machineType))
            {
                // Null means parsing failed; callers such as GetDefaultWeight and
                // GetAssignableTrayCollection test for it.
                return null;
            }

            // The cached list itself is returned, so a caller that changes it changes the parsed
            // data for every later call.
            return this.conversionType[machineType];
        }

        /// <summary>
        /// トレイ番号の機種名を取得する
        /// </summary>
        /// <param name="machineType">機種</param>
        /// <param name="trayName">トレイ番号</param>
        /// <param name="feederOptions">フィーダーオプション</param>
        /// <returns>機種名</returns>
        private static string GetInputMachineName(MachineType machineType, string trayName, IEnumerable<FeederOption> feederOptions)
        {
            String inputMachineName = null;

            switch (trayName)
            {
                case "1":
                case "2":
                    // Trays 1 and 2 belong to the main unit and use the library name from
                    // machineTransrateMap, e.g. TaurusP2 gives "Taurus2". A machine type missing
                    // from that map makes the indexer throw KeyNotFoundException.
                    inputMachineName = machineTransrateMap[machineType];
                    break;
                case "3":
                case "4":
                case "5":
                case "6":
                case "7":
                case "8":
                    {
                        // Siberia-LCT or Anatolia-LCT
                        if (feederOptions != null && Enumerable.Contains(feederOptions, FeederOption.LCTSiberia))
                        {
                            // "Siberia_LCT" というキーワードで用紙ライブラリのファイルを作られた
                            return "SIBERIA";
                        }

                        // "Anatolia_LCT" というキーワードで用紙ライブラリのファイルを作られた
                        return "ANATOLIA";
                    }

                case "A":
                    // Tray "A" is looked up under the ALEUTIAN prefix whatever the machine or
                    // options.
                    inputMachineName = "ALEUTIAN";
                    break;
            }

            // Any tray name not handled above returns null, which getSupportInputTray reports as
            // unsupported before it reaches getTrayObjectName.
            return inputMachineName;
        }

        /// <summary>
        /// 指定仕向けの用紙トレイの情報一覧を取得
        /// </summary>
        /// <param name="machine">取得用紙トレイ一覧に使用する情報</param>
        /// <param name="trayName">トレイ番号</param>
        /// <returns>指定仕向けの用紙トレイの情報一覧</returns>
        public List<CMInputTray> GetSupportInputTray(MachineSetting machine, string trayName)
        {
            // Library tray entries for the machine's destination, tray and feeder options, before
            // any tray 1 override.
            var supportInputTray = getSupportInputTray(machine.Machine, machine.Destination, trayName, machine.FeederOptions);

            // Only tray 1 with a non-empty Tray1AvailablePaperSizes is changed; every other tray
            // returns the library entries unchanged.
            if (trayName != "1" || machine.Tray1AvailablePaperSizes.Count == 0)
            {
                return supportInputTray;
            }

            // Tray 1 entries are cloned before being changed, so the cached library trays stay as
            // parsed. The size list is replaced by the machine's list with Indeterminate removed.
            return supportInputTray.Select(x =>
            {
                var y = x.Clone();
                // Example: an available list of {A4, Indeterminate} gives custom support and a
                // size list holding only A4's code; without Indeterminate, custom sizes are
                // switched off.
                y.CMIsCustomSizeSupported = machine.Tray1AvailablePaperSizes.Contains(PaperSize.Indeterminate);
                if (y.CMIsCustomSizeSupported && machine.Tray1FreeSizeRange != null)
                {
                    // The free range's main bounds become the x bounds and its sub bounds the y
                    // bounds, the same mapping containsSupportedTray uses.
                    y.CMMinXSize = machine.Tray1FreeSizeRange.MainMin;
                    y.CMMaxXSize = machine.Tray1FreeSizeRange.MainMax;
                    y.CMMinYSize = machine.Tray1FreeSizeRange.SubMin;
                    y.CMMaxYSize = machine.Tray1FreeSizeRange.SubMax;
                }

                y.CMSizeSupportList = machine.Tray1AvailablePaperSizes.FindAll(z => z != PaperSize.Indeterminate).Select(z => (int)z).ToList();
                return y;
            }).ToList();
        }

        /// <summary>
        /// Duplex needs a duplexer for the machine and destination, a size that duplexer accepts,
        /// and a media type listed by it; a missing duplexer gives false.
        /// </summary>
        public bool IsDuplexSuported(MachineType machineType, Destination marketArea, Control printControl)
        {
            var duplexer = getDuplexer(machineType, marketArea);
            if (duplexer == null)
            {
                return false;
            }

            // The unknown vertical dimension is passed as width and the main dimension as height.
            // The size test runs first, so the type conversion is skipped for sizes already
            // rejected.
            return isDuplexSupportedSize(duplexer, (PaperSize)printControl.PaperSizeCode, printControl.PaperSizeUnknownVertical, printControl.PaperSizeUnknownMain)
                    && isDuplexSupportedType(duplexer, machineType, printControl);
        }

        private CMDuplexer getDuplexer(MachineType machineType, Destination destination)
        {
            // ファイルの解析を行う
            if (!Parse(machineType))
            {
                return null;
            }

            // The key checks return null instead of throwing. For Destination.Unknown this happens
            // on the factory-built machines, which have no duplexer for it.
            if (!duplexers.ContainsKey(machineType))
            {
                return null;
            }

            if (!duplexers[machineType].ContainsKey(destination))
            {
                return null;
            }

            return duplexers[machineType][destination];
        }

        private bool isDuplexSupportedType(CMDuplexer duplexer, MachineType machineType, Control printControl)
        {
            var libNames = _mediaTypeService.GetPaperLibNames(machineType, printControl);
            var convList = GetConversionType(machineType);
            // Without a conversion entry for this print control there is no library type name to
            // check, so duplex is refused.
            var conv = libNames.GetConversionType(convList);
            if (conv == null)
            {
                return false;
            }

            var typeAndWeight = libNames.GetPaperLibMediaTypeValue(convList);
            // The duplexer accepts the media only when its type list holds exactly the computed
            // type-and-weight name.
            return duplexer.CMTypeSupportList.Any(x => x == typeAndWeight);
        }

        /// <summary>
        /// 両面可能かどうかを、給紙情報から判定する
        /// </summary>
        /// <param name="duplexer">デュプレックスサイズ</param>
        /// <param name="paperSize">用紙サイズ</param>
        /// <param name="width">横幅[ｍｍ×10]</param>
        /// <param name="height">縦幅[ｍｍ×10]</param>
        /// <returns>両面可能ならtrue</returns>
        private bool isDuplexSupportedSize(CMDuplexer duplexer, PaperSize paperSize, double width, double height)
        {
            // Custom sizes are tested against the duplexer's limits, while standard sizes only
            // need their code in CMSizeSupportList.
            if (paperSize == PaperSize.Indeterminate)
            {
                // 縦≧487.8mmでかつ、横<210mmの場合はNG
                if (height >= 4878 && width < 2100)
                {
                    // Example: height 5000 with width 2000 is refused here whatever the duplexer's
                    // own range.
                    return false;
                }

                // カスタムサイズが対応していない
                if (!duplexer.IsCustomSizeSupported)
                {
                    return false;
                }

                // カスタムサイズはDuplexerのサイズ範囲外だとNG
                var xmax = duplexer.MaxXSizeOfAll;
                var xmin = duplexer.MinXSizeOfAll;
                var ymax = duplexer.MaxYSizeOfAll;
                var ymin = duplexer.MinYSizeOfAll;

                // Both ranges include their ends: a width equal to xmin or xmax passes.
                if (width < xmin || width > xmax)
                {
                    return false;
                }

                if (height < ymin || height > ymax)
                {
                    return false;
                }

                return true;
            }

            return duplexer.CMSizeSupportList.Contains((int)paperSize);
        }

        /// <summary>
        /// 指定仕向けの用紙トレイの情報一覧を取得
        /// </summary>
        /// <param name="machineType">機種</param>
        /// <param name="marketArea">仕向け</param>
        /// <param name="trayNumber">トレイ番号</param>
        /// <param name="feederOptions">投入部のオプション</param>
        /// <returns>指定仕向けの用紙トレイの情報一覧　取得できない場合は空のリスト</returns>
        private List<CMInputTray> getSupportInputTray(MachineType machineType, Destination marketArea, string trayNumber, IEnumerable<FeederOption> feederOptions)
        {
            // ファイルの解析を行う
            if (!Parse(machineType))
            {
                // A failed parse gives an empty list, so callers iterate without null checks.
                log.Error($"parse error ({machineType})");
                return new List<CMInputTray>();
            }

            // インプットトレイの情報を取得する
            var supportInputTrays = inputTrays[machineType].FindAll(x => _destinationMap[marketArea] == x.MarketArea);
            if (string.IsNullOrEmpty(trayNumber))
            {
                // A null or empty tray number skips tray filtering and returns every entry for the
                // destination.
                return supportInputTrays;
            }

            // 入力機種名の取得
            var inputMachineName = GetInputMachineName(machineType, trayNumber, feederOptions);
            // The machine name is checked before getTrayObjectName runs, so an unknown tray number
            // never reaches that method's map indexer.
            if (string.IsNullOrEmpty(inputMachineName))
            {
                log.Error($"Machine type {machineType} not support tray {trayNumber}");
                return new List<CMInputTray>();
            }

            // 入力オブジェクト名
            var trayObjectName = getTrayObjectName(machineType, trayNumber, feederOptions);

            // トレイ名でフィルタリングを行う
            supportInputTrays = supportInputTrays.FindAll(x => x.ParentName.StartsWith(inputMachineName) && x.ObjectName.Equals(trayObjectName));
            if (supportInputTrays.Count == 0)
            {
                // An empty result is logged but still returned, and callers treat it as an
                // unsupported tray.
                log.Error($"supportInputTrays.Count = 0 (machine={inputMachineName}, trayObjectName={trayObjectName})");
            }

            return supportInputTrays;
        }

        /// <summary>
        /// Builds the library object name from _trayNameBaseMap plus a suffix chosen by machine
        /// type and feeder options. Example: tray "3" with LongTray3 gives
        /// "tray3.LCT.longPaperFeedTray", and tray "1" on TaurusC3 without A3TrayKit gives
        /// "tray1.separatedTandemTray".
        /// </summary>
        private static string getTrayObjectName(MachineType machineType, string trayNumber, IEnumerable<FeederOption> feederOptions)
        {
            var sb = new StringBuilder();

            sb.Append(_trayNameBaseMap[trayNumber]);

            // 1段目のオブジェクト名取得
            if (trayNumber == "1")
            {
                // The default suffix applies to tray 1 on every machine type not listed below,
                // giving "tray1.normalTray".
                var postfix = ".normalTray";
                
                // Tandem-LCTの場合、用紙ライブラリのオブジェクト名が異なる
                switch (machineType)
                {
                    case MachineType.TaurusC2:
                    case MachineType.TaurusP2:
                        // For the Taurus2 models, tray 1 uses the tandem object name unless an
                        // external tray is fitted. A null option list also counts as having no
                        // external tray.
                        if (feederOptions == null || !feederOptions.Contains(FeederOption.A3TrayKit))
                        {
                            postfix = ".tandemTray";
                        }
                        break;
                    case MachineType.TaurusC3:
                    case MachineType.TaurusP3:
                        // The Taurus3 models follow the same option rule but use the separated
                        // tandem object name.
                        if (feederOptions == null || !feederOptions.Contains(FeederOption.A3TrayKit))
                        {
                            postfix = ".separatedTandemTray"; 
                        }
                        break;
                }
                sb.Append(postfix);
            }
            else if (isLongTray(trayNumber, feederOptions))
            {
                sb.Append(".longPaperFeedTray");
            }

            return sb.ToString();
        }

        private static bool isLongTray(string trayNumber, IEnumerable<FeederOption> feederOptions)
        {
            // Only trays 3, 5 and 7 have a long-tray option, so other numbers are never long
            // trays.
            if (!_longTrayMap.ContainsKey(trayNumber))
            {
                return false;
            }

            if (feederOptions == null)
            {
                return false;
            }

            // A tray counts as long only when its own option is fitted; e.g. tray "5" needs
            // LongTray5, and LongTray3 alone does not make it long.
            return feederOptions.Contains(_longTrayMap[trayNumber]);
        }

        /// <summary>
        /// 用紙ライブラリからMedia Typeを取得できるかをチェックする
        /// </summary>
        /// <param name="media">media</param>
        /// <returns>変換可能：TRUE　不可：FALSE</returns>
        public bool IsValid(Media media)
        {
            // Valid means the library can supply a media type, including the plain-weight
            // fallback; any exception inside GetMediaType also gives false.
            return GetMediaType(media) != null;
        }
    }
}
