using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using Com.Ralvirix.Obdavia;
using Com.Ralvirix.Obdavia.Gw;
using Com.Ralvirix.Obdavia.Model.Enums;
using Com.Ralvirix.Obdavia.Model.Media;
using Com.Ralvirix.Obdavia.Model.ModelInfo;
using Com.Ralvirix.Obdavia.Model.Setting;
using Com.Ralvirix.Obdavia.Service;
using Com.Ralvirix.Obdavia.Service.Compatibility;
using Com.Ralvirix.Obdavia.Service.Import;
using Com.Ralvirix.Obdavia.Service.Local;
using Com.Ralvirix.Obdavia.Service.Repositories.Machines;
using Com.Ralvirix.Obdavia.Service.Repositories.VersionInfo;
using Com.Ralvirix.Obdavia.Utility.Constants;
using Com.Ralvirix.Obdavia.Utility.Helper;
using Xunit;

namespace MediaManagementTool.Tests.Jobs
{
    /// <summary>
    /// Jobs 9, 10, 24 and 25 below their WPF handlers (LocalMediaMainViewModel.ExportMedias and
    /// ImportMedias, MainMediaViewModel.ToolDataBackup and ToolDataRestore): export of selected
    /// media to a zip and its import with the machine-type check of the import screen, import of
    /// MQP and FWU files, backup of the data folders and their restore with the rollback.
    /// Backup and restore touch every data folder: they run in the DataFolder collection and leave
    /// the data as they found it.
    /// </summary>
    [Collection("DataFolder")]
    public class ImportExportBackupJobTests : IDisposable
    {
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "hj18-" + Guid.NewGuid().ToString("N"));
        private readonly List<MachineSetting> _machines = new List<MachineSetting>();

        public ImportExportBackupJobTests()
        {
            Directory.CreateDirectory(_dir);
        }

        public void Dispose()
        {
            // As the machine connection screen deletes a machine: its local media, then the setting.
            foreach (var machine in _machines.Where(x => MachineRepository.GetInstance().GetById(x.Guid) != null))
            {
                LocalFileService.GetInstance().DeleteCustomMediaAll(machine);
                MachineRepository.GetInstance().Delete(machine);
            }
            Directory.Delete(_dir, true);
        }

        /// <summary>The lines of the encrypted header of an export or backup zip.</summary>
        private static string[] Header(string zipFile)
        {
            using (var zip = ZipFile.OpenRead(zipFile))
            using (var stream = zip.GetEntry(CommonConstants.HEADER_FILE).Open())
            using (var memory = new MemoryStream())
            {
                stream.CopyTo(memory);
                return new SecurityHelper(SecurityKeyWrapper.GetSecurityPassKey()).Decrypt(memory.ToArray())
                    .Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
            }
        }

        #region Export and import (jobs 9 and 10)

        /// <summary>A GW printer registered as the connection screen does, and a new media made for it as the wizard does.</summary>
        private CustomMedia NewMachineWithMedia(MachineType type, MachineModel model, string modelName, string name)
        {
            var machine = new MachineSetting
            {
                Guid = Guid.NewGuid().ToString(), MachineName = "hj18-" + Guid.NewGuid().ToString("N"), ModelName = modelName,
                Machine = type, MachineModel = model, ExternalType = ExternalControlType.None, Destination = Destination.Japan,
            };
            MachineRepository.GetInstance().Create(machine);
            _machines.Add(machine);
            var media = MediaFactory.CreateNew(machine, PaperLibraryReader.GetInstance(), LocalFileService.GetInstance());
            media.PrintControl.UserRegisName = name;
            media.TrayList = "1";
            media.InitializeEngineParam();
            return media;
        }

        private static string Export(CustomMedia media, string file)
        {
            // The handler exports clones of the selected grid rows to the file the dialog names.
            Assert.Equal(ExportResult.Success, new MediaExportService().ExportMediaToFile(new List<Media> { (Media)media.Clone() }, file));
            return file + ".zip";
        }

        private static List<Media> Import(string file)
        {
            return MediaImportServiceFactory.Create(file).Import(file);
        }

        /// <summary>The machines the import screen offers for imported custom media; none means the import is refused (MSG_0090).</summary>
        private static List<MachineSetting> TargetMachines(List<Media> imported)
        {
            return new ModelInfoFactory().Create(imported[0].Machine, imported[0].MachineModel, "")
                .GetSupportedMachines(MachineRepository.GetInstance()).ToList();
        }

        [Fact]
        public void Exported_media_are_imported_onto_a_machine_of_their_type_and_refused_for_another_type()
        {
            string name = "hj18 " + Guid.NewGuid().ToString("N").Substring(0, 8);
            CustomMedia media = NewMachineWithMedia(MachineType.TaurusC3, MachineModel.TAURUS3_A, "IM C8000", name);
            MachineSetting machine = _machines[0];
            CustomMedia otherMedia = NewMachineWithMedia(MachineType.TaurusC2, MachineModel.All, "Pro C5300S", name);
            // The ".zip" extension is added to a name without it.
            string file = Export(media, Path.Combine(_dir, "media"));
            string otherFile = Export(otherMedia, Path.Combine(_dir, "other"));
            // The TaurusC2 printer the other file came from is gone.
            MachineRepository.GetInstance().Delete(_machines[1]);

            using (var zip = ZipFile.OpenRead(file))
            {
                // The header and one catalog for the media of GW (None) machines.
                Assert.Equal(2, zip.Entries.Count);
                Assert.Equal(new[] { "Export|0.9.0.0", "None:" + zip.Entries.Single(x => x.Name != CommonConstants.HEADER_FILE).Name }, Header(file));
            }

            List<Media> imported = Import(file);

            var read = Assert.IsType<GwMedia>(Assert.Single(imported));
            Assert.True(media.PrintControl.Equals(read.PrintControl));
            Assert.NotEmpty(read.EngineParam);
            Assert.Equal(media.EngineParam, read.EngineParam);
            Assert.Equal(MachineType.TaurusC3, read.Machine);
            // The export leaves the media tied to no printer and no tray.
            Assert.True(string.IsNullOrEmpty(read.MachineGuid));
            Assert.True(string.IsNullOrEmpty(read.TrayList));
            // The import screen offers the printers of the media's family, ours among them.
            List<MachineSetting> targets = TargetMachines(imported);
            Assert.Contains(targets, x => x.Guid == machine.Guid);
            Assert.All(targets, x => Assert.Contains(x.Machine, new[] { MachineType.TaurusC3, MachineType.TaurusP3 }));
            // The chosen machine takes the media (not synchronised: no printer call) into its library.
            LocalFileService.GetInstance().AddCustomMedia(new[] { MediaFactory.Create(machine, read) }, machine);
            var stored = Assert.Single(LocalFileService.GetInstance().GetCustomMedias(machine).ToList());
            Assert.Equal(name, stored.PrintControl.UserRegisName);
            Assert.Equal(machine.Guid, stored.MachineGuid);

            List<Media> importedOther = Import(otherFile);

            // A file for another type is not offered to our printer: only TaurusC2/P2 printers
            // (other tests may have left some) could take it, and with none the import is refused.
            Assert.Equal(MachineType.TaurusC2, Assert.Single(importedOther).Machine);
            List<MachineSetting> otherTargets = TargetMachines(importedOther);
            Assert.DoesNotContain(otherTargets, x => x.Guid == machine.Guid || x.Guid == _machines[1].Guid);
            Assert.All(otherTargets, x => Assert.Contains(x.Machine, new[] { MachineType.TaurusC2, MachineType.TaurusP2 }));
        }

        #endregion

        #region MQP and FWU import (job 9)

        private static void WriteUInt32(byte[] buffer, int offset, uint value)
        {
            buffer[offset] = (byte)(value >> 24);
            buffer[offset + 1] = (byte)(value >> 16);
            buffer[offset + 2] = (byte)(value >> 8);
            buffer[offset + 3] = (byte)value;
        }

        /// <summary>The 32-byte MQP header: machine code (type in the high, model in the low 16 bits) and structure version, big-endian, then the file version and a comment.</summary>
        private static byte[] MqpHeader(uint modelName)
        {
            var header = new byte[32];
            WriteUInt32(header, 0, modelName);
            WriteUInt32(header, 4, 1);
            Encoding.ASCII.GetBytes("1.00").CopyTo(header, 8);
            Encoding.ASCII.GetBytes("hj18").CopyTo(header, 16);
            return header;
        }

        /// <summary>
        /// One Taurus2 record: a 221-byte control block and a 200-byte engine block. The name
        /// fields (media name at 1, register name at 73, character code 0 before each) are
        /// blank-filled (20h) as MQP text is.
        /// </summary>
        private static byte[] Taurus2Record(string name, uint weight)
        {
            var record = new byte[221 + 200];
            for (int i = 1; i < 112; i++) record[i] = 0x20;
            record[72] = 0;
            Encoding.UTF8.GetBytes(name).CopyTo(record, 73);
            WriteUInt32(record, 112, weight);
            WriteUInt32(record, 136, (uint)PaperSize.A4_SEF);
            return record;
        }

        /// <summary>
        /// One AndromedaP2 record (the Taurus3/Andromeda2 layout): a 337-byte control block and a
        /// 721-byte engine block; the name fields (register name at 177, code byte 0 at 176) are
        /// blank-filled as in Taurus2Record.
        /// </summary>
        private static byte[] AndromedaP2Record(string name)
        {
            var record = new byte[337 + 721];
            for (int i = 1; i < 216; i++) record[i] = 0x20;
            record[124] = record[176] = 0;
            Encoding.UTF8.GetBytes(name).CopyTo(record, 177);
            WriteUInt32(record, 244, (uint)PaperSize.A4_SEF);
            return record;
        }

        /// <summary>An FWU entry as FwuParser reads it: a 32-byte name, a big-endian length and the data.</summary>
        private static byte[] FwuEntry(string name, byte[] data)
        {
            var entry = new byte[36 + data.Length];
            Encoding.ASCII.GetBytes(name).CopyTo(entry, 0);
            WriteUInt32(entry, 32, (uint)data.Length);
            data.CopyTo(entry, 36);
            return entry;
        }

        [Fact]
        public void Mqp_and_fwu_files_are_imported_as_master_media_into_the_library()
        {
            string id = Guid.NewGuid().ToString("N").Substring(0, 8);
            string mqpFile = Path.Combine(_dir, "product.mqp"), fwuFile = Path.Combine(_dir, "update.fwu");
            File.WriteAllBytes(mqpFile, MqpHeader((uint)MachineType.TaurusC2).Concat(Taurus2Record("mqp " + id, 80)).ToArray());
            byte[] mqpInFwu = MqpHeader((uint)MachineType.TaurusC2).Concat(Taurus2Record("fwu " + id, 157)).ToArray();
            File.WriteAllBytes(fwuFile, FwuEntry("firmware.bin", new byte[] { 1, 2, 3 }).Concat(FwuEntry("paper.mqp", mqpInFwu)).ToArray());

            Media fromMqp = Assert.Single(Import(mqpFile));
            Media fromFwu = Assert.Single(Import(fwuFile));

            Assert.All(new[] { fromMqp, fromFwu }, x => Assert.Equal(MachineType.TaurusC2, x.Machine));
            Assert.Equal("mqp " + id, fromMqp.PrintControl.UserRegisName.TrimEnd());
            Assert.Equal("fwu " + id, fromFwu.PrintControl.UserRegisName.TrimEnd());
            Assert.Equal(new[] { 80u, 157u }, new[] { fromMqp.PrintControl.PaperWeight, fromFwu.PrintControl.PaperWeight });
            Assert.All(new[] { fromMqp, fromFwu }, x => Assert.False(x is CustomMedia));
            Assert.All(new[] { fromMqp, fromFwu }, x => Assert.True(x.IsMaster));

            // No custom media among them: the import screen adds them to the master library
            // (AddMasterMediasToLocal) with their Guid cleared.
            var masters = new List<Media> { fromMqp, fromFwu };
            masters.ForEach(x => x.Guid = null);
            LocalFileService.GetInstance().AddMasterMedia(masters);
            try
            {
                var stored = LocalFileService.GetMedias().Where(x => x.PrintControl.UserRegisName.TrimEnd().EndsWith(" " + id)).ToList();
                Assert.Equal(2, stored.Count);
                Assert.All(stored, x => Assert.True(x.IsMaster));
                Assert.All(stored, x => Assert.False(string.IsNullOrEmpty(x.Guid)));
            }
            finally
            {
                LocalFileService.GetInstance().DeleteMasterMedia(masters);
            }
            Assert.DoesNotContain(LocalFileService.GetMedias(), x => x.PrintControl.UserRegisName.TrimEnd().EndsWith(" " + id));
        }

        /// <summary>
        /// A K5 machine's files: its MQP file holds custom media, its FWU file master media; both
        /// come with no destination (no machine is chosen before the import screen lists them).
        /// </summary>
        [Fact]
        public void Mqp_and_fwu_files_of_an_AndromedaP2_are_imported_and_list_their_media()
        {
            string id = Guid.NewGuid().ToString("N").Substring(0, 8);
            string mqpFile = Path.Combine(_dir, "k5.mqp"), fwuFile = Path.Combine(_dir, "k5.fwu");
            uint code = (uint)MachineType.AndromedaP2 | (uint)MachineModel.ANDROMEDAP2_A;
            File.WriteAllBytes(mqpFile, MqpHeader(code).Concat(AndromedaP2Record("mqp " + id)).ToArray());
            File.WriteAllBytes(fwuFile, FwuEntry("paper.mqp", MqpHeader(code).Concat(AndromedaP2Record("fwu " + id)).ToArray()));

            Media fromMqp = Assert.Single(Import(mqpFile));
            Media fromFwu = Assert.Single(Import(fwuFile));

            Assert.All(new[] { fromMqp, fromFwu }, x => Assert.Equal(MachineType.AndromedaP2, x.Machine));
            Assert.Equal("mqp " + id, fromMqp.PrintControl.UserRegisName.TrimEnd());
            Assert.Equal("fwu " + id, fromFwu.PrintControl.UserRegisName.TrimEnd());
            Assert.IsAssignableFrom<CustomMedia>(fromMqp);
            Assert.True(fromFwu.IsMaster);
        }

        #endregion

        #region Backup and restore (jobs 24 and 25)

        /// <summary>Every folder and file under the data folder (the log folder aside) with its content.</summary>
        private static SortedDictionary<string, string> Snapshot()
        {
            var data = CommonConstants.APPLICATION_DATA_FOLDER;
            var result = new SortedDictionary<string, string>();
            foreach (var path in Directory.GetFileSystemEntries(data, "*", SearchOption.AllDirectories)
                .Where(x => !x.StartsWith(CommonConstants.APPLICATION_LOG_FOLDER)))
            {
                result[path.Substring(data.Length)] = File.Exists(path) ? Convert.ToBase64String(File.ReadAllBytes(path)) : "<dir>";
            }
            return result;
        }

        /// <summary>The data folder as a start leaves it (AppStart.Start): the data folders and this program's data version.</summary>
        private static void StartedData()
        {
            foreach (var folder in new[] { CommonConstants.MASTER_FOLDER, CommonConstants.CUSTOM_FOLDER, CommonConstants.SETTING_FOLDER, CommonConstants.USER_FOLDER, CommonConstants.PDF_USER_FOLDER })
            {
                Directory.CreateDirectory(folder);
            }
            new Repository(AppStart.AppVersion).Create(AppStart.AppVersion);
        }

        private static string MarkerFile(string folder)
        {
            return Path.Combine(folder, "hj18-" + Guid.NewGuid().ToString("N") + ".dat");
        }

        [Fact]
        public void Backup_then_restore_over_changed_data_brings_the_data_back_and_the_restart_accepts_it()
        {
            StartedData();
            string marker = MarkerFile(CommonConstants.PDF_USER_FOLDER), added = MarkerFile(CommonConstants.SETTING_FOLDER);
            string backup = Path.Combine(_dir, "backup.zip");
            File.WriteAllText(marker, "before");
            try
            {
                Assert.Equal(FileServiceResult.Success, LocalFileService.GetInstance().Backup(backup));
                var atBackup = Snapshot();
                // The header lists every folder and file of the data folder.
                string[] header = Header(backup);
                Assert.Equal("Backup_Restore", header[0]);
                Assert.Equal(atBackup.Keys.OrderBy(x => x), header.Skip(1).OrderBy(x => x));
                File.WriteAllText(marker, "after");
                File.WriteAllText(added, "added");

                // The handler restarts the program when the restore reports success.
                Assert.True(LocalFileService.GetInstance().Restore(backup));

                Assert.Equal(atBackup, Snapshot());
                // The data from before the restore waits in the rollback folder.
                Assert.Equal("after", File.ReadAllText(Path.Combine(CommonConstants.ROLLBACK_FOLDER, "PdfUser", Path.GetFileName(marker))));
                // The restarted program accepts the restored data and drops the rollback.
                AppStart.GetInstance().Start(new RepositoriesConverter());
                Assert.False(Directory.Exists(CommonConstants.ROLLBACK_FOLDER));
                Assert.Equal(atBackup, Snapshot());
            }
            finally
            {
                File.Delete(marker);
                File.Delete(added);
            }
        }

        [Fact]
        public void A_restore_that_fails_part_way_puts_the_data_from_before_it_back()
        {
            StartedData();
            string marker = MarkerFile(CommonConstants.PDF_USER_FOLDER);
            string backup = Path.Combine(_dir, "backup.zip");
            File.WriteAllText(marker, "before");
            try
            {
                Assert.Equal(FileServiceResult.Success, LocalFileService.GetInstance().Backup(backup));
                // The archive lacks the PdfUser folder its header lists after Master, Custom,
                // Setting and User: the restore copies those and then stops.
                using (var zip = ZipFile.Open(backup, ZipArchiveMode.Update))
                {
                    foreach (var entry in zip.Entries.Where(x => x.FullName.StartsWith("PdfUser")).ToList())
                    {
                        entry.Delete();
                    }
                }
                File.WriteAllText(marker, "after");
                var beforeRestore = Snapshot();

                // No restart: the handler shows the restore error.
                Assert.False(LocalFileService.GetInstance().Restore(backup));

                Assert.Equal(beforeRestore, Snapshot());
                Assert.False(Directory.Exists(CommonConstants.ROLLBACK_FOLDER));
            }
            finally
            {
                File.Delete(marker);
            }
        }

        [Fact]
        public void A_rollback_that_cannot_copy_a_locked_file_keeps_the_rollback_for_the_next_start()
        {
            StartedData();
            string marker = MarkerFile(CommonConstants.PDF_USER_FOLDER);
            string backup = Path.Combine(_dir, "backup.zip");
            File.WriteAllText(marker, "before");
            try
            {
                Assert.Equal(FileServiceResult.Success, LocalFileService.GetInstance().Backup(backup));
                File.WriteAllText(marker, "after");
                Assert.True(LocalFileService.GetInstance().Restore(backup));
                // A restore that stopped before it wrote the data version: the start rolls back.
                File.Delete(CommonConstants.FILE_VERSION_INFOR);
                string kept = Path.Combine(CommonConstants.ROLLBACK_FOLDER, "PdfUser", Path.GetFileName(marker));

                using (new FileStream(kept, FileMode.Open, FileAccess.Read, FileShare.None))
                {
                    Assert.Throws<AppStartException>(() => AppStart.GetInstance().Start(new RepositoriesConverter()));
                }
                Assert.Equal("after", File.ReadAllText(kept));

                // With the file free again, the next start rolls back.
                AppStart.GetInstance().Start(new RepositoriesConverter());
                Assert.Equal("after", File.ReadAllText(marker));
                Assert.False(Directory.Exists(CommonConstants.ROLLBACK_FOLDER));
            }
            finally
            {
                File.Delete(marker);
            }
        }

        #endregion
    }
}
