using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Com.Ralvirix.Obdavia.Lang.Properties;
using Com.Ralvirix.Obdavia.Machine;
using Com.Ralvirix.Obdavia.Model.Enums;
using Com.Ralvirix.Obdavia.Model.Media;
using Com.Ralvirix.Obdavia.Model.Media.Comparision;
using Com.Ralvirix.Obdavia.Model.Setting;
using Com.Ralvirix.Obdavia.Service;
using Com.Ralvirix.Obdavia.Service.Local;
using Com.Ralvirix.Obdavia.Service.Machine;
using Com.Ralvirix.Obdavia.Service.Repositories.Machines;
using Com.Ralvirix.Obdavia.Service.Repositories.PaperSettings;
using Com.Ralvirix.Obdavia.Utility.Constants;
using Xunit;

namespace MediaManagementTool.Tests.Jobs
{
    /// <summary>
    /// Jobs 11 (synchronise with a printer) and 14 (assign media to a tray) against the printer
    /// stand-ins. SyncronizeLogic, UpdateCustomMediaLogic and the view models of both windows hold a
    /// Window and run through ProgressWindow, so Mono cannot load them; the tests enter at what they
    /// call: the machine service of each kind (MachineServiceFactory), MediaComparer and
    /// LocalFileService, in the order those classes use them.
    /// </summary>
    [Collection("DataFolder")]
    public class SyncAndTrayJobTests
    {
        public enum Kind { Gw, Kurofune, Fiery }

        /// <summary>
        /// A machine registered as the connection dialog does it: the dialog's settings, the
        /// device's information exported into them, then MachineRepository.Create.
        /// </summary>
        private static MachineSetting Register(Kind kind)
        {
            var machine = new MachineSetting { Guid = Guid.NewGuid().ToString(), MachineName = "hj19 " + kind, Destination = Destination.Japan };
            switch (kind)
            {
                case Kind.Gw:
                    machine.ExternalType = ExternalControlType.None;
                    machine.DfeVendor = DfeVendor.None;
                    machine.PrinterConnectionSettings = new ConnectionSettings("127.0.0.3", "admin", "");
                    break;
                case Kind.Kurofune:
                    machine.ExternalType = ExternalControlType.Kurofune;
                    machine.DfeVendor = DfeVendor.Ralvirix;
                    machine.DfeConnectionSettings = new ConnectionSettings("127.0.0.1:8010");
                    machine.PrinterConnectionSettings = new ConnectionSettings("", "", "");
                    break;
                case Kind.Fiery:
                    machine.ExternalType = ExternalControlType.Fiery;
                    machine.DfeVendor = DfeVendor.EFI;
                    machine.DfeConnectionSettings = new ConnectionSettings("127.0.0.1:8443") { UserName = "admin", Password = "" };
                    machine.PrinterConnectionSettings = new ConnectionSettings("127.0.0.2", "admin", "");
                    break;
            }
            var service = new MachineServiceFactory().Create(machine);
            Assert.Equal(ErrorCodeDef.Ok, service.TryConnect().StatusCode);
            MachineInfoResult info = service.GetMachineInfo();
            Assert.Equal(ErrorCodeDef.Ok, info.StatusCode);
            info.Information.ExportToMachineSetting(machine);
            MachineRepository.GetInstance().Create(machine);
            return machine;
        }

        /// <summary>A new media of the machine as the wizard saves it (engine data written).</summary>
        private static CustomMedia NewMedia(MachineSetting machine, string tag)
        {
            CustomMedia media = MediaFactory.CreateNew(machine, PaperLibraryReader.GetInstance(), LocalFileService.GetInstance());
            media.Guid = Guid.NewGuid().ToString();
            media.MachineGuid = machine.Guid;
            media.PrintControl.UserRegisName = "hj19 " + tag + " " + Guid.NewGuid().ToString("N").Substring(0, 8);
            media.SynchState = true;
            media.InitializeEngineParam();
            return media;
        }

        private static List<CustomMedia> OnPrinter(IMachineService service)
        {
            MachineMediaListResult list = service.GetMediaList();
            Assert.Equal(ErrorCodeDef.Ok, list.StatusCode);
            return list.MediaList.ToList();
        }

        /// <summary>Takes this test's media off the shared printer and forgets the machine.</summary>
        private static void CleanUp(MachineSetting machine, IMachineService service, params CustomMedia[] registered)
        {
            service.DeleteMedia(registered);
            LocalFileService.GetInstance().DeleteCustomMediaAll(machine);
            MachineRepository.GetInstance().Delete(machine);
        }

        /// <summary>
        /// SyncronizeWithMachine with the default mode (ByLocalMedia): the machine is checked
        /// (model, not printing), its list read; a printer-only media comes down, a synced PC-only
        /// media goes up, and a media changed on the printer (by another PC) is compared, the
        /// comparison naming the differing property, and put back to the PC's values.
        /// </summary>
        [Theory]
        [InlineData(Kind.Gw)]
        [InlineData(Kind.Kurofune)]
        [InlineData(Kind.Fiery)]
        public void Sync_brings_printer_only_media_down_sends_synced_pc_media_up_and_updates_changed_ones(Kind kind)
        {
            MachineSetting machine = Register(kind);
            IMachineService service = new MachineServiceFactory().Create(machine);
            LocalFileService local = LocalFileService.GetInstance();
            CustomMedia printerOnly = NewMedia(machine, "printer"), changed = NewMedia(machine, "changed"), pcOnly = NewMedia(machine, "pc");
            CustomMedia localPcOnly = pcOnly;
            try
            {
                Assert.Equal(ErrorCodeDef.Ok, service.RegisterMedia(new[] { printerOnly }).StatusCode);
                Assert.Equal(ErrorCodeDef.Ok, service.RegisterMedia(new[] { changed }).StatusCode);
                local.AddCustomMedia(new[] { changed, pcOnly }, machine);
                var byOtherPc = (CustomMedia)changed.Clone();
                byOtherPc.PrintControl.PaperWeight = (uint)PaperWeightCode.G157g;
                Assert.Equal(ErrorCodeDef.Ok, service.UpdateMedia(new[] { byOtherPc }).StatusCode);

                MachineInfoResult info = service.GetMachineInfo();
                Assert.True(machine.IsSameTypeAndModel(info.Information.MachineType, info.Information.MachineModel));
                Assert.False(info.Information.IsPrinting);
                List<CustomMedia> onPrinter = OnPrinter(service);
                List<CustomMedia> onPc = local.GetCustomMedias(machine).ToList();
                CustomMedia localChanged = onPc.Single(x => x.Guid == changed.Guid);

                // Only on the printer: no PC media is the same, so it is added to the PC.
                CustomMedia down = onPrinter.Single(x => x.PrintControl.UserRegisName == printerOnly.PrintControl.UserRegisName);
                Assert.DoesNotContain(onPc, x => x.IsSame(down));
                local.AddCustomMedia(new[] { down }, machine);
                // Only on the PC and synced: registered on the printer.
                localPcOnly = onPc.Single(x => x.Guid == pcOnly.Guid);
                Assert.DoesNotContain(onPrinter, x => x.IsSame(localPcOnly));
                Assert.Equal(ErrorCodeDef.Ok, service.RegisterMedia(new[] { localPcOnly }).StatusCode);
                // On both and different (printer copy first, as the sync compares): the weight
                // differs, so the PC's values go to the printer.
                CustomMedia printerChanged = onPrinter.Single(x => x.IsSame(localChanged));
                MediaComparedResult compared = new MediaComparer(local, machine).Compare(printerChanged, localChanged);
                Assert.True(compared.IsDifferent);
                Assert.Contains(compared.ResultList, x => x.IsDifferent && x.DisplayName == Resources.PaperWeight);
                Assert.Equal(ErrorCodeDef.Ok, service.UpdateMedia(new[] { localChanged }).StatusCode);

                Assert.Contains(local.GetCustomMedias(machine).ToList(), x => x.IsSame(down));
                onPrinter = OnPrinter(service);
                Assert.Contains(onPrinter, x => x.IsSame(localPcOnly));
                Assert.Equal(changed.PrintControl.PaperWeight, onPrinter.Single(x => x.IsSame(localChanged)).PrintControl.PaperWeight);
            }
            finally
            {
                CleanUp(machine, service, printerOnly, changed, localPcOnly);
            }
        }

        /// <summary>
        /// A media registered on the printer and kept locally (RegisterNewCustomMediaLogic), then
        /// synchronised: the sync's comparison of the printer copy with the PC's media (MediaComparer,
        /// printer copy first) finds no difference, so no UpdateMedia is sent for it (Kurofune: the
        /// 65535 the controller keeps for no thickness reads back as the library's 0).
        /// </summary>
        [Theory]
        [InlineData(Kind.Gw)]
        [InlineData(Kind.Kurofune)]
        public void A_media_just_registered_compares_equal_to_its_printer_copy_at_the_sync(Kind kind)
        {
            MachineSetting machine = Register(kind);
            IMachineService service = new MachineServiceFactory().Create(machine);
            LocalFileService local = LocalFileService.GetInstance();
            CustomMedia media = NewMedia(machine, "compare");
            try
            {
                Assert.Equal(ErrorCodeDef.Ok, service.RegisterMedia(new[] { media }).StatusCode);
                local.AddCustomMedia(new[] { media }, machine);

                CustomMedia onPc = local.GetCustomMedias(machine).ToList().Single(x => x.Guid == media.Guid);
                MediaComparedResult compared = new MediaComparer(local, machine).Compare(OnPrinter(service).Single(x => x.IsSame(onPc)), onPc);
                Assert.Empty(compared.ResultList.Where(x => x.IsDifferent).Select(x => x.DisplayName + ": " + x.DisplayValueX + " / " + x.DisplayValueY));
            }
            finally
            {
                CleanUp(machine, service, media);
            }
        }

        /// <summary>
        /// The sync deletes from the printer, in one DeleteMedia, the media deleted on the PC; one
        /// already gone from the printer counts as deleted and the next is still deleted. The
        /// Kurofune deleter returns at the first media's result and deletes the rest after it, so
        /// the printer list is read until the media is gone.
        /// </summary>
        [Fact]
        public void Deleting_media_from_the_printer_goes_on_past_one_already_gone()
        {
            MachineSetting machine = Register(Kind.Kurofune);
            IMachineService service = new MachineServiceFactory().Create(machine);
            CustomMedia gone = NewMedia(machine, "gone"), registered = NewMedia(machine, "delete");
            try
            {
                Assert.Equal(ErrorCodeDef.Ok, service.RegisterMedia(new[] { registered }).StatusCode);
                Assert.Equal(ErrorCodeDef.Ok, service.DeleteMedia(new[] { gone, registered }).StatusCode);
                for (int i = 0; i < 50 && OnPrinter(service).Any(x => x.IsSame(registered)); i++)
                {
                    Thread.Sleep(200);
                }
                Assert.DoesNotContain(OnPrinter(service), x => x.IsSame(registered));
            }
            finally
            {
                CleanUp(machine, service, registered);
            }
        }

        /// <summary>
        /// Tray assignment of a stored media (AssignTrayFormViewModel with TrayAssign): a copy of
        /// the media gets the checked trays, UpdateCustomMediaLogic checks the machine and updates
        /// the media on it, then saves it; ApplyTrayAssing takes the trays off the machine's other
        /// media. The tray then moves to a second media and is finally unchecked again.
        /// </summary>
        [Theory]
        [InlineData(Kind.Gw)]
        [InlineData(Kind.Kurofune)]
        public void Assigning_a_tray_puts_the_media_on_it_moves_it_from_another_media_and_unassigning_frees_it(Kind kind)
        {
            MachineSetting machine = Register(kind);
            IMachineService service = new MachineServiceFactory().Create(machine);
            LocalFileService local = LocalFileService.GetInstance();
            CustomMedia first = NewMedia(machine, "tray a"), second = NewMedia(machine, "tray b");
            string tray = machine.AssignableInputTrayNameList.Last();
            CustomMedia Assign(CustomMedia stored, params string[] trays)
            {
                var media = (CustomMedia)stored.Clone();
                media.SetTrayList(trays);
                Assert.True(local.CanUpdateMedia(media, machine));
                MachineInfoResult info = service.GetMachineInfo();
                Assert.True(machine.IsSameTypeAndModel(info.Information.MachineType, info.Information.MachineModel));
                Assert.False(info.Information.IsPrinting);
                Assert.Equal(ErrorCodeDef.Ok, service.UpdateMedia(new[] { media }).StatusCode);
                local.SaveCustomMedia(media, machine);
                var others = local.GetCustomMedias(machine).ToList().Where(x => x.Guid != media.Guid && x.RemoveTrays(trays)).ToList();
                if (others.Count > 0) local.UpdateCustomMedia(others, machine);
                return media;
            }
            CustomMedia TrayHolder(IEnumerable<CustomMedia> list) => list.Where(x => x.GetTrayList().Contains(tray) && (x.IsSame(first) || x.IsSame(second))).SingleOrDefault();
            try
            {
                Assert.Equal(ErrorCodeDef.Ok, service.RegisterMedia(new[] { first, second }).StatusCode);
                local.AddCustomMedia(new[] { first, second }, machine);

                first = Assign(first, tray);
                Assert.True(TrayHolder(OnPrinter(service)).IsSame(first));

                second = Assign(second, tray);
                Assert.True(TrayHolder(OnPrinter(service)).IsSame(second));
                Assert.Equal(second.Guid, TrayHolder(local.GetCustomMedias(machine).ToList()).Guid);

                second = Assign(second);
                Assert.Null(TrayHolder(OnPrinter(service)));
                Assert.Null(TrayHolder(local.GetCustomMedias(machine).ToList()));
            }
            finally
            {
                CleanUp(machine, service, first, second);
            }
        }
    }
}
