using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Com.Ralvirix.Obdavia.Lang.Properties;
using Com.Ralvirix.Obdavia.Logic;
using Com.Ralvirix.Obdavia.Machine;
using Com.Ralvirix.Obdavia.Model.Enums;
using Com.Ralvirix.Obdavia.Model.Media;
using Com.Ralvirix.Obdavia.Model.ModelInfo;
using Com.Ralvirix.Obdavia.Model.Setting;
using Com.Ralvirix.Obdavia.GwApi;
using GwPaperColor = Com.Ralvirix.Obdavia.GwApi.JsonTypes.Enums.PaperColor;
using Com.Ralvirix.Obdavia.Service;
using Com.Ralvirix.Obdavia.Service.Local;
using Com.Ralvirix.Obdavia.Service.Machine;
using Com.Ralvirix.Obdavia.Service.Repositories.Machines;
using Com.Ralvirix.Obdavia.Utility.Constants;
using Xunit;

namespace MediaManagementTool.Tests.Jobs
{
    /// <summary>
    /// The local media library jobs (notes/app.md jobs 2-8 and 12) against the printer stand-ins.
    /// RegisterNewCustomMediaLogic, UpdateCustomMediaLogic, CopyMediaLogic, MediaSyncStateChangeLogic's
    /// grid items and LocalMediaMainViewModel hold WPF types (a Window field, an ImageSource field),
    /// so Mono cannot load them: those jobs enter at the classes those logics call, in their order.
    /// DeleteMediaLogic has no WPF type and is entered itself.
    /// </summary>
    [Collection("DataFolder")]
    public class LocalLibraryJobTests
    {
        private class RecordingDialogService : IDialogService
        {
            public readonly List<string> Shown = new List<string>();
            public void ShowInformationDialog(string resourceKey, params object[] args) { Shown.Add(resourceKey); }
            public bool ShowYesNoDialog(string resourceKey, params object[] args) { Shown.Add(resourceKey); return true; }
            public void ShowErrorDialog(SiteCode siteCode, string resourceKey, params object[] args) { Shown.Add(resourceKey); }
            public void ShowWarningDialog(SiteCode siteCode, string resourceKey, params object[] args) { Shown.Add(resourceKey); }
        }

        private static LocalFileService Local => LocalFileService.GetInstance();

        private static string NewName() => "J17-" + Guid.NewGuid().ToString("N").Substring(0, 10);

        /// <summary>
        /// A machine connection as the connection dialog makes it (CreateMachineSettingFromProperties,
        /// then TryConnect, GetMachineInfo and ExportToMachineSetting) and MachineRepository keeps it.
        /// </summary>
        private static MachineSetting Connect(ExternalControlType type, string printerHost = "127.0.0.1")
        {
            var machine = new MachineSetting
            {
                Guid = Guid.NewGuid().ToString(),
                MachineName = NewName(),
                Destination = Destination.Japan,
                ExternalType = type,
                DfeVendor = type == ExternalControlType.Kurofune ? DfeVendor.Ralvirix : type == ExternalControlType.Fiery ? DfeVendor.EFI : DfeVendor.None,
                DfeConnectionSettings = type == ExternalControlType.Kurofune ? new ConnectionSettings("127.0.0.1:8010")
                    : type == ExternalControlType.Fiery ? new ConnectionSettings("127.0.0.1:8443", "user", "password") : null,
                // The Kurofune machine has no printer connection; a Fiery one needs its GW printer.
                PrinterConnectionSettings = new ConnectionSettings(type == ExternalControlType.Kurofune ? string.Empty
                    : type == ExternalControlType.Fiery ? "127.0.0.2" : printerHost, "admin", "password"),
            };
            IMachineService service = new MachineServiceFactory().Create(machine);
            Assert.Equal(ErrorCodeDef.Success, service.TryConnect().StatusCode);
            MachineInfoResult info = service.GetMachineInfo();
            Assert.Equal(ErrorCodeDef.Success, info.StatusCode);
            info.Information.ExportToMachineSetting(machine);
            MachineRepository.GetInstance().Create(machine);
            return machine;
        }

        /// <summary>A new media as the wizard makes it for a machine, named on its general page.</summary>
        private static CustomMedia NewMedia(MachineSetting machine, string name, bool sync)
        {
            CustomMedia media = MediaFactory.CreateNew(machine, PaperLibraryReader.GetInstance(), Local);
            media.SynchState = sync;
            media.EngineItems.MachineSetting = machine;
            media.AdjustEngineData();
            media.PrintControl.UserRegisName = name;
            return media;
        }

        /// <summary>The printer side of RegisterNewCustomMediaLogic (a synchronised media).</summary>
        private static void RegisterOnMachine(IMachineService service, MachineSetting machine, CustomMedia media)
        {
            MachineInformation info = service.GetMachineInfo().Information;
            Assert.True(machine.IsSameTypeAndModel(info.MachineType, info.MachineModel));
            Assert.Equal(MachineMediaStatus.NotExisted, service.IsExistedMedia(media).MediaStatus);
            Assert.Equal(ErrorCodeDef.Success, service.RegisterMedia(new List<CustomMedia> { media }, false).StatusCode);
        }

        /// <summary>A media created on the machine and kept locally, reloaded from the library.</summary>
        private static CustomMedia Registered(MachineSetting machine, string name)
        {
            CustomMedia media = NewMedia(machine, name, true);
            RegisterOnMachine(new MachineServiceFactory().Create(machine), machine, media);
            Local.AddCustomMedia(new List<CustomMedia> { media }, machine);
            return Stored(machine).Single(x => x.Guid == media.Guid);
        }

        private static List<CustomMedia> Stored(MachineSetting machine) => Local.GetCustomMedias(machine).ToList();

        /// <summary>
        /// Whether the machine holds the media under the name: a Kurofune controller lists its media
        /// by name; a GW printer (also Fiery's) is asked for the media's custom paper id.
        /// </summary>
        private static bool HoldsName(MachineSetting machine, CustomMedia media, string name)
        {
            if (machine.ExternalType == ExternalControlType.Kurofune)
            {
                MachineMediaListResult list = new MachineServiceFactory().Create(machine).GetMediaList();
                Assert.Equal(ErrorCodeDef.Success, list.StatusCode);
                return list.MediaList.Any(x => x.PrintControl.UserRegisName == name);
            }
            var printer = machine.PrinterConnectionSettings;
            try
            {
                return new ApiProvidersManager(new ConnectionInfo(printer.HostName, printer.UserName, printer.Password))
                    .SettingsInfoApi.GetCustomPaper("custom_" + media.CustomPaperId).CustomPaperName == name;
            }
            catch (GwNotFoundException)
            {
                return false;
            }
        }

        /// <summary>
        /// Job 2: Initialize reads GetSystemData, and its tree lists master media per production
        /// (GetUsedMachineModelNames) and custom media per production and machine
        /// (GetMachineTypeModelNameMap).
        /// </summary>
        [Fact]
        public void Browse_lists_master_and_custom_media_per_production_and_machine()
        {
            MachineSetting machine = Connect(ExternalControlType.None);
            CustomMedia custom = Registered(machine, NewName());
            var master = new Media { Machine = machine.Machine, MachineModel = machine.MachineModel, Destination = machine.Destination, State = MediaState.MASTER };
            master.PrintControl = custom.PrintControl.Clone();
            master.PrintControl.UserRegisName = NewName();
            Local.AddMasterMedia(new List<Media> { master });

            var system = Local.GetSystemData();

            Media listedMaster = system.MediaInfo.Single(x => x.IsMaster && x.PrintControl.UserRegisName == master.PrintControl.UserRegisName);
            Assert.Contains(system.MediaInfo, x => x is CustomMedia && x.Guid == custom.Guid);
            Assert.Contains(system.MachineInfo, x => x.Guid == machine.Guid);
            var production = MachineModelService.GetInstance().GetUsedMachineModelNames(listedMaster.Machine, listedMaster.MachineModel);
            Assert.Equal(machine.ModelName, production.Key);
            var customBranch = MachineModelService.GetInstance().GetMachineTypeModelNameMap();
            Assert.Contains(customBranch[production], x => x.Guid == machine.Guid && x.MachineName == machine.MachineName);
        }

        /// <summary>
        /// Job 3: the wizard's new media goes through RegisterNewCustomMediaLogic's steps: no same
        /// media kept for the machine, the machine is the one set up and does not hold it, it is
        /// registered there (GW custom paper, Kurofune MediaRegistrant, Fiery's GW printer) and
        /// saved locally.
        /// </summary>
        [Theory]
        [InlineData(ExternalControlType.None)]
        [InlineData(ExternalControlType.Kurofune)]
        [InlineData(ExternalControlType.Fiery)]
        public void Create_registers_the_new_media_on_the_machine_and_saves_it(ExternalControlType type)
        {
            MachineSetting machine = Connect(type);
            string name = NewName();
            CustomMedia media = NewMedia(machine, name, true);
            MachineSetting target = MachineRepository.GetInstance().GetById(media.MachineGuid);
            Assert.False(Local.GetCustomMedias(target).HasSameMedia(media));
            media.Vendor = Resources.MainScreenCustomerVendorName;
            Assert.True(media.IsValid());

            RegisterOnMachine(new MachineServiceFactory().Create(target), target, media);
            Local.AddCustomMedia(new List<CustomMedia> { media }, target);

            Assert.True(HoldsName(target, media, name));
            CustomMedia stored = Assert.Single(Stored(target), x => x.PrintControl.UserRegisName == name);
            Assert.True(stored.SynchState);
            Assert.Equal(target.Guid, stored.MachineGuid);
            Assert.Equal(media.Vendor, stored.Vendor);
            if (type == ExternalControlType.Kurofune)
            {
                Assert.Equal(name, stored.PaperNameId);
            }
            else
            {
                Assert.False(string.IsNullOrEmpty(stored.CustomPaperId));
            }
        }

        /// <summary>
        /// Job 3 on a machine whose catalog file is cut short, so that neither XmlSerializer nor
        /// the fallback parse reads it: the add is refused and the stored entries stay in the file.
        /// </summary>
        [Fact]
        public void Create_on_an_unreadable_catalog_leaves_the_file_as_it_was()
        {
            MachineSetting machine = Connect(ExternalControlType.Kurofune);
            Local.AddCustomMedia(new List<CustomMedia> { NewMedia(machine, NewName(), false) }, machine);
            string file = Directory.GetFiles(CommonConstants.CUSTOM_FOLDER, CommonConstants.MEDIA_DATA_FILE, SearchOption.AllDirectories)
                .Single(x => Path.GetFileName(Path.GetDirectoryName(x)) == machine.Guid);
            string cut = File.ReadAllText(file);
            cut = cut.Substring(0, cut.Length / 2);
            File.WriteAllText(file, cut);

            Assert.Throws<InvalidDataException>(() => Local.AddCustomMedia(new List<CustomMedia> { NewMedia(machine, NewName(), false) }, machine));
            Assert.Equal(cut, File.ReadAllText(file));
        }

        /// <summary>
        /// Job 3, what the list's status icon column (MqpImageConverter) is given: the new media
        /// and the same media read back from the Kurofune controller carry a status of the four
        /// the converter has an icon for; a media made on the PC is user-created.
        /// </summary>
        [Fact]
        public void Create_and_Kurofune_download_give_the_media_a_status_the_list_has_an_icon_for()
        {
            MachineSetting machine = Connect(ExternalControlType.Kurofune);
            string name = NewName();
            CustomMedia created = Registered(machine, name);
            MachineMediaListResult list = new MachineServiceFactory().Create(machine).GetMediaList();
            Assert.Equal(ErrorCodeDef.Success, list.StatusCode);
            Media read = list.MediaList.Single(x => x.PrintControl.UserRegisName == name);

            var icons = new[] { MqpStatus.UserCreate, MqpStatus.MqpOriginal, MqpStatus.MqpCopy, MqpStatus.MqpCopyModify };
            Assert.Equal(MqpStatus.UserCreate, created.MqpStatus);
            Assert.Contains(read.MqpStatus, icons);
        }

        /// <summary>
        /// Job 3, the duplicate check RegisterNewCustomMediaLogic makes before anything else: a
        /// Kurofune media is the same as a kept one by its registration name, a GW media by its
        /// custom paper id only, so a new GW media (no id yet) is never refused by name.
        /// </summary>
        [Fact]
        public void Create_refuses_a_name_the_Kurofune_machine_already_has_but_not_a_GW_name()
        {
            MachineSetting kurofune = Connect(ExternalControlType.Kurofune);
            MachineSetting gw = Connect(ExternalControlType.None);
            string name = NewName();
            Registered(kurofune, name);
            CustomMedia gwStored = Registered(gw, name);

            Assert.True(Local.GetCustomMedias(kurofune).HasSameMedia(NewMedia(kurofune, name, true)));
            Assert.False(Local.GetCustomMedias(kurofune).HasSameMedia(NewMedia(kurofune, NewName(), true)));
            Assert.False(Local.GetCustomMedias(gw).HasSameMedia(NewMedia(gw, name, true)));
            Assert.True(Local.GetCustomMedias(gw).HasSameMedia((CustomMedia)gwStored.Clone()));
        }

        /// <summary>
        /// Jobs 4 and 5: the detail window or the wizard edits a clone of the kept media, and
        /// UpdateCustomMediaLogic checks it may be updated, updates it on the machine (GW
        /// GwMediaUpdater, Kurofune rename: register the new name and delete the old one) and
        /// saves it locally under the same Guid.
        /// </summary>
        [Theory]
        [InlineData(ExternalControlType.None)]
        [InlineData(ExternalControlType.Kurofune)]
        public void Edit_updates_the_media_on_the_machine_and_locally(ExternalControlType type)
        {
            MachineSetting machine = Connect(type);
            string oldName = NewName();
            CustomMedia edited = (CustomMedia)Registered(machine, oldName).Clone();
            string newName = NewName();
            edited.PrintControl.UserRegisName = newName;
            edited.PrintControl.PaperWeight = edited.PrintControl.PaperWeight == 3u ? 4u : 3u;

            Assert.True(Local.CanUpdateMedia(edited, machine));
            IMachineService service = new MachineServiceFactory().Create(machine);
            Assert.Equal(ErrorCodeDef.Success, service.GetMachineInfo().StatusCode);
            Assert.Equal(ErrorCodeDef.Success, service.UpdateMedia(new List<CustomMedia> { edited }, false).StatusCode);
            Local.SaveCustomMedia(edited, machine);

            Assert.True(HoldsName(machine, edited, newName));
            Assert.False(HoldsName(machine, edited, oldName));
            CustomMedia stored = Assert.Single(Stored(machine), x => x.Guid == edited.Guid);
            Assert.Equal(newName, stored.PrintControl.UserRegisName);
            Assert.Equal(edited.PrintControl.PaperWeight, stored.PrintControl.PaperWeight);
            Assert.DoesNotContain(Stored(machine), x => x.PrintControl.UserRegisName == oldName);
        }

        /// <summary>
        /// Jobs 4 and 5, the branch UpdateCustomMediaLogic takes when the machine no longer holds
        /// the media: the update answers the machine's not-exist code (GW EngineRegisMediaNoMatch,
        /// Kurofune ERROR_DEVICE_MEDIA_NOT_EXIST; the logic read a code no service sets), and the
        /// media is registered again and saved.
        /// </summary>
        [Theory]
        [InlineData(ExternalControlType.None, ErrorCodeDef.EngineRegisMediaNoMatch)]
        [InlineData(ExternalControlType.Kurofune, ErrorCodeDef.ERROR_DEVICE_MEDIA_NOT_EXIST)]
        public void Edit_registers_again_a_media_the_machine_lost(ExternalControlType type, ErrorCodeDef notExist)
        {
            MachineSetting machine = Connect(type);
            string name = NewName();
            CustomMedia kept = Registered(machine, name);
            IMachineService service = new MachineServiceFactory().Create(machine);
            Assert.Equal(ErrorCodeDef.Success, service.DeleteMedia(new List<CustomMedia> { kept }).StatusCode);
            CustomMedia edited = (CustomMedia)kept.Clone();
            edited.PrintControl.PaperWeight = edited.PrintControl.PaperWeight == 3u ? 4u : 3u;

            Assert.Equal(notExist, service.UpdateMedia(new List<CustomMedia> { edited }, false).StatusCode);
            Assert.Equal(ErrorCodeDef.Success, service.RegisterMedia(new List<CustomMedia> { edited }, false).StatusCode);
            Local.SaveCustomMedia(edited, machine);

            Assert.True(HoldsName(machine, edited, name));
            CustomMedia stored = Assert.Single(Stored(machine), x => x.Guid == kept.Guid);
            Assert.Equal(edited.PrintControl.PaperWeight, stored.PrintControl.PaperWeight);
        }

        /// <summary>
        /// Jobs 4 and 5 on the detail screen: a standard size chosen there brings its dimensions
        /// (the steps of MediaCatalogControlInfoViewModel.SelectedStandardPaperSize, whose class
        /// holds WPF types: the size code, then MediaFactory.adjustPaperSizes), so the Kurofune
        /// controller, from whose dimensions KurofuneMediaMapper derives the code, reads it back.
        /// </summary>
        [Fact]
        public void Edit_on_the_detail_screen_from_A4_to_A3_reads_back_from_Kurofune_as_A3()
        {
            MachineSetting machine = Connect(ExternalControlType.Kurofune);
            string name = NewName();
            CustomMedia edited = (CustomMedia)Registered(machine, name).Clone();
            Assert.Equal((uint)PaperSize.A4_SEF, edited.PrintControl.PaperSizeCode);
            edited.PrintControl.PaperSizeCode = (uint)PaperSize.A3_SEF;
            MediaFactory.adjustPaperSizes(edited);

            IMachineService service = new MachineServiceFactory().Create(machine);
            Assert.Equal(ErrorCodeDef.Success, service.UpdateMedia(new List<CustomMedia> { edited }, false).StatusCode);
            CustomMedia onController = service.GetMediaList().MediaList.Single(x => x.PrintControl.UserRegisName == name);
            Assert.Equal((uint)PaperSize.A3_SEF, onController.PrintControl.PaperSizeCode);
        }

        /// <summary>
        /// Job 6: the wizard customises a master media for the chosen machine
        /// (CreateFromMasterMedia); saved unsynchronised, RegisterNewCustomMediaLogic keeps it
        /// locally only, without printer-side tray and ids.
        /// </summary>
        [Fact]
        public void Customize_makes_a_custom_media_of_a_master_and_keeps_it_locally()
        {
            MachineSetting machine = Connect(ExternalControlType.None);
            CustomMedia template = NewMedia(machine, NewName(), false);
            var master = new Media { Machine = machine.Machine, MachineModel = machine.MachineModel, Destination = machine.Destination, State = MediaState.MASTER, Vendor = "Master vendor" };
            master.PrintControl = template.PrintControl.Clone();
            master.PrintControl.PaperWeight = 5;
            master.PrintControl.PaperSeriaNumber = "SER-1";

            CustomMedia custom = MediaFactory.CreateFromMasterMedia(machine, master);
            custom.SynchState = false;
            string name = NewName();
            custom.PrintControl.UserRegisName = name;
            Assert.False(Local.GetCustomMedias(machine).HasSameMedia(custom));
            custom.TrayList = null;
            custom.CustomPaperId = null;
            custom.PaperNameId = null;
            Local.AddCustomMedia(new List<CustomMedia> { custom }, machine);

            CustomMedia stored = Assert.Single(Stored(machine), x => x.PrintControl.UserRegisName == name);
            Assert.False(stored.IsMaster);
            Assert.False(stored.SynchState);
            Assert.Equal(machine.Guid, stored.MachineGuid);
            Assert.Equal(5u, stored.PrintControl.PaperWeight);
            Assert.Equal(master.PrintControl.PaperSizeCode, stored.PrintControl.PaperSizeCode);
            Assert.Equal(string.Empty, stored.PrintControl.PaperSeriaNumber);
            Assert.True(string.IsNullOrEmpty(stored.CustomPaperId));
        }

        /// <summary>
        /// Job 7: a media is copied to another machine of the same model (GetSupportedMachines):
        /// CopyMediasImplement makes the copy (MediaFactory.Create, engine values reset, printer
        /// ids cleared), CopyMediaLogic registers it on the target machine and it is added to the
        /// target's local list; the source stays as it was.
        /// </summary>
        [Fact]
        public void Copy_registers_the_media_on_another_machine_and_keeps_the_copy_there()
        {
            MachineSetting source = Connect(ExternalControlType.None, "127.0.0.1");
            MachineSetting target = Connect(ExternalControlType.None, "127.0.0.3");
            string name = NewName();
            CustomMedia original = Registered(source, name);
            IEnumerable<MachineSetting> selectable = new ModelInfoFactory().Create(source.Machine, source.MachineModel, "")
                .GetSupportedMachines(MachineRepository.GetInstance());
            Assert.Contains(selectable, x => x.Guid == target.Guid);

            CustomMedia copy = MediaFactory.Create(target, original);
            copy.InitializeEngineParamForCopy();
            copy.CustomPaperId = null;
            copy.PaperNameId = null;
            copy.SynchState = true;
            copy.TrayList = null;
            RegisterOnMachine(new MachineServiceFactory().Create(target), target, copy);
            Local.AddCustomMedia(new List<CustomMedia> { copy }, target);

            Assert.True(HoldsName(target, copy, name));
            CustomMedia stored = Assert.Single(Stored(target), x => x.PrintControl.UserRegisName == name);
            Assert.NotEqual(original.Guid, stored.Guid);
            Assert.Equal(target.Guid, stored.MachineGuid);
            Assert.True(stored.SynchState);
            Assert.Equal(original.PrintControl.PaperWeight, stored.PrintControl.PaperWeight);
            CustomMedia kept = Assert.Single(Stored(source), x => x.Guid == original.Guid);
            Assert.Equal(original.CustomPaperId, kept.CustomPaperId);
        }

        /// <summary>
        /// Job 7 onto a GW machine: the copy (MediaFactory.Create, GwMedia) of a yellow media keeps
        /// a colour the GW mapper sends as itself, so the printer holds what the library holds.
        /// </summary>
        [Fact]
        public void Copy_to_a_GW_machine_keeps_the_colour_the_printer_is_given()
        {
            MachineSetting target = Connect(ExternalControlType.None);
            CustomMedia yellow = NewMedia(target, NewName(), true);
            yellow.PrintControl.Color = (byte)PaperColorType.Yellow;

            CustomMedia copy = MediaFactory.Create(target, yellow);
            RegisterOnMachine(new MachineServiceFactory().Create(target), target, copy);

            var printer = target.PrinterConnectionSettings;
            GwPaperColor? onPrinter = new ApiProvidersManager(new ConnectionInfo(printer.HostName, printer.UserName, printer.Password))
                .SettingsInfoApi.GetCustomPaper("custom_" + copy.CustomPaperId).Color;
            Assert.Equal(PaperColorType.White, (PaperColorType)copy.PrintControl.Color);
            Assert.Equal(GwPaperColor.White, onPrinter);
        }

        /// <summary>
        /// Job 8: DeleteMediaLogic removes an unsynchronised media locally and a synchronised one
        /// from the machine (GW SettingsInfoApi, Kurofune MeidaDeleter) and then locally.
        /// </summary>
        [Theory]
        [InlineData(ExternalControlType.None)]
        [InlineData(ExternalControlType.Kurofune)]
        public void Delete_removes_the_media_from_the_machine_and_the_library(ExternalControlType type)
        {
            MachineSetting machine = Connect(type);
            CustomMedia synced = Registered(machine, NewName());
            CustomMedia localOnly = NewMedia(machine, NewName(), false);
            Local.AddCustomMedia(new List<CustomMedia> { localOnly }, machine);
            var dialogs = new RecordingDialogService();

            Com.Ralvirix.Obdavia.Logic.DeleteMediaResult result = new DeleteMediaLogic { DialogService = dialogs }.Delete(new List<Media> { synced, localOnly });

            Assert.True(result.AllSuccess);
            Assert.Empty(dialogs.Shown);
            Assert.Equal(new[] { synced.Guid, localOnly.Guid }.OrderBy(x => x), result.DeleteSucessMediaList.Select(x => x.Guid).OrderBy(x => x));
            Assert.False(HoldsName(machine, synced, synced.PrintControl.UserRegisName));
            Assert.DoesNotContain(Stored(machine), x => x.Guid == synced.Guid || x.Guid == localOnly.Guid);
        }

        /// <summary>
        /// Job 12: MediaSyncStateChangeLogic turns the flag of the selected media on (within the
        /// machine's catalog limit) or off and writes them with UpdateCustomMedia; the printer only
        /// changes at the next synchronisation.
        /// </summary>
        [Fact]
        public void Sync_flag_on_and_off_is_kept_for_the_media()
        {
            MachineSetting machine = Connect(ExternalControlType.None);
            string name = NewName();
            CustomMedia media = NewMedia(machine, name, false);
            Local.AddCustomMedia(new List<CustomMedia> { media }, machine);
            int synced = Stored(machine).Count(x => x.SynchState);
            Assert.True(synced + 1 <= machine.CatalogMaxEntries);

            media.SynchState = true;
            Local.UpdateCustomMedia(new List<CustomMedia> { media }, machine);
            Assert.True(Stored(machine).Single(x => x.Guid == media.Guid).SynchState);
            Assert.Equal(synced + 1, Stored(machine).Count(x => x.SynchState));

            media.SynchState = false;
            Local.UpdateCustomMedia(new List<CustomMedia> { media }, machine);
            Assert.False(Stored(machine).Single(x => x.Guid == media.Guid).SynchState);
        }
    }
}
