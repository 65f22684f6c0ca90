/*
 * Serves the application's locally stored settings, media records and embedded machine data
 * through one shared instance. The measurement, synchronization and folder-assignment settings are
 * XML files under the settings folder, and the measurement file is encrypted. When one of these
 * files is missing, the method returns a default object or an empty list. Engine structures,
 * screen settings and machine images come from XML manifest resources of the executing assembly,
 * under a root built from the assembly name, and two of them are cached in static fields after
 * they are first parsed. Each media change goes through a new MediaRepository, and adds, deletes
 * and custom-media updates share one lazily created ID generator that is seeded from the stored
 * media.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Serialization;
using log4net;
using Com.Ralvirix.Obdavia.Model.Common;
using Com.Ralvirix.Obdavia.Model.Engine;
using Com.Ralvirix.Obdavia.Model.Enums;
using Com.Ralvirix.Obdavia.Model.Machine;
using Com.Ralvirix.Obdavia.Model.Media;
using Com.Ralvirix.Obdavia.Model.Media.Kurofune;
using Com.Ralvirix.Obdavia.Model.Setting;
using Com.Ralvirix.Obdavia.Service.Engine;
using Com.Ralvirix.Obdavia.Service.Repositories.PaperSettings;
using Com.Ralvirix.Obdavia.Utility;
using Com.Ralvirix.Obdavia.Utility.Constants;
using Com.Ralvirix.Obdavia.Utility.Helper;
using Com.Ralvirix.Obdavia.Machine;
using Com.Ralvirix.Obdavia.Gw;

namespace Com.Ralvirix.Obdavia.Service.Local
{
    /// <summary>
    /// Instances come only from GetInstance, because the constructor is private. Most cached data
    /// lives in static fields, so it does not depend on which reference a caller holds.
    /// </summary>
    public class LocalFileService : IEngineConfigurationManager, IProductionManager
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(LocalFileService));

        #region ファイル名定義
        private const string MEASURE_SETTING_FILE = "Measure.dat";
        #endregion
        /// <summary>
        /// Holds the engine structures already parsed by GetEngineParamsStructure. A lookup matches
        /// any machine type in an entry's Machines list, so a structure shared by several types is
        /// read and added only once.
        /// </summary>
        private static List<EngineStructure> _obdaviaEngineStructure = new List<EngineStructure>();

        /// <summary>
        /// Stays null until the first GetMachineImageManagementInfors call, which fills it for
        /// every configured machine at once.
        /// </summary>
        private static Dictionary<MachineType, MachineImageManagement> _machineImageConfig = null;
        private static ProductionManager _productionManager = new ProductionManager();
        /// <summary>
        /// Static initializers run in textual order, so _productionManager must stay declared above
        /// this line, or the constructor would read a null field. The name map is built once,
        /// during type initialization, from a ToList copy of ProductionList, and GetProductionName
        /// reads only that snapshot.
        /// </summary>
        private static ProductionConfig _cacheProdctionConfig = new ProductionConfig(_productionManager.ProductionList.ToList());

        private static SequentialIdGenerator _idGenerator;
        /// <summary>
        /// Created on first use from the IDs of all currently stored media, each cast to int. It is
        /// then kept for the life of the process and handed to the repository on adds, deletes and
        /// custom-media updates. Master-media updates are made without it.
        /// </summary>
        private static SequentialIdGenerator IdGenerator
        {
            get
            {
                if (_idGenerator == null)
                {
                    _idGenerator = new SequentialIdGenerator(GetMedias().Select(x => (int)x.Id));
                }
                return _idGenerator;
            }
        }

        /// <summary>
        /// Initialized after the static fields declared above it, so the production map already
        /// exists when this runs.
        /// </summary>
        private static readonly LocalFileService _instance = new LocalFileService();


        private IMachineRepository _machineRepository;

        // リポジトリのデフォルトはMMT本体
        public IMachineRepository MachineRepository
        {
            get 
            {
                // On first read, falls back to the shared machine repository instance; the private
                // setter is the only other way to replace it.
                if (_machineRepository == null)
                {
                    _machineRepository = Repositories.Machines.MachineRepository.GetInstance();
                }
                return _machineRepository; 
            }
            private set { _machineRepository = value; }
        }

        private LocalFileService()
        {
        }

        public static LocalFileService GetInstance()
        {
            return _instance;
        }

        /// <summary>
        /// 計測機設定をロード
        /// </summary>
        /// <returns></returns>
        public Com.Ralvirix.Obdavia.Model.Common.MeasurePointSetting GetMeasureSetting()
        {
            try
            {
                string filename = Path.Combine(CommonConstants.SETTING_FOLDER, MEASURE_SETTING_FILE);
                if (!File.Exists(filename))
                {
                    return new Com.Ralvirix.Obdavia.Model.Common.MeasurePointSetting();
                }
                else
                {
                    // The file holds encrypted XML. It is decrypted into a string with the pass
                    // key from SecurityKeyWrapper and then deserialized. A failure while reading,
                    // decrypting or parsing lands in the catch below and returns a default
                    // setting, just as a missing file does.
                    string buf = new SecurityHelper(SecurityKeyWrapper.GetSecurityPassKey()).Decrypt(File.ReadAllBytes(filename));
                    return XmlHelper.DeserializeFromMemory<Com.Ralvirix.Obdavia.Model.Common.MeasurePointSetting>(buf);
                }
            }
            catch
            {
                return new Com.Ralvirix.Obdavia.Model.Common.MeasurePointSetting();
            }
        }

        /// <summary>
        /// 計測機設定を保存
        /// </summary>
        /// <param name="setting"></param>
        public void SaveMeasureSetting(Com.Ralvirix.Obdavia.Model.Common.MeasurePointSetting setting)
        {
            // Reverses GetMeasureSetting: serializes to XML in memory, encrypts it with the same
            // pass key, and replaces the whole file. Nothing here catches exceptions, so a write
            // or encryption error reaches the caller.
            var helper = new SecurityHelper(SecurityKeyWrapper.GetSecurityPassKey());
            File.WriteAllBytes(Path.Combine(CommonConstants.SETTING_FOLDER, MEASURE_SETTING_FILE), helper.Encrypt(XmlHelper.SerializerToMemory(setting)));
        }

        public Production GetProduction(string modelName)
        {
            return _productionManager.GetProduction(modelName);
        }

        /// <summary>
        /// Reads and parses the system2.dat resource on every call. GetEngineParamsStructure uses
        /// it only on a cache miss.
        /// </summary>
        private static List<ReferenceMng> GetEngineStructureReferences()
        {
            using (dev.LogMethod(log, "GetEngineStructureReferences"))
            {
                const string dataFilename = "system2.dat";
                using (StreamReader reader = new StreamReader(Assembly.GetExecutingAssembly().GetManifestResourceStream(string.Format("{0}.{1}", MachineDataResourceRoot, dataFilename))))
                {
                    EngineStructureMng mngInfo = XmlHelper.DeserializeFromMemory<EngineStructureMng>(reader.ReadToEnd());
                    return mngInfo.EngineStructureDataRef;
                }
            }
        }

        internal string GetPaperLibraryConfigResourceName(MachineType machineType)
        {
            using (dev.LogMethod(log, "GetPaperLibraryConfigResourceName"))
            {
                const string dataFilename = "system4.dat";
                using (StreamReader reader = new StreamReader(Assembly.GetExecutingAssembly().GetManifestResourceStream(string.Format("{0}.{1}", MachineDataResourceRoot, dataFilename))))
                {
                    PaperLibDefSerializeObject list = XmlHelper.DeserializeFromMemory<PaperLibDefSerializeObject>(reader.ReadToEnd());
                    // Takes the first definition whose MachineType equals the argument. The result
                    // is a resource path under MachineDataResourceRoot, not the file's contents.
                    string filename = list.PaperLibDefs.Find(x => x.Machine == machineType).ConfigFileName;
                    return string.Format("{0}.{1}", MachineDataResourceRoot, filename);
                }
            }
        }

        public virtual IFlexibleDefaultValueConfiguration GetFlexibleDefalutValueConfiguration(MachineType machine, MachineModel model, Destination destination)
        {
            return EgineDefaultValueConfigurationManager.GetInstance().GetFlexibleDefalutValueConfiguration(machine, model, destination);
        }

        public virtual EngineStructure GetEngineParamsStructure(MachineType machine)
        {
            // Checks the cache first; a hit skips all resource reading.
            EngineStructure structure = _obdaviaEngineStructure.Find(x => x.Machines.Contains(machine));
            if (structure == null)
            {
                // On a miss, the reference list maps machine types to definition resources. The
                // first reference that lists this machine names the file to parse, and the parsed
                // structure is cached for later calls.
                ReferenceMng refMng = GetEngineStructureReferences().Find((x) => { return x.MachineTypes.Any(y => y == machine); });
                using (StreamReader reader = new StreamReader(Assembly.GetExecutingAssembly().GetManifestResourceStream(string.Format("{0}.{1}", MachineDataResourceRoot, refMng.DefinationFilename))))
                {
                    structure = XmlHelper.DeserializeFromMemory<EngineStructureSerializeObject>(reader.ReadToEnd()).EngineStructureInfo;
                    _obdaviaEngineStructure.Add(structure);
                }
            }
            return structure;
        }

        public virtual EngineScreenSetting GetEngineScreenStructure(MachineType machine, string systemVersion)
        {
            List<string> keyList = new List<string>(Assembly.GetExecutingAssembly().GetManifestResourceNames());
            // Matches by substring, so every resource name that contains root.machine anywhere is
            // taken as a version file for this machine.
            List<string> versionStringList = keyList.FindAll(x => x.Contains(string.Format("{0}.{1}", PaperInfoDetailsResourceRoot, machine)));
            Dictionary<SystemVersion, string> versionDict = new Dictionary<SystemVersion, string>();
            foreach (string item in versionStringList)
            {
                // Turns a resource name into a version by removing the root-plus-machine text,
                // ".dat" and every underscore. For example,
                // <assembly>.Resource.MachineData.PaperInfoDetails.<machine>_2.1.dat becomes 2.1.
                // If two resources gave the same version, Dictionary.Add would throw.
                versionDict.Add(new SystemVersion(item.Replace(string.Format("{0}.{1}", PaperInfoDetailsResourceRoot, machine), "").Replace(".dat", "").Replace("_", "")), item);
            }

            // Orders versions from highest to lowest as SystemVersion compares them. First, used
            // just below as the default, needs at least one matching resource.
            var orderVersionList = versionDict.OrderByDescending((selector) => { return selector.Key; });

            // デフォルトは最新ファイル
            string exactFileName = orderVersionList.First().Value;
            // 指定の環境で探す。見つからなかった場合は最新を返す
            if (!string.IsNullOrEmpty(systemVersion))
            {
                // Takes the first version that is not above the requested one. With 3.0, 2.1 and
                // 2.0 present, a request for 2.5 picks 2.1. A request for 1.0 finds nothing and
                // keeps 3.0.
                foreach (var item in orderVersionList)
                {
                    if (item.Key.CompareTo(new SystemVersion(systemVersion)) <= 0)
                    {
                        exactFileName = item.Value;
                        break;
                    }
                }
            }

            // Both the resource stream and its reader are disposed once the XML is parsed.
            using (var stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(exactFileName))
            using (StreamReader reader = new StreamReader(stream))
            {
                return XmlHelper.DeserializeFromMemory<EngineScreenStructureDefination>(reader.ReadToEnd()).EngineScreenSettingInfo;
            }
        }

        public static string GetProductionName(MachineType machineType, MachineModel machineModelType)
        {
            // Null means the cached map has no entry for this type and model. In that case a
            // warning is logged and ProductionDefaultName supplies the name.
            string name = _cacheProdctionConfig.GetProductName(machineType, machineModelType);
            if (name != null)
            {
                return name;
            }

            log.Warn(string.Format("production not found [{0}-{1}]", machineType, machineModelType));
            return ProductionDefaultName.GetProductName(machineType, machineModelType);
        }

        public bool SaveSynchronizeSetting(SynchronizeSetting setting)
        {
            using (dev.LogMethod(log, "SaveSynchronizeSetting"))
            {
                try
                {
                    // A null setting returns false without touching the disk. The folder is
                    // created before serializing so the file has somewhere to go.
                    if (setting == null) { return false; }
                    if (!Directory.Exists(CommonConstants.SETTING_FOLDER))
                    {
                        Directory.CreateDirectory(CommonConstants.SETTING_FOLDER);
                    }
                    // Returns whatever XmlHelper.Serialize reports, while any exception is logged
                    // as an error and also turned into false.
                    return XmlHelper.Serialize(setting, CommonConstants.SETTING_FOLDER, CommonConstants.SYNCHRONIZE_SETTING_FILE);
                }
                catch (Exception e)
                {
                    log.Error(e);
                    return false;
                }
            }
        }

        public SynchronizeSetting GetSynchronizeSetting()
        {
            using (dev.LogMethod(log, "GetSynchronizeSetting"))
            {
                string filename = Path.Combine(CommonConstants.SETTING_FOLDER, CommonConstants.SYNCHRONIZE_SETTING_FILE);
                try
                {
                    // A missing file, a zero-length file and any read or parse exception all
                    // produce a new default SynchronizeSetting. Only the exception is logged, as a
                    // warning.
                    if (!File.Exists(filename))
                    {
                        return new SynchronizeSetting();
                    }
                    FileInfo fileInfo = new FileInfo(filename);
                    // An empty file counts as having no setting; it is not passed to the
                    // deserializer.
                    if (fileInfo.Length <= 0)
                    {
                        return new SynchronizeSetting();

                    }
                    else
                    {
                        return XmlHelper.Deserialize<SynchronizeSetting>(filename);
                    }
                }
                catch (Exception e)
                {
                    log.Warn(e);
                    return new SynchronizeSetting();
                }
            }
        }

        #region SystemData
        public Com.Ralvirix.Obdavia.Model.Media.SystemData GetSystemData()
        {
            using (dev.LogMethod(log, "GetSystemData"))
            {
                // Every part is read fresh on each call: media from a new repository, the folder
                // tree from its file (which can be null), and machines from MachineRepository.
                return new SystemData()
                {
                    MediaInfo = GetMedias(),
                    FolderAssingInfoInfo = GetFolderTreeNode(),
                    MachineInfo = MachineRepository.GetAll().ToList()
                };
            }
        }

        public void AddMasterMedia(IEnumerable<Com.Ralvirix.Obdavia.Model.Media.Media> mediaList)
        {
            // Each media method builds its own MediaRepository. Nothing is kept between calls
            // apart from what the repository stores and the shared IdGenerator.
            MediaRepository rep = new MediaRepository();
            rep.AddMasterMedia(mediaList, IdGenerator);
        }

        public void UpdateMasterMedia(IEnumerable<Com.Ralvirix.Obdavia.Model.Media.Media> mediaList)
        {
            MediaRepository rep = new MediaRepository();
            rep.UpdateMasterMedia(mediaList);
        }

        public void AddCustomMedia(IEnumerable<CustomMedia> mediaList, MachineSetting machine)
        {
            MediaRepository rep = new MediaRepository();
            rep.AddCustomMedia(mediaList, machine, IdGenerator);
        }

        public void UpdateCustomMedia(IEnumerable<CustomMedia> mediaList, MachineSetting machine)
        {
            MediaRepository rep = new MediaRepository();
            rep.UpdateCustomMedia(mediaList, machine, IdGenerator);
        }

        public void SaveCustomMedia(CustomMedia media, MachineSetting machine)
        {
            MediaRepository rep = new MediaRepository();
            // Updates only when the media has a Guid that already appears among this machine's
            // stored custom media. A null Guid or one not yet stored adds the media as new. Either
            // way, a single-item list is passed to the repository.
            if (media.Guid != null &&
                rep.GetCustomMedia(machine).Any(x => x.Guid == media.Guid))
            {
                log.Info(string.Format("update custom media ({0})", media.Guid));
                rep.UpdateCustomMedia(new List<CustomMedia> { media }, machine, IdGenerator);
            }
            else
            {
                log.Info("add new custom media");
                rep.AddCustomMedia(new List<CustomMedia> { media }, machine, IdGenerator);
            }
        }

        public static List<Com.Ralvirix.Obdavia.Model.Media.Media> GetMedias()
        {
            using (dev.LogMethod(log, "GetMedias"))
            {
                MediaRepository rep = new MediaRepository();
                // Static because IdGenerator seeds itself from it. ToList returns a new list, so
                // the result can be used after the call without the repository.
                return rep.GetAll().ToList();
            }
        }


        public CustomMediaCatalogs GetCustomMedias(MachineSetting machine)
        {
            using (dev.LogMethod(log, "GetCustomMedias"))
            {
                MediaRepository rep = new MediaRepository();
                // The machine must not be null. It selects which stored custom media are read, and
                // its ExternalType decides the catalog class.
                return createCustomMediaCatalogs(machine.ExternalType, rep.GetCustomMedia(machine));
            }
        }

        private CustomMediaCatalogs createCustomMediaCatalogs(ExternalControlType dfeType, IEnumerable<CustomMedia> list)
        {
            // The cast to the catalog's media type throws InvalidCastException if any stored media
            // is of another subtype; printer-direct (None) and Fiery machines share the Gw catalog.
            switch (dfeType)
            {
            case ExternalControlType.Kurofune:
                return new KurofuneMediaCatalogs(list.Select(x => (KurofuneMedia)x));

            case ExternalControlType.None:
                return new GwMediaCatalogs(list.Select(x => (GwMedia)x));

            case ExternalControlType.Fiery:
                return new GwMediaCatalogs(list.Select(x => (GwMedia)x));

            default:
                // Any other ExternalControlType is rejected with ArgumentException, which
                // GetCustomMedias passes on to its caller.
                throw new ArgumentException(string.Format("invalid dfeType [{0}]", dfeType));
            }
        }

        public void DeleteMasterMedia(IEnumerable<Com.Ralvirix.Obdavia.Model.Media.Media> mediaList)
        {
            MediaRepository rep = new MediaRepository();
            // Deletions also receive the shared IdGenerator, like adds.
            rep.DeleteMasterMedia(mediaList, IdGenerator);
        }

        public void DeleteCustomMedia(IEnumerable<CustomMedia> mediaList, MachineSetting machine)
        {
            MediaRepository rep = new MediaRepository();
            rep.DeleteCustomMedia(mediaList, machine, IdGenerator);
        }

        public void DeleteCustomMediaAll(MachineSetting machine)
        {
            MediaRepository rep = new MediaRepository();
            rep.DeleteCustomMediaAll(machine, IdGenerator);
        }
        #endregion

        #region DataBackup
        public FileServiceResult Backup(string fileName)
        {
            using (dev.LogMethod(log, "Backup"))
            {
                // Backup and restore hand the file name unchanged to a new service object and
                // return its result as is. Only Backup is wrapped in method logging.
                BackupService service = new BackupService();
                return service.Backup(fileName);
            }
        }

        public bool Restore(string fileName)
        {
            RestoreService service = new RestoreService();
            return service.Restore(fileName);
        }
        #endregion

        #region FolderAssign
        public void SaveFolderTreeNode(List<TreeNode> nodeList)
        {
            using (dev.LogMethod(log, "SaveFolderTreeNode"))
            {
                // A null list returns early, so the existing file is left untouched rather than
                // overwritten.
                if (nodeList == null) { return; }
                XmlHelper.Serialize(new TreeNodeAssignSerializeObject() { NodeList = nodeList }, CommonConstants.SETTING_FOLDER, CommonConstants.FOLDER_ASSIGN_FILE);

            }
        }

        public List<TreeNode> GetFolderTreeNode()
        {
            using (dev.LogMethod(log, "GetFolderTreeNode"))
            {
                string filepath = Path.Combine(CommonConstants.SETTING_FOLDER, CommonConstants.FOLDER_ASSIGN_FILE);
                // No file yet means no assignments, so an empty list is returned. A file that
                // deserializes to null returns null instead, so callers must handle both cases.
                if (!File.Exists(filepath))
                {
                    return new List<TreeNode>();
                }
                var serializeObj = (XmlHelper.Deserialize<TreeNodeAssignSerializeObject>(Path.Combine(CommonConstants.SETTING_FOLDER, CommonConstants.FOLDER_ASSIGN_FILE)));
                if (serializeObj == null) { return null; }
                return serializeObj.NodeList;
            }
        }
        #endregion

        #region Machine Image
        private static Dictionary<MachineType, MachineImageManagement> ReadMachineImagesData()
        {
            Dictionary<MachineType, MachineImageManagement> _dict = new Dictionary<MachineType, MachineImageManagement>();
            const string dataFilename = "system7.dat";
            using (StreamReader reader = new StreamReader(Assembly.GetExecutingAssembly().GetManifestResourceStream(string.Format("{0}.{1}", MachineDataResourceRoot, dataFilename))))
            {
                MachineImageConfigSerializeObject cfgObj = XmlHelper.DeserializeFromMemory<MachineImageConfigSerializeObject>(reader.ReadToEnd());
                // system7.dat lists one settings resource per machine, and each listed resource is
                // parsed in turn. A machine listed twice would make Dictionary.Add throw.
                foreach (var item in cfgObj.Settings)
                {
                    using (StreamReader imageReader = new StreamReader(Assembly.GetExecutingAssembly().GetManifestResourceStream(string.Format("{0}.{1}", MachineDataResourceRoot, item.SettingFile))))
                    {
                        MachineImageManagement machineMng = XmlHelper.DeserializeFromMemory<MachineImageManagement>(imageReader.ReadToEnd());
                        _dict.Add(item.Machine, machineMng);
                    }
                }
                return _dict;
            }
        }

        public MachineImageManagement GetMachineImageManagementInfors(MachineType machine)
        {
            using (dev.LogMethod(log, "GetMachineImageManagementInfors"))
            {
                // cache
                if (_machineImageConfig == null)
                {
                    // Filled once and never refreshed. The indexer below throws
                    // KeyNotFoundException for any machine that system7.dat does not list.
                    _machineImageConfig = ReadMachineImagesData();
                }
                return _machineImageConfig[machine];
            }
        }

        private static string MachineDataResourceRoot
        {
            // Every embedded data lookup prefixes its file name with this root, for example
            // <assembly>.Resource.MachineData.system2.dat.
            get { return string.Format("{0}.Resource.MachineData", Assembly.GetExecutingAssembly().GetName().Name); }
        }

        private static string PaperInfoDetailsResourceRoot
        {
            // Screen-setting resources sit one level lower, named
            // <assembly>.Resource.MachineData.PaperInfoDetails followed by the machine and a
            // version.
            get { return string.Format("{0}.PaperInfoDetails", MachineDataResourceRoot); }
        }
        #endregion

        public bool CanUpdateMedia(CustomMedia media, MachineSetting machine)
        {
            // Only Kurofune machines are checked for a duplicate media; every other control type
            // always allows the update.
            if (machine.ExternalType == ExternalControlType.Kurofune)
            {
                // Reads the machine's stored catalog on every check. When HasSameMedia reports a
                // match, the update is refused.
                CustomMediaCatalogs medias = GetCustomMedias(machine);
                if (medias.HasSameMedia(media, true))
                {
                    return false;
                }
            }
            return true;
        }
    }

    /// <summary>
    /// Deserialized from system4.dat. Because XmlElement is on the list, each PaperLibDef element
    /// sits directly under the PaperLibDefination root with no wrapping list element.
    /// </summary>
    [Serializable]
    [XmlRoot("PaperLibDefination")]
    public class PaperLibDefSerializeObject
    {
        [XmlElement("PaperLibDef")]
        public List<PaperLibDef> PaperLibDefs
        {
            get;
            set;
        }
    }

    [Serializable]
    public class PaperLibDef
    {
        /// <summary>
        /// The element text must be a value that XmlSerializer can map to MachineType, or the whole
        /// system4.dat parse fails.
        /// </summary>
        [XmlElement("MachineType")]
        public MachineType Machine
        {
            get;
            set;
        }

        [XmlElement("ConfigFileName")]
        public string ConfigFileName
        {
            get;
            set;
        }
    }

    /// <summary>
    /// A two-level lookup from machine type, then model, to a production name. It is built once
    /// from the production list.
    /// </summary>
    class ProductionConfig
    {
        private Dictionary<MachineType, Dictionary<MachineModel, string>> _machineMap = new Dictionary<MachineType, Dictionary<MachineModel, string>>();

        public ProductionConfig(List<Production> prodcutionList)
        {
            foreach (var prod in prodcutionList)
            {
                MachineType machineType = prod.DefinedMachineType;
                if (!_machineMap.ContainsKey(machineType))
                {
                    _machineMap[machineType] = new Dictionary<MachineModel, string>();
                }
                foreach (var productionName in prod.ProductionNameList)
                {
                    MachineModel modelType = productionName.DefinedMachineModelType;
                    // When several productions define the same type and model, the name first in
                    // list order wins and later ones are ignored.
                    if (!_machineMap[machineType].ContainsKey(modelType))
                    {
                        _machineMap[machineType][modelType] = productionName.Name;
                    }
                }
            }
        }

        /// <summary>
        /// Returns null rather than throwing when the type or the model is unknown, which leaves
        /// the fallback to GetProductionName.
        /// </summary>
        public string GetProductName(MachineType type, MachineModel model)
        {
            if (!_machineMap.ContainsKey(type))
            {
                return null;
            }

            if (!_machineMap[type].ContainsKey(model))
            {
                return null;
            }

            return _machineMap[type][model];
        }
    }

    /// <summary>
    /// One Setting entry in system7.dat: a machine and the resource file name of its image
    /// settings, relative to MachineDataResourceRoot.
    /// </summary>
    [Serializable]
    public class MachineImageConfig
    {
        [XmlElement("Machine")]
        public MachineType Machine
        {
            get;
            set;
        }
        [XmlElement("SettingFile")]
        public string SettingFile
        {
            get;
            set;
        }
    }

    [Serializable]
    [XmlRoot("MachineImageConfig")]
    public class MachineImageConfigSerializeObject
    {
        /// <summary>
        /// The Setting elements repeat directly under the MachineImageConfig root, and
        /// ReadMachineImagesData visits them in document order.
        /// </summary>
        [XmlElement("Setting")]
        public List<MachineImageConfig> Settings
        {
            get;
            set;
        }
    }

    /// <summary>
    /// The root element of the folder-assignment file. NodeList elements repeat directly under
    /// Root, and Version is written alongside them.
    /// </summary>
    [Serializable]
    [XmlRoot("Root")]
    public class TreeNodeAssignSerializeObject
    {
        [XmlElement("NodeList")]
        public List<TreeNode> NodeList { get; set; }

        [XmlElement("Version")]
        public int Version { get; set; }  = 1; // メモリ上もバージョン管理はしていないので、かならず 1 で保存する
    }
}
