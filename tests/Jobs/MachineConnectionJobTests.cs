/*
 * Exercises the machine connection workflow by making the same calls the connection dialogs make,
 * in the same order: a form becomes a MachineSetting, a service from MachineServiceFactory queries
 * the device, MachineRepository saves the setting and LocalFileService stores the downloaded
 * media. Each test first puts a media on a local HTTP endpoint, then registers, edits or deletes a
 * connection and checks what is read back from disk. A finally block removes both the connection
 * and the seeded media. The repository and LocalFileService are shared instances over one data
 * folder, so ForgetMachinesOn first clears machines that earlier runs left on the same hosts. The
 * last test saves from several threads while another thread reads.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;
using Com.Ralvirix.Obdavia.Lang.Properties;
using Com.Ralvirix.Obdavia.Machine;
using Com.Ralvirix.Obdavia.Model.Enums;
using Com.Ralvirix.Obdavia.Model.Media;
using Com.Ralvirix.Obdavia.Model.Setting;
using Com.Ralvirix.Obdavia.Service.Local;
using Com.Ralvirix.Obdavia.Service.Machine;
using Com.Ralvirix.Obdavia.Service.Repositories.Machines;
using Com.Ralvirix.Obdavia.Utility.Constants;
using Xunit;

namespace MediaManagementTool.Tests.Jobs
{
    /// <summary>
    /// Machine connection management (app.md jobs 13 and 21) against the stand-ins (stubs/standins.sh).
    /// The dialogs' view models (Com.Ralvirix.Obdavia Machine) hold a WPF Window and do not load under Mono, and their
    /// device query runs inside a ProgressWindow, so each job runs the calls their handlers make, in
    /// order, with the arguments they pass: the form (MachineConnectionSetting) as the dialog fills it,
    /// MachineServiceFactory → TryConnect / GetMachineInfo / GetMediaList, MachineRepository, and the
    /// LocalFileService calls of LocalMediaMainViewModel.UpdateMediasFromMachine /
    /// UpdateChangeMachineSetting and MachineConManagementViewModel.DeleteSynchronismMedias.
    /// </summary>
    [Collection("DataFolder")]
    public class MachineConnectionJobTests
    {
        /// <summary>
        /// Kurofune carries scheme and port and serves both as the stored DFE host and as the base
        /// of the JMF URL, while Fiery has no scheme. ForgetMachinesOn compares hosts as exact
        /// strings, so these must match what Form stores.
        /// </summary>
        private const string Kurofune = "http://127.0.0.1:8010", Fiery = "127.0.0.1:8443";
        /// <summary>
        /// One client is shared by all helper requests, and each request is awaited synchronously
        /// through Result.
        /// </summary>
        private static readonly HttpClient http = new HttpClient();

        /// <summary>
        /// Fiery credentials are filled only when dfe is Fiery. Printer fields are filled only when
        /// printerHost is non-null; otherwise they keep the form's defaults.
        /// </summary>
        private static MachineConnectionSetting Form(DfeModel dfe, string extHost, string printerHost)
        {
            // The "N" format gives 32 hex digits without dashes and the first 8 are kept, e.g.
            // "hj16 3f2a9c1b". Repeated runs therefore never reuse a name.
            var form = new MachineConnectionSetting { Name = "hj16 " + Guid.NewGuid().ToString("N").Substring(0, 8), Destination = Destination.Japan, DfeModel = dfe };
            form.ExtSetting.HostName = extHost;
            if (dfe == DfeModel.Fiery)
            {
                form.FierySetting.UserName = "admin";
                form.FierySetting.Password = "fierypw";
            }
            if (printerHost != null)
            {
                form.PrinterSetting.HostName = printerHost;
                form.PrinterSetting.UserName = "admin";
                form.PrinterSetting.Password = "gwpw";
            }
            return form;
        }

        /// <summary>MachineConnectionCommonViewModel.CreateMachineSettingFromProperties.</summary>
        private static MachineSetting FromForm(MachineConnectionSetting form)
        {
            // An invalid form fails the test here, before any device is contacted.
            Assert.True(form.Validate());
            // Every call makes a fresh Guid; Edit overwrites it with the stored one so the update
            // hits the same entry.
            var setting = new MachineSetting { Guid = Guid.NewGuid().ToString(), MachineName = form.Name, Destination = form.Destination,
                ExternalType = form.DfeModel.ExternalType, DfeVendor = form.DfeModel.Vendor };
            // With DfeModel.None no DFE settings are assigned here, which is why AssertSaved and
            // ForgetMachinesOn read them through ?.
            if (form.DfeModel != DfeModel.None)
            {
                setting.DfeConnectionSettings = new ConnectionSettings(form.ExtSetting.HostName);
                if (form.DfeModel == DfeModel.Fiery)
                {
                    setting.DfeConnectionSettings.UserName = form.FierySetting.UserName;
                    setting.DfeConnectionSettings.Password = form.FierySetting.Password;
                }
            }
            // Printer settings are built in every case, even for a controller-only form, from
            // whatever the form's printer fields hold.
            setting.PrinterConnectionSettings = new ConnectionSettings(form.PrinterSetting.HostName, form.PrinterSetting.UserName, form.PrinterSetting.Password);
            return setting;
        }

        /// <summary>
        /// The body of GetMachineInfoAdnMediaListAsync (create: withMedia) or GetMachineInfoAsync (edit):
        /// the first failing step's status code, else Success with the device facts in the setting.
        /// </summary>
        private static ErrorCodeDef Query(MachineSetting setting, bool withMedia, out List<CustomMedia> medias)
        {
            // medias is reset first, so the caller sees null whenever the query stops before the
            // media list.
            medias = null;
            var service = new MachineServiceFactory().Create(setting);
            var connect = service.TryConnect();
            // Each step returns the first non-Success code and skips the rest; if TryConnect
            // fails, GetMachineInfo and GetMediaList are never called.
            if (connect.StatusCode != ErrorCodeDef.Success) return connect.StatusCode;
            var info = service.GetMachineInfo();
            if (info.StatusCode != ErrorCodeDef.Success) return info.StatusCode;
            // The reported device facts are copied into the setting. Register, Edit and
            // AssertSaved later read Machine, MachineModel, ModelName, SerialNumber and InputTrays
            // from it, so this step must come before them.
            info.Information.ExportToMachineSetting(setting);
            // Edit passes false and stops here, without downloading media.
            if (!withMedia) return ErrorCodeDef.Success;
            var list = service.GetMediaList();
            if (list.StatusCode != ErrorCodeDef.Success) return list.StatusCode;
            // The list is copied into a new list so the caller can stamp and pass on its own
            // items.
            medias = list.MediaList.ToList();
            return ErrorCodeDef.Success;
        }

        /// <summary>
        /// Create: RegistMachineConnection (query, media tied to the machine), then
        /// CreateNewMachineConnection (MachineRepository.Create) and UpdateMediasFromMachine
        /// (SettingMedia, vendor, LocalFileService.AddCustomMedia).
        /// </summary>
        private static MachineSetting Register(MachineConnectionSetting form)
        {
            var setting = FromForm(form);
            List<CustomMedia> medias;
            Assert.Equal(ErrorCodeDef.Success, Query(setting, true, out medias));
            // First pass, as at registration: each media gets an id and the new machine's Guid
            // before the setting is saved.
            foreach (var media in medias)
            {
                media.Guid = Guid.NewGuid().ToString();
                media.MachineGuid = setting.Guid;
            }
            // The setting is created in the repository before its media are added locally.
            MachineRepository.GetInstance().Create(setting);
            // Second pass: each media gets another fresh Guid and is marked DRAFT and
            // synchronised. It is also stamped with the type and model the query reported;
            // AssertSaved checks SynchState and Machine.
            foreach (var media in medias)   // UpdateMediasFromMachine → SettingMedia
            {
                // The registration name falls back to MediaName when it is null or empty, so
                // AssertSaved can find the media by UserRegisName.
                if (string.IsNullOrEmpty(media.PrintControl.UserRegisName)) media.PrintControl.UserRegisName = media.PrintControl.MediaName;
                media.Guid = Guid.NewGuid().ToString();
                media.State = MediaState.DRAFT;
                media.SynchState = true;
                media.Machine = setting.Machine;
                media.MachineModel = setting.MachineModel;
                media.MachineGuid = setting.Guid;
                media.Vendor = Resources.MainScreenCustomerVendorName;
            }
            LocalFileService.GetInstance().AddCustomMedia(medias, setting);
            return setting;
        }

        /// <summary>MachineConManagementViewModel.DeleteMachineConnection: local custom media first, then the setting.</summary>
        private static void Unregister(MachineSetting setting)
        {
            // Media are removed while the setting still exists, then the setting itself.
            LocalFileService.GetInstance().DeleteCustomMediaAll(setting);
            MachineRepository.GetInstance().Delete(setting);
        }

        /// <summary>Machines another test left with one of these hosts would make CheckDuplication refuse ours.</summary>
        private static void ForgetMachinesOn(params string[] hosts)
        {
            // A machine matches if either its DFE host or its printer host equals one of the given
            // strings. A machine without DFE settings yields null there, which matches only if
            // null is among the hosts.
            foreach (var old in MachineRepository.GetInstance().GetAll().Where(x =>
                hosts.Contains(x.DfeConnectionSettings?.HostName) || hosts.Contains(x.PrinterConnectionSettings?.HostName)))
            {
                Unregister(old);
            }
        }

        private static string Send(HttpMethod method, string url, string body, string type)
        {
            // Content is attached even for GET, with an empty body. A non-2xx reply fails the test
            // with the URL and reply text; otherwise the reply text is returned.
            using (var response = http.SendAsync(new HttpRequestMessage(method, url) { Content = new StringContent(body, Encoding.UTF8, type) }).Result)
            {
                var text = response.Content.ReadAsStringAsync().Result;
                Assert.True(response.IsSuccessStatusCode, url + ": " + text);
                return text;
            }
        }

        /// <summary>A custom paper put straight on a GW printer stand-in (its REST API); returns its id.</summary>
        private static string PutGwPaper(string host, string name)
        {
            // The endpoint's state is read as plain text only to see which paper ids are already
            // in use.
            var taken = Send(HttpMethod.Get, "https://" + host + "/_stub/state", "", "application/json");
            // Takes the first of custom_51 to custom_100 whose quoted id is not in the state text.
            // If custom_51 and custom_52 appear, it returns custom_53; if all 50 appear, First
            // throws.
            var id = Enumerable.Range(51, 50).Select(n => "custom_" + n).First(x => !taken.Contains("\"" + x + "\""));
            Send(HttpMethod.Put, "https://" + host + "/rws/property/paper/settingsInfo", "{\"customPapers\":[{\"customPaperId\":\"" + id + "\",\"customPaperName\":\"" + name +
                "\",\"sizeName\":\"iso_a4\",\"weight\":\"paper_weight_2\",\"thickness\":100,\"type\":\"plain_paper\",\"color\":\"white\",\"punch\":false,\"texture\":false," +
                "\"duplex\":true,\"autoPaperSelect\":true,\"icon\":\"custom_paper\"}],\"advancedInfo\":true}", "application/json");
            return id;
        }

        private static void DeleteGwPaper(string host, string id)
        {
            // The test relies on this body, the same id with paper_weight_0 and advancedInfo
            // false, to clear the paper PutGwPaper put.
            Send(HttpMethod.Put, "https://" + host + "/rws/property/paper/settingsInfo",
                "{\"customPapers\":[{\"customPaperId\":\"" + id + "\",\"weight\":\"paper_weight_0\"}],\"advancedInfo\":false}", "application/json");
        }

        /// <summary>A media put straight on the Kurofune controller stand-in (its JMF message format).</summary>
        private static void KurofuneMedia(string operation, string name)
        {
            // Any operation other than "add" sends a delete request. On add the name becomes both
            // UserRegisName and MediaName; on delete it is the PaperCatalog.
            var body = operation == "add"
                ? "<MediaModifyRequest><SenderId>hj16</SenderId><UpdateMethod>Complete</UpdateMethod><KurofuneMedia><PrintControl><UserRegisName>" + name +
                  "</UserRegisName><MediaName>" + name + "</MediaName></PrintControl></KurofuneMedia></MediaModifyRequest>"
                : "<MediaDeleteRequest><SenderId>hj16</SenderId><PaperCatalog>" + name + "</PaperCatalog></MediaDeleteRequest>";
            // Success means a 2xx reply (checked in Send) with no Errors element in its XML.
            Assert.DoesNotContain("<Errors>", Send(HttpMethod.Post, Kurofune + "/webJmf/Device1", body, "application/vnd.cip4-jmf+xml"));
        }

        /// <summary>What the program reads back: the setting from the encrypted file, and the machine's local media names.</summary>
        private static void AssertSaved(MachineSetting registered, MachineType type, string modelName, params string[] mediaNames)
        {
            var file = Path.Combine(CommonConstants.SETTING_FOLDER, CommonConstants.MACHINE_SETTING_FILE);
            // The machine name must not appear as readable text in the settings file.
            Assert.DoesNotContain(registered.MachineName, File.ReadAllText(file, Encoding.UTF8));
            // The cache is cleared so GetById rereads the file instead of returning the object
            // Register just saved.
            MachineRepository.GetInstance().ClearCache();
            var saved = MachineRepository.GetInstance().GetById(registered.Guid);
            Assert.NotNull(saved);
            Assert.Equal(registered.MachineName, saved.MachineName);
            Assert.Equal(type, saved.Machine);
            Assert.Equal(modelName, saved.ModelName);
            Assert.Equal(registered.ExternalType, saved.ExternalType);
            Assert.Equal(registered.DfeConnectionSettings?.HostName, saved.DfeConnectionSettings?.HostName);
            Assert.Equal(registered.PrinterConnectionSettings.HostName, saved.PrinterConnectionSettings.HostName);
            // At least one input tray must have come from the device info and survived the round
            // trip.
            Assert.NotEmpty(saved.InputTrays);
            var local = LocalFileService.GetInstance().GetCustomMedias(saved).ToList();
            foreach (var name in mediaNames)
            {
                // Exactly one local media may carry the name, so a media stored twice fails too.
                var media = Assert.Single(local, x => x.PrintControl.UserRegisName == name);
                Assert.Equal(saved.Guid, media.MachineGuid);
                Assert.Equal(type, media.Machine);
                Assert.True(media.SynchState);
            }
        }

        /// <summary>EditMachineConnectionViewModel's constructor: the form filled from the stored setting.</summary>
        private static MachineConnectionSetting EditForm(MachineSetting stored)
        {
            // The DfeModel is recovered from the stored ExternalType and DfeVendor.
            var form = new MachineConnectionSetting { Name = stored.MachineName, Destination = stored.Destination,
                DfeModel = DfeModel.GetDfeModel(stored.ExternalType, stored.DfeVendor) };
            // The Fiery credential fields are copied whenever an external controller is set, not
            // only for Fiery.
            if (stored.ExternalType != ExternalControlType.None)
            {
                form.ExtSetting.HostName = stored.DfeConnectionSettings.HostName;
                form.FierySetting.UserName = stored.DfeConnectionSettings.UserName;
                form.FierySetting.Password = stored.DfeConnectionSettings.Password;
            }
            form.PrinterSetting.HostName = stored.PrinterConnectionSettings.HostName;
            form.PrinterSetting.UserName = stored.PrinterConnectionSettings.UserName;
            form.PrinterSetting.Password = stored.PrinterConnectionSettings.Password;
            return form;
        }

        /// <summary>
        /// ApplyEditMachineConnection (query, same type and model, serial change confirmed) and
        /// EditMachineConnection (MachineRepository.Update, then UpdateChangeMachineSetting moves the
        /// machine's media to the edited setting). Null when the edit is refused as another model.
        /// </summary>
        private static MachineSetting Edit(MachineSetting stored, MachineConnectionSetting form)
        {
            // FromForm gave a new Guid; reusing the stored one makes Update replace the existing
            // entry.
            var setting = FromForm(form);
            setting.Guid = stored.Guid;
            List<CustomMedia> none;
            Assert.Equal(ErrorCodeDef.Success, Query(setting, false, out none));
            // A different reported type or model returns null before anything is written, e.g. a
            // stored TaurusC3 against a TaurusC2 printer.
            if (!stored.IsSameTypeAndModel(setting.Machine, setting.MachineModel)) return null;
            var edited = setting.Clone();
            // The old setting is read before Update so the media lookup uses the machine as it was
            // before the edit.
            var old = MachineRepository.GetInstance().GetById(stored.Guid);
            MachineRepository.GetInstance().Update(edited);
            var medias = LocalFileService.GetInstance().GetCustomMedias(old).ToList();
            // The media keep their ids and only move to the edited machine's type, model and Guid.
            foreach (var media in medias)
            {
                media.Machine = edited.Machine;
                media.MachineModel = edited.MachineModel;
                media.MachineGuid = edited.Guid;
            }
            LocalFileService.GetInstance().UpdateCustomMedia(medias, edited);
            return edited;
        }

        /// <summary>127.0.0.4 reports the AndromedaP1 model of the shipped data.</summary>
        [Theory]
        [InlineData("127.0.0.3", MachineType.TaurusC3, "IM C8000")]
        [InlineData("127.0.0.4", MachineType.AndromedaP1, "Pro A1")]
        public void Registering_a_GW_printer_saves_it_and_downloads_its_media(string host, MachineType type, string modelName)
        {
            // Machines left on this host are removed first, then a paper with a unique name is
            // seeded on the printer.
            ForgetMachinesOn(host);
            var name = "hj16-gw-" + Guid.NewGuid().ToString("N").Substring(0, 8);
            var id = PutGwPaper(host, name);
            MachineSetting machine = null;
            try
            {
                // DfeModel.None with no DFE host: only the printer is queried.
                machine = Register(Form(DfeModel.None, null, host));
                AssertSaved(machine, type, modelName, name);
            }
            finally
            {
                // Unregister runs only if registration got as far as returning a setting; the
                // paper is removed in every case.
                if (machine != null) Unregister(machine);
                DeleteGwPaper(host, id);
            }
        }

        [Fact]
        public void Registering_a_Kurofune_controller_saves_it_and_downloads_its_media()
        {
            ForgetMachinesOn(Kurofune);
            var name = "hj16-kf-" + Guid.NewGuid().ToString("N").Substring(0, 8);
            KurofuneMedia("add", name);
            MachineSetting machine = null;
            try
            {
                // TotalFlow with the Kurofune URL as DFE host and no printer.
                machine = Register(Form(DfeModel.TotalFlow, Kurofune, null));
                AssertSaved(machine, MachineType.AndromedaP2, "Pro C9500", name);
            }
            finally
            {
                if (machine != null) Unregister(machine);
                KurofuneMedia("delete", name);
            }
        }

        [Fact]
        public void Registering_a_Fiery_controller_saves_it_and_downloads_its_printers_media()
        {
            const string printer = "127.0.0.2";
            // Both hosts are cleared, since a leftover machine can match on either its DFE or its
            // printer host.
            ForgetMachinesOn(Fiery, printer);
            var name = "hj16-fiery-" + Guid.NewGuid().ToString("N").Substring(0, 8);
            // The paper is seeded on the printer, not the Fiery host, and is expected among the
            // registered machine's media.
            var id = PutGwPaper(printer, name);
            MachineSetting machine = null;
            try
            {
                machine = Register(Form(DfeModel.Fiery, Fiery, printer));
                AssertSaved(machine, MachineType.TaurusC2, "Pro C5300S", name);
            }
            finally
            {
                if (machine != null) Unregister(machine);
                DeleteGwPaper(printer, id);
            }
        }
    
        [Fact]
        public void Editing_a_connection_keeps_the_machine_and_its_media_under_the_new_name_and_address()
        {
            const string host = "127.0.0.3", newHost = "127.0.0.1";
            // The new host is cleared too, because the edited setting will use it.
            ForgetMachinesOn(host, newHost);
            var name = "hj16-edit-" + Guid.NewGuid().ToString("N").Substring(0, 8);
            var id = PutGwPaper(host, name);
            MachineSetting machine = null;
            try
            {
                machine = Register(Form(DfeModel.None, null, host));

                // 127.0.0.2 is a printer of another model (TaurusC2): the edit is refused
                // (MSG_0017_MediaManagementModelNotMatchMsg) and nothing is written.
                var form = EditForm(machine);
                form.PrinterSetting.HostName = "127.0.0.2";
                Assert.Null(Edit(machine, form));

                form = EditForm(machine);
                form.Name = machine.MachineName + " renamed";
                form.PrinterSetting.HostName = newHost;
                var edited = Edit(machine, form);

                Assert.Equal(machine.Guid, edited.Guid);
                Assert.Equal("SN-" + newHost, edited.SerialNumber);
                // The media seeded on the old host is still found under the same Guid, so it was
                // moved to the edited setting, not downloaded again.
                AssertSaved(edited, MachineType.TaurusC3, "IM C8000", name);
                Assert.Equal(machine.MachineName + " renamed", MachineRepository.GetInstance().GetById(machine.Guid).MachineName);
                Assert.Equal(newHost, MachineRepository.GetInstance().GetById(machine.Guid).PrinterConnectionSettings.HostName);
                // Pointing machine at the edited setting makes finally unregister what is actually
                // stored.
                machine = edited;
            }
            finally
            {
                if (machine != null) Unregister(machine);
                // The paper is removed from the original host, where it was seeded.
                DeleteGwPaper(host, id);
            }
        }

        [Fact]
        public void Deleting_a_connection_removes_the_setting_and_its_local_media()
        {
            ForgetMachinesOn(Kurofune);
            var name = "hj16-del-" + Guid.NewGuid().ToString("N").Substring(0, 8);
            KurofuneMedia("add", name);
            try
            {
                var machine = Register(Form(DfeModel.TotalFlow, Kurofune, null));
                // Registration must have stored at least one local media for the deletion to show
                // anything.
                Assert.NotEmpty(LocalFileService.GetInstance().GetCustomMedias(machine).ToList());

                Unregister(machine);

                Assert.Null(MachineRepository.GetInstance().GetById(machine.Guid));
                Assert.Empty(LocalFileService.GetInstance().GetCustomMedias(machine).ToList());
                // Every local media is scanned, not just this machine's, so none may remain tied
                // to its Guid.
                Assert.DoesNotContain(LocalFileService.GetMedias(), x => (x as CustomMedia)?.MachineGuid == machine.Guid);
            }
            finally
            {
                KurofuneMedia("delete", name);
            }
        }

        /// <summary>
        /// The first failing step's code is what ShowErrorDialogGetDeviceInformation turns into the
        /// message; the dialog then returns before anything is saved.
        /// </summary>
        [Fact]
        public void A_wrong_address_or_a_refusing_stand_in_gives_the_connection_error_and_saves_nothing()
        {
            // The count taken first lets the end of the test show that no query saved a machine.
            var before = MachineRepository.GetInstance().GetAll().Count;
            List<CustomMedia> medias;

            // Nothing answers at 127.0.0.9: HttpDisconnected, shown as MSG_0054_MediaManagementConnectionFailedMsg (Connection case).
            Assert.Equal(ErrorCodeDef.HttpDisconnected, Query(FromForm(Form(DfeModel.None, null, "127.0.0.9")), true, out medias));
            // Nothing answers on port 8011: error.connection_failed, ERROR_SERVER_TIMEOUT_ERROR (MSG_0054, default case).
            Assert.Equal(ErrorCodeDef.ERROR_SERVER_TIMEOUT_ERROR, Query(FromForm(Form(DfeModel.TotalFlow, "http://127.0.0.1:8011", null)), true, out medias));
            // A GW printer stand-in given as the Fiery controller refuses the Fiery API (404):
            // ConnectionFailure, shown as MSG_0054_MediaManagementConnectionFailedMsg (Connection case).
            Assert.Equal(ErrorCodeDef.Connection, Query(FromForm(Form(DfeModel.Fiery, "127.0.0.3", "127.0.0.2")), true, out medias));

            // Each Query resets medias, so this checks the last call: no list when the query
            // fails.
            Assert.Null(medias);
            Assert.Equal(before, MachineRepository.GetInstance().GetAll().Count);
        }

        /// <summary>
        /// Connections saved from several threads while another thread reads the list all stay in
        /// the settings file, and no read or save fails.
        /// </summary>
        [Fact]
        public void Connections_saved_at_the_same_time_are_all_kept()
        {
            var repository = MachineRepository.GetInstance();
            // Forty settings carrying only a Guid and a name are enough for the repository to
            // store.
            var settings = Enumerable.Range(0, 40).Select(i => new MachineSetting { Guid = Guid.NewGuid().ToString(), MachineName = "hj16-race-" + i }).ToList();
            var stop = new System.Threading.ManualResetEventSlim();
            // The reader calls GetAll in a loop until stop is set, running alongside every save.
            var reader = System.Threading.Tasks.Task.Run(() => { while (!stop.IsSet) { repository.GetAll(); } });
            IList<MachineSetting> saved;
            try
            {
                // Up to four Create calls run at once; the method group is passed directly as the
                // loop body.
                System.Threading.Tasks.Parallel.ForEach(settings, new System.Threading.Tasks.ParallelOptions { MaxDegreeOfParallelism = 4 }, repository.Create);
            }
            finally
            {
                // The reader is stopped and the cache cleared, so the snapshot comes from the
                // file. The snapshot is taken before all 40 settings are deleted to keep them out
                // of other tests.
                stop.Set();
                repository.ClearCache();
                saved = repository.GetAll();
                settings.ForEach(repository.Delete);
            }
            // Waiting on the reader rethrows any exception its GetAll loop raised, wrapped in
            // AggregateException.
            reader.Wait();
            // Every one of the 40 Guids must be in the snapshot read back from the file.
            Assert.All(settings, x => Assert.Contains(saved, y => y.Guid == x.Guid));
        }
    }
}
