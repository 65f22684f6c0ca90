namespace Com.Ralvirix.Obdavia.Service.Repositories.Machines {
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.IO;
    using System.Reflection;
    using log4net;

    using Com.Ralvirix.Obdavia.Utility.Helper;
    using Com.Ralvirix.Obdavia.Utility.Constants;
    using Com.Ralvirix.Obdavia.Model.Machine;
    using System.Xml.Serialization;
    using System.Xml.Linq;
    using Com.Ralvirix.Obdavia.Model.Setting;
    using Com.Ralvirix.Obdavia.Utility;

    /// <summary>
    /// Machine Setting Repository
    /// </summary>
    /// <remarks>
    /// The name "Repository" may be better to change, but I didn't think the better name...
    /// I choose "Repository" because the class abstracting machine setting access.
    /// </remarks>
    public class MachineRepository : IMachineRepository {
        private static ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Holds the list loaded from the settings file; null means the file has to be read again
        /// on the next access.
        /// </summary>
        private static List<MachineSetting> _cacheSettings;
        private static readonly object _cacheExclusiveObj = new object();
        private static MachineRepository _instance;

        public event UpdateMachineEvent OnUpdateMachineSettings;

        /// <summary>
        /// protected constructor. 
        /// this class is singleton class
        /// </summary>
        protected MachineRepository() { }

        /// <summary>
        /// get instance of this objecty
        /// </summary>
        /// <returns></returns>
        public static MachineRepository GetInstance() {
            // This check and the assignment are not under a lock, so two threads calling here at
            // the same time could each create an instance.
            if (_instance == null) {
                _instance = new MachineRepository();
            }
            return _instance;
        }

        /// <summary>
        /// clear settings cache and notify OnUpdateMachineSettings event
        /// </summary>
        public void ClearCache() {
            lock (_cacheExclusiveObj) {
                _cacheSettings = null;
            }

            // Listeners get a fresh copy read back from the file. That copy is an empty list if
            // the file is missing.
            OnUpdateMachineSettings?.Invoke(GetAll());
        }

        /// <summary>
        /// create new machine setting
        /// </summary>
        /// <param name="setting">new machine setting</param>
        public void Create(MachineSetting setting) {
            lock (_cacheExclusiveObj) {
                List<MachineSetting> list = GetSettingList();

                // A null Guid would collide with any other null Guid in the lookups below. Create is
                // the only method here that rejects it.
                if (setting.Guid == null) {
                    throw new ArgumentException("guid is null");
                }
                if (list.Find(x => x.Guid == setting.Guid) != null) {
                    throw new ArgumentException("guid is duplicated");
                }

                list.Add(setting);

                SaveMachineSettingList(list);
            }
        }

        /// <summary>
        /// delete corresponded setting
        /// </summary>
        /// <param name="setting">setting object for corresponding to origin</param>
        public void Delete(MachineSetting setting) {
            lock (_cacheExclusiveObj) {
                List<MachineSetting> list = GetSettingList();

                // find corresponded setting object
                MachineSetting corresponde = list.Find(x => x.Guid == setting.Guid);
                if (corresponde == null) {
                    // corresponded setting object not found
                    return;
                }

                list.Remove(corresponde);
                SaveMachineSettingList(list);
            }
        }

        /// <summary>
        /// get machine setting list applying match
        /// </summary>
        /// <returns></returns>
        public IList<MachineSetting> Get(Predicate<MachineSetting> match) {
            if (match == null) {
                throw new ArgumentNullException("match");
            }

            // The matching entries are cloned, so changing the returned items never touches the
            // cached list.
            lock (_cacheExclusiveObj) {
                List<MachineSetting> newList = GetSettingList().Where(x => { return match(x); }).ToList();

                return deepCopySettingList(newList);
            }
        }

        /// <summary>
        /// get all machine setting
        /// </summary>
        /// <returns>machine setting list</returns>
        public IList<MachineSetting> GetAll() {
            lock (_cacheExclusiveObj) {
                List<MachineSetting> list = this.GetSettingList();
                return deepCopySettingList(list);
            }
        }

        /// <summary>
        /// get corresponding object by the guid
        /// </summary>
        /// <param name="guid">corresponding guid</param>
        /// <returns>corresponding object</returns>
        public MachineSetting GetById(string guid) {
            // Returns null when nothing matches. The clone keeps callers from editing the cached
            // entry in place.
            lock (_cacheExclusiveObj) {
                return GetSettingList().Find(x => x.Guid == guid)?.Clone();
            }
        }

        /// <summary>
        /// update the machine setting
        /// </summary>
        /// <param name="setting">machine setting</param>
        /// <remarks>
        /// corresponding objec is found in guid of supplied object
        /// </remarks>
        public void Update(MachineSetting setting) {
            lock (_cacheExclusiveObj) {
                List<MachineSetting> settingList = GetSettingList();

                // get corresponding object
                MachineSetting current = settingList.Find(x => x.Guid == setting.Guid);
                if (current == null) {
                    // corresponding object is not exist
                    return;
                }

                // The replacement goes back at the same index, so the stored order stays stable across
                // updates.
                int idx = settingList.IndexOf(current);

                settingList.RemoveAt(idx);
                settingList.Insert(idx, setting);

                SaveMachineSettingList(settingList);
            }
        }

        private List<MachineSetting> deepCopySettingList(List<MachineSetting> src) {
            return src.Select(x => x.Clone()).ToList();
        }
        
        /// <summary>
        /// get setting list from xml file
        /// </summary>
        /// <returns>setting list</returns>
        private List<MachineSetting> GetSettingList() {
            lock(_cacheExclusiveObj) {
                if (_cacheSettings != null) {
                    // Returns the cached list itself, not a copy. Create, Delete and Update change
                    // this list directly before saving, so public methods clone before handing it
                    // out.
                    return _cacheSettings;
                }
            }

            // A missing file yields a new empty list that is not cached. The next call checks the
            // file again.
            if (!File.Exists(GetSettingFilePath())) {
                return new List<MachineSetting>();
            }

            // The file is read outside the lock, so two callers can both load it. The last one to
            // finish sets the cache.
            MachineSettingSerializeObject obj = DeserializeSettingFile(GetSettingFilePath());

            lock (_cacheExclusiveObj) {
                _cacheSettings = obj.MachineSettings;
            }

            return obj.MachineSettings;
        }

        /// <summary>
        /// save the setting list to xml file
        /// </summary>
        /// <param name="list"></param>
        private void SaveMachineSettingList(List<MachineSetting> list) {
            // create folder if not exist
            if (!Directory.Exists(GetSettingFolderPath())) {
                // The folder must exist before WriteAllBytes, or the write throws.
                Directory.CreateDirectory(GetSettingFolderPath());
            }

            // replace machine setting list
            var obj = new MachineSettingSerializeObject {
                MachineSettings = list,
            };

            // serialize to string xml
            var xmlString = XmlHelper.SerializerToMemory(obj);

            // encrypt xml string
            var encryptBin = new SecurityHelper(SecurityKeyWrapper.GetSecurityPassKey()).Encrypt(xmlString);

            // write to machine setting file
            File.WriteAllBytes(GetSettingFilePath(), encryptBin);

            // Clearing the cache after the write makes the next read come from the file that was
            // just written. If encryption or the write throws, the cache is left as it was, even
            // though the list may already hold the change.
            lock (_cacheExclusiveObj) {
                _cacheSettings = null;
            }
            
            // Listeners get a copy taken after the write, so they cannot change the list that was
            // saved.
            this.OnUpdateMachineSettings?.Invoke(deepCopySettingList(list));
        }

        /// <summary>
        /// deserialize machine setting file
        /// </summary>
        /// <param name="path">file path of machine setting</param>
        /// <returns>machine setting object</returns>
        private MachineSettingSerializeObject DeserializeSettingFile(string path) {
            var cryptBin = File.ReadAllBytes(path);

            // The same pass key is used to encrypt and decrypt. A file written with another key
            // does not decrypt here.
            var xmlString = new SecurityHelper(SecurityKeyWrapper.GetSecurityPassKey()).Decrypt(cryptBin);

            return XmlHelper.DeserializeFromMemory<MachineSettingSerializeObject>(xmlString);
        }

        /// <summary>
        /// return machine setting file path
        /// </summary>
        /// <returns></returns>
        protected virtual string GetSettingFilePath() {
            return Path.Combine(CommonConstants.SETTING_FOLDER, CommonConstants.MACHINE_SETTING_FILE);
        }

        protected virtual string GetSettingFolderPath() {
            return CommonConstants.SETTING_FOLDER;
        }
    }

    /// <summary>
    /// MachineSetting serializable object
    /// </summary>
    [Serializable]
    [XmlRoot("MachineSetting")]
    public class MachineSettingSerializeObject {
        /// <summary>
        /// Written with every save; the shown code never reads it back.
        /// </summary>
        [XmlElement("Version")]
        public int Version { set; get; } = 1;

        [XmlElement("Machines")]
        public List<MachineSetting> MachineSettings { set; get; }

        public void Parse(string data) {
            try {
                using (TextReader reader = new StringReader(data)) {
                    var doc = System.Xml.Linq.XDocument.Load(reader);

                    // Builds MachineSetting objects straight from the XML elements. It does not
                    // decrypt and is not called by the repository.
                    this.MachineSettings =
                        doc.Descendants("MachineSetting").Descendants("Machines")
                            .Select(x => new MachineSetting(x)).ToList();
                }
            }
            catch (Exception) {
                // Any parse failure, such as malformed XML, leaves an empty list instead of
                // throwing.
                this.MachineSettings = new List<MachineSetting>();
            }
        }
    }
}
