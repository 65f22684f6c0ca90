/*
 * Maps machines to folders of media data files on disk and builds the media file objects that read
 * and write them. Each home folder (master or custom) holds a production management file mapping a
 * machine type and model to a production folder name. Each custom production folder also holds a
 * machine management file mapping a machine GUID to a machine folder. Lookups resolve through
 * these two levels and add missing entries on the way, writing a management file back only when an
 * entry was added or filled in. Both files are read in the current XML format first, with a legacy
 * parser as fallback when deserialization throws.
 */
using Com.Ralvirix.Obdavia.Model.Common;
using Com.Ralvirix.Obdavia.Model.Enums;
using Com.Ralvirix.Obdavia.Model.Media;
using Com.Ralvirix.Obdavia.Model.Media.Storage;
using Com.Ralvirix.Obdavia.Model.Setting;
using Com.Ralvirix.Obdavia.Service.Local;
using Com.Ralvirix.Obdavia.Utility.Constants;
using Com.Ralvirix.Obdavia.Utility.Helper;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using System.Xml.Serialization;

namespace Com.Ralvirix.Obdavia.Service.Repositories.PaperSettings
{
    /// <summary>
    /// Holds no instance state; every call rereads the management files from disk, so separate
    /// instances see each other's writes.
    /// </summary>
    internal class MediaFileManager
    {
        // パス定義
        // 個別用頭フォルダ
        private static readonly string CustomProductionFilePath = Path.Combine(CommonConstants.CUSTOM_FOLDER, CommonConstants.PRODUCTION_FOLDER_MNG_FILE);
        // 共通頭フォルダ
        private static readonly string MasterProductionFilePath = Path.Combine(CommonConstants.MASTER_FOLDER, CommonConstants.PRODUCTION_FOLDER_MNG_FILE);

        /// <summary>
        /// マスター用の用紙ファイルを取得する.
        /// </summary>
        /// <returns></returns>
        public IEnumerable<MasterMediaFile> GetMasterMediaFileList()
        {
            var result = new List<MasterMediaFile>();

            // Every production name under every machine type yields one master data file path,
            // MASTER_FOLDER/<name>/MEDIA_DATA_FILE; a missing management file gives an empty list.
            foreach (var path in getProductionDirs(MasterProductionFilePath))
            {
                var file = Path.Combine(CommonConstants.MASTER_FOLDER, path, CommonConstants.MEDIA_DATA_FILE);
                result.Add(new MasterMediaFile(file, LocalFileService.GetInstance(), PaperLibraryReader.GetInstance()));
            }

            return result;
        }

        /// <summary>
        /// マスター用の用紙ファイル取得（単品）
        /// </summary>
        /// <param name="machineType">プロダクション機種</param>
        /// <returns></returns>
        public IMediaFile<Media> GetMasterMediaFile(MachineType machineType, MachineModel model)
        {
            // getProductionFolder registers the type and model under a new GUID folder name if
            // they are not listed yet, so asking for a master file can write the management file;
            // if that write fails it returns an empty string and only the bare data file name
            // remains.
            var file = Path.Combine(this.getProductionFolder(machineType, model, CommonConstants.MASTER_FOLDER)
                , CommonConstants.MEDIA_DATA_FILE);
            
            return new MasterMediaFile(file, LocalFileService.GetInstance(), PaperLibraryReader.GetInstance());
        }

        /// <summary>
        /// カスタム用の用紙ファイルをを取得する.
        /// </summary>
        /// <returns></returns>
        public IEnumerable<IMediaFile<CustomMedia>> GetCustomMediaFileList()
        {
            var result = new List<IMediaFile<CustomMedia>>();

            // Custom files sit two levels down: each production folder lists its machines, and
            // every listed machine contributes one file.
            foreach (var path in getProductionDirs(CustomProductionFilePath))
            {
                result.AddRange(this.getCustomMediaFiles(path));
            }

            return result;
        }

        public void DeleteMachine(MachineSetting machine)
        {
            // Resolving the production folder registers the machine type and model if they are
            // missing, even though this method only removes data.
            var productionFolder = this.getProductionFolder(machine.Machine, machine.MachineModel, CommonConstants.CUSTOM_FOLDER);
            var machinemanagementFile = Path.Combine(productionFolder, CommonConstants.MACHINE_FOLDER_MNG_FILE);

            if (!File.Exists(machinemanagementFile))
            {
                return;
            }

            var machineManagement = XmlHelper.Deserialize<MachineManagementSerializeObj>(machinemanagementFile);

            // A management file without a Machines list, or without this GUID, leaves everything
            // on disk untouched.
            var findresult = machineManagement.Machines?.Find(x => x.MachineGuid == machine.Guid);

            if (findresult == null)
            {
                return;
            }

            var targetFolder = Path.Combine(productionFolder, findresult.FolderName);

            // The entry is removed and the management file rewritten before the folder is deleted,
            // so a failure during deletion leaves no entry pointing at a half-removed folder.
            machineManagement.Machines.Remove(findresult);

            XmlHelper.Serialize(machineManagement, machinemanagementFile);
            if (Directory.Exists(targetFolder))
            {
                // The recursive delete removes the machine's media data file together with
                // everything else in its folder.
                Directory.Delete(targetFolder, true);
            }
        }
        private IEnumerable<IMediaFile<CustomMedia>> getCustomMediaFiles(string productionDir)
        {
            CustomMediaFileFactory factory = new CustomMediaFileFactory();

            List<IMediaFile<CustomMedia>> result = new List<IMediaFile<CustomMedia>>();

            // Entries come from this production folder's machine management file; the factory
            // picks the file class from each entry's ExternalType.
            foreach(var management in getMachineManagement(Path.Combine(CommonConstants.CUSTOM_FOLDER, productionDir, CommonConstants.MACHINE_FOLDER_MNG_FILE)))
            {
                var path = Path.Combine(CommonConstants.CUSTOM_FOLDER, productionDir, management.FolderName, CommonConstants.MEDIA_DATA_FILE);
                result.Add(factory.Create(management.ExternalType, path));
            }

            return result;            
        }
        
        private IEnumerable<string> getProductionDirs(string productionFilePath)
        {
            // Flattens the name lists of all machine types, giving one folder name for each listed
            // model entry.
            return getProductionData(productionFilePath)
                .SelectMany(x => x.ProductionNameList)
                .Select(x => x.Name);
        }

        static private List<Production> getProductionData(string fileName)
        {
            // if file does not exist
            if (!File.Exists(fileName))
            {
                return new List<Production>();
            }

            // serialize
            try
            {
                // Current format first; any exception, including a malformed file, sends the file
                // to the legacy parser, which itself returns an empty list if that fails too.
                return XmlHelper.Deserialize<ProductionObjSerialize>(fileName).Productions;
            }
            catch (Exception)
            {
                // 新フォーマットでないとき
                return ProductionObjSerialize.Parse(fileName);
            }
        }

        static private List<MachineManagement> getMachineManagement(string fileName)
        {
            // if file does not exist
            if (!File.Exists(fileName))
            {
                return new List<MachineManagement>();
            }

            // serialize
            try
            {
                // Same fallback as getProductionData; a successfully deserialized file may still
                // carry a null Machines list, which getMachineFolder checks for.
                return XmlHelper.Deserialize<MachineManagementSerializeObj>(fileName).Machines;
            }
            catch (Exception)
            {
                // 新フォーマットでないとき
                return MachineManagementSerializeObj.Parse(fileName);
            }
        }

        public IMediaFile<CustomMedia> GetCustomMediaFile(MachineSetting machine)
        {
            var machineFolder = getProductionFolder(machine.Machine, machine.MachineModel, CommonConstants.CUSTOM_FOLDER);
            // getMachineFolder may add this machine to the management file, so even reading a
            // machine's media can register the machine.
            var file = Path.Combine(this.getMachineFolder(machineFolder, machine.Guid, machine.ExternalType), CommonConstants.MEDIA_DATA_FILE);

            CustomMediaFileFactory factory = new CustomMediaFileFactory();
            return factory.Create(machine.ExternalType, file);
        }

        private string getMachineFolder(string productionFolder, string machineGuid, ExternalControlType exControlType)
        {
            var machineManagementFile = Path.Combine(productionFolder, CommonConstants.MACHINE_FOLDER_MNG_FILE);

            var list = getMachineManagement(machineManagementFile);

            if (list == null)
            {
                list = new List<MachineManagement>();
            }

            bool isNeedUpdateFile = false;
            var data = list.Find(x => machineGuid == x.MachineGuid);

            string machineFolderPath;
            // Example: GUID "m1" not listed adds an entry whose folder name is "m1", rewrites the
            // management file and yields <productionFolder>/m1.
            if (data == null)
            {
                data = new MachineManagement();
                data.ExternalType = exControlType;
                data.MachineGuid = machineGuid;
                machineFolderPath = machineGuid;
                data.FolderName = machineGuid; // new
                list.Add(data);
                isNeedUpdateFile = true;
            }
            else
            {
                // An existing entry without a folder name gets the GUID as its folder name, which
                // also forces a write.
                if (string.IsNullOrEmpty(data.FolderName))
                {
                    data.FolderName = machineGuid;
                    isNeedUpdateFile = true;
                }
                machineFolderPath = data.FolderName;
            }

            if (isNeedUpdateFile)
            {
                MachineManagementSerializeObj obj = new MachineManagementSerializeObj();
                obj.Machines = list;

                // The whole list is written back, including entries that were not touched.
                XmlHelper.Serialize(obj, Path.Combine(productionFolder, CommonConstants.MACHINE_FOLDER_MNG_FILE));
            }

            return Path.Combine(productionFolder, machineFolderPath);
        }

        private string getProductionFolder(MachineType machineType, MachineModel machineModel, string homeFoler)
        {
            // Starts true; only an existing type and model pair clears it, since every other
            // branch adds an entry that must be saved.
            bool isNeedUpdateFile = true;

            // result
            var productionName = string.Empty;

            var productions = getProductionData(Path.Combine(homeFoler, CommonConstants.PRODUCTION_FOLDER_MNG_FILE));
            Production productionData = productions.Find(x => x.DefinedMachineType == machineType);

            if (null != productionData)
            {
                if (null != productionData.ProductionNameList)
                {
                    var productionName2 = productionData.ProductionNameList.Find(y => y.DefinedMachineModelType == machineModel);
                    if (null != productionName2)
                    {
                        productionName = productionName2.Name;
                        isNeedUpdateFile = false;
                    }
                    else
                    {
                        // A known type with an unknown model gets a fresh GUID as folder name;
                        // e.g. type A already mapped for model X and now asked for model Y adds Y
                        // with a new GUID beside X.
                        productionName = Guid.NewGuid().ToString();
                        productionName2 = new ProductionName { DefinedMachineModelType = machineModel, Name = productionName };
                        productionData.ProductionNameList.Add(productionName2);
                    }
                }
                else
                {
                    // error -> 機種が+固有名称が登録されていない場合
                    productionData.ProductionNameList = new List<ProductionName>();
                    // A type entry without a name list gets a new list holding only this model.
                    productionName = Guid.NewGuid().ToString();
                    productionData.ProductionNameList.Add(
                        new ProductionName { DefinedMachineModelType = machineModel, Name = productionName }
                    );
                }
            }
            else
            {
                // まだ登録されていない場合
                productionData = new Production();
                // An unregistered type is appended to the loaded list so the write below saves it
                // together with the existing entries.
                productions.Add(productionData);
                productionData.DefinedMachineType = machineType;
                productionData.ProductionNameList = new List<ProductionName>();
                productionName = Guid.NewGuid().ToString();
                productionData.ProductionNameList.Add(new ProductionName { DefinedMachineModelType = machineModel, Name = productionName });
            }

            if (isNeedUpdateFile)
            {
                var serializeObj = new ProductionObjSerialize { Productions = productions };

                // if write failed.
                if (!XmlHelper.Serialize(serializeObj, homeFoler, CommonConstants.PRODUCTION_FOLDER_MNG_FILE))
                {
                    // On a failed write the caller gets an empty string rather than a folder that
                    // is not recorded anywhere.
                    return string.Empty;
                }
            }

            // Yields <homeFolder>/<productionName>; the folder itself is not created here.
            return Path.Combine(homeFoler, productionName);
        }
    }
    /// <summary>
    /// XML shape of the production management file; Version marks the current format and defaults
    /// to 1.
    /// </summary>
    [Serializable]
    [XmlRoot("ProductionDefinition")]
    public class ProductionObjSerialize
    {
        // ※属性Versionの有無により下位互換を実現しています。
        //　互換処理が必要かどうか
        // 若いインデックスから、それぞれのパターンで解析する。
        // 成功した場合、処理を中断する。
        // 他OSSのコンテクストの関係で、有無については、下位互換による判断にする。
        [XmlElement("Version")]
        public int Version { get; set; } = 1;
        [XmlElement("Productions")]
        public List<Production> Productions { get; set; }

        // 新フォーマットでないとき
        public static List<Production> Parse(string fileName)
        {
            // バージョン1のとき
            try
            {
                // Legacy layout: each Productions element under ProductionDefinition becomes one
                // Production through its XElement constructor; a load or conversion error gives an
                // empty list.
                return XDocument
                    .Load(fileName)
                    .Descendants("ProductionDefinition")
                    .Descendants("Productions")
                    .Select(x => new Production(x))
                    .ToList();
            }
            catch (Exception)
            {
                return new List<Production>();
            }
        }
    }
}
