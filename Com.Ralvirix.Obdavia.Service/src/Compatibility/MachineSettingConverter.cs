/*
 * Rewrites the machine-setting file into the current format. When the encrypted file exists, it is
 * decrypted to XML, parsed, upgraded in memory, validated and written back encrypted with the same
 * pass key. Two static helpers move legacy fields into their newer counterparts before validation.
 * The save step recreates the setting folder when it is absent. Any failure along the way is
 * wrapped in a RepositoriesConverterException tagged as a machine-setting error.
 */
using Com.Ralvirix.Obdavia.Model.Setting;
using Com.Ralvirix.Obdavia.Service.Repositories.Machines;
using Com.Ralvirix.Obdavia.Service.Repositories.VersionInfo;
using Com.Ralvirix.Obdavia.Utility;
using Com.Ralvirix.Obdavia.Utility.Helper;
using log4net;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using static Com.Ralvirix.Obdavia.Utility.Constants.CommonConstants;

namespace Com.Ralvirix.Obdavia.Service.Compatibility
{
    internal class MachineSettingConverter : IRepositoriesConverter
    {
        static ILog log = LogManager.GetLogger(typeof(MachineSettingConverter));
        /// <summary>
        /// The dataVersion argument is not read here, so the rewrite runs for every version
        /// whenever the file exists.
        /// </summary>
        public void Convert(VersionType dataVersion)
        {
            try
            {
                if (File.Exists(GetSettingFilePath()))
                {
                    //load old setting from memory and save use new format.
                    byte[] bytes = File.ReadAllBytes(GetSettingFilePath());
                    string xml = new SecurityHelper(SecurityKeyWrapper.GetSecurityPassKey()).Decrypt(bytes);

                    //To get setting from xml string.
                    MachineSettingSerializeObject setting = new MachineSettingSerializeObject();
                    setting.Parse(xml);
                    // A missing or empty list leaves the file untouched, because nothing is
                    // written back.
                    if (setting.MachineSettings != null && setting.MachineSettings.Count > 0)
                    {
                        // Both legacy conversions run before Validate, so validation sees the
                        // migrated fields rather than the old ones.
                        convertExIpAddressToConnectionSettings(setting.MachineSettings);
                        convertTrayAssignToInputTrays(setting.MachineSettings);

                        foreach (MachineSetting machineSetting in setting.MachineSettings)
                        {
                            machineSetting.Validate();
                        }
                        SaveMachineSettingList(setting.MachineSettings);
                    }
                }
            }
            catch (Exception ex)
            {
                // All exceptions, including file and decryption failures, end up here, so callers
                // can tell from the Error property which converter failed.
                throw new RepositoriesConverterException(RepositoriesConverterError.MachineSettingError, "Convert machine setting information failed", ex);
            }
        }

        private string GetSettingFolderPath()
        {
            return SETTING_FOLDER;
        }

        private string GetSettingFilePath()
        {
            return Path.Combine(SETTING_FOLDER, MACHINE_SETTING_FILE);
        }

        /// <summary>
        /// Wraps the list in a fresh MachineSettingSerializeObject, serialises it to XML, encrypts
        /// it with the same pass key used for reading, and overwrites the file.
        /// </summary>
        private void SaveMachineSettingList(List<MachineSetting> list)
        {
            if (!Directory.Exists(GetSettingFolderPath()))
            {
                Directory.CreateDirectory(GetSettingFolderPath());
            }
            MachineSettingSerializeObject obj = new MachineSettingSerializeObject() { MachineSettings = list };
            string xml = XmlHelper.SerializerToMemory(obj);
            byte[] bytes = new SecurityHelper(SecurityKeyWrapper.GetSecurityPassKey()).Encrypt(xml);
            File.WriteAllBytes(GetSettingFilePath(), bytes);
        }

        private static void convertExIpAddressToConnectionSettings(IEnumerable<MachineSetting> list)
        {
            if (list == null) return;
            // Only machines with a legacy address and no connection settings yet are selected.
            IEnumerable<MachineSetting> targets = list.Where(x => x.ExIpAddress != null && x.DfeConnectionSettings == null);
            foreach (MachineSetting machine in targets)
            {
                log.Info($"convert old data [{machine.MachineName} ({machine.ExIpAddress})]");
                machine.DfeConnectionSettings = new ConnectionSettings(machine.ExIpAddress);
                // Clearing the old address means this entry no longer matches the filter, so a
                // second run leaves it alone.
                machine.ExIpAddress = null;
            }
        }

        private static void convertTrayAssignToInputTrays(IEnumerable<MachineSetting> list)
        {
            if (list == null) return;
            // An entry is converted only when InputTrays exists but is empty and TrayAssigns has
            // at least one item; a null InputTrays is skipped. For example, assigns with tray
            // numbers 1 and 3 give InputTrays [1, 3].
            IEnumerable<MachineSetting> targets = list.Where(x => x.InputTrays != null && x.InputTrays?.Count == 0 && x.TrayAssigns?.Count > 0);
            foreach (MachineSetting machine in targets)
            {
                // TrayAssigns itself is left as it was; only InputTrays is filled.
                machine.InputTrays = machine.TrayAssigns.Select(y => y.TrayNumber).ToList();
                log.Info($"convert old data [{machine.MachineName} ({String.Join(",", machine.InputTrays.ToArray())})]");
            }
        }

    }
}
