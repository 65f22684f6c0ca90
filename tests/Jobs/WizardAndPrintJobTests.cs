using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using Com.Ralvirix.Obdavia.Lang.Properties;
using Com.Ralvirix.Obdavia.Logic;
using Com.Ralvirix.Obdavia.Machine;
using Com.Ralvirix.Obdavia.Model.Common;
using Com.Ralvirix.Obdavia.Model.Enums;
using Com.Ralvirix.Obdavia.Model.Machine;
using Com.Ralvirix.Obdavia.Model.Media;
using Com.Ralvirix.Obdavia.Model.ModelInfo;
using Com.Ralvirix.Obdavia.Model.Setting;
using Com.Ralvirix.Obdavia.Model.TestChart;
using Com.Ralvirix.Obdavia.Service;
using Com.Ralvirix.Obdavia.Service.Engine;
using Com.Ralvirix.Obdavia.Service.Local;
using Com.Ralvirix.Obdavia.Service.Machine;
using Com.Ralvirix.Obdavia.Service.Repositories.Machines;
using Com.Ralvirix.Obdavia.Service.Repositories.TestCharts;
using Com.Ralvirix.Obdavia.Utility;
using Com.Ralvirix.Obdavia.Utility.Constants;
using Com.Ralvirix.Obdavia.ViewModel.CommonViewModel;
using Com.Ralvirix.Obdavia.Wizard;
using Com.Ralvirix.Obdavia.Wizard.FusingSetting;
using Com.Ralvirix.Obdavia.Wizard.GeneralInfo;
using Com.Ralvirix.Obdavia.Wizard.ImagePosition;
using Com.Ralvirix.Obdavia.Wizard.PaperFeedSetting;
using Com.Ralvirix.Obdavia.Wizard.PrintTest.TestChart;
using Microsoft.Win32;
using Newtonsoft.Json.Linq;
using Xunit;

namespace MediaManagementTool.Tests.Jobs
{
    /// <summary>
    /// The media wizard, test charts, test printing, magnification and auto image registration
    /// against the printer stand-ins. The wizard window, its machine pages, CustomMediaLogic (a
    /// Window field), the test chart windows and TestChartSettingItemViewModel (a BitmapSource
    /// field) hold WPF types, so each test runs the steps of those classes through the classes
    /// below them that they call, with the arguments they pass.
    /// GW media go to the printer at 127.0.0.3, which the synchronisation tests leave alone.
    /// </summary>
    [Collection("DataFolder")]
    public class WizardAndPrintJobTests
    {
        private const string GwPrinter = "127.0.0.3";

        private class RecordingDialogService : IDialogService
        {
            public readonly List<string> Shown = new List<string>();
            public void ShowInformationDialog(string resourceKey, params object[] args) { Shown.Add(resourceKey); }
            public bool ShowYesNoDialog(string resourceKey, params object[] args) { Shown.Add(resourceKey); return true; }
            public void ShowErrorDialog(SiteCode siteCode, string resourceKey, params object[] args) { Shown.Add(resourceKey); }
            public void ShowWarningDialog(SiteCode siteCode, string resourceKey, params object[] args) { Shown.Add(resourceKey); }
        }

        private static string NewName(string prefix) => prefix + " " + Guid.NewGuid().ToString("N").Substring(0, 8);

        /// <summary>
        /// A machine connection as the connection dialog makes it (a setting from the form, connect,
        /// the machine information written into it) and the management window stores it.
        /// </summary>
        private static MachineSetting ConnectMachine(ExternalControlType type, DfeVendor vendor, string dfeHost, string printerHost)
        {
            var machine = new MachineSetting
            {
                Guid = Guid.NewGuid().ToString(),
                MachineName = NewName("hj20"),
                Destination = Destination.Japan,
                ExternalType = type,
                DfeVendor = vendor,
                DfeConnectionSettings = dfeHost == null ? null : new ConnectionSettings(dfeHost) { UserName = "admin", Password = "admin" },
                PrinterConnectionSettings = new ConnectionSettings(printerHost, printerHost == null ? null : "admin", printerHost == null ? null : "admin"),
            };
            IMachineService service = new MachineServiceFactory().Create(machine);
            Assert.Equal(ErrorCodeDef.Success, service.TryConnect().StatusCode);
            MachineInfoResult info = service.GetMachineInfo();
            Assert.Equal(ErrorCodeDef.Success, info.StatusCode);
            info.Information.ExportToMachineSetting(machine);
            MachineRepository.GetInstance().Create(machine);
            return machine;
        }

        /// <summary>
        /// The media the wizard's create-media event makes for the machine chosen on the tray page,
        /// on the first tray, with the user media name from the general info page.
        /// </summary>
        private static CustomMedia NewWizardMedia(MachineSetting machine, string name)
        {
            CustomMedia media = MediaFactory.CreateNew(machine, PaperLibraryReader.GetInstance(), LocalFileService.GetInstance());
            media.SynchState = true;
            media.EngineItems.MachineSetting = machine;
            media.AdjustEngineData();
            media.TrayList = machine.AssignableInputTrayNameList.First();
            new InputGeneralInfoViewModel(media, WizardType.CreateNew, machine).UserRegisName = name;
            return media;
        }

        /// <summary>
        /// RegisterNewCustomMediaLogic's steps behind its progress window for a synchronised media:
        /// the printer is checked, the media registered on it and, unless temporary, stored locally.
        /// </summary>
        private static RegisterMediaResult Register(MachineSetting machine, CustomMedia media, bool temporary)
        {
            Assert.True(LogicUtils.IsValidMedia(media));
            IMachineService service = new MachineServiceFactory().Create(machine);
            MachineInformation information = service.GetMachineInfo().Information;
            Assert.True(machine.IsSameTypeAndModel(information.MachineType, information.MachineModel));
            Assert.Equal(MachineMediaStatus.NotExisted, service.IsExistedMedia(media).MediaStatus);
            LogicUtils.SetDefaultCalibrationIfNecessary(machine, media);
            RegisterMediaResult result = service.RegisterMedia(new List<CustomMedia> { media }, temporary);
            Assert.Equal(ErrorCodeDef.Success, result.StatusCode);
            if (!temporary)
            {
                LocalFileService.GetInstance().AddCustomMedia(new List<CustomMedia> { media }, machine);
            }
            return result;
        }

        /// <summary>UpdateCustomMediaLogic's steps behind its progress window.</summary>
        private static UpdateMediaResult Update(MachineSetting machine, CustomMedia media, bool temporary)
        {
            Assert.True(LocalFileService.GetInstance().CanUpdateMedia(media, machine));
            IMachineService service = new MachineServiceFactory().Create(machine);
            Assert.Equal(ErrorCodeDef.Success, service.GetMachineInfo().StatusCode);
            UpdateMediaResult result = service.UpdateMedia(new List<CustomMedia> { media }, temporary);
            Assert.Equal(ErrorCodeDef.Success, result.StatusCode);
            if (!temporary)
            {
                LocalFileService.GetInstance().SaveCustomMedia(media, machine);
            }
            return result;
        }

        private static JObject StandInState(string baseUrl)
        {
            ServicePointManager.ServerCertificateValidationCallback = (s, c, ch, e) => true;
            using (var client = new WebClient())
            {
                return JObject.Parse(client.DownloadString(baseUrl + "/_stub/state"));
            }
        }

        private static byte[] StandInFile(string url)
        {
            using (var client = new WebClient())
            {
                return client.DownloadData(url);
            }
        }

        /// <summary>The engine item values (printer units) the GW stand-in holds for a paper.</summary>
        private static JObject PaperOnGwPrinter(string customPaperId)
        {
            return (JObject)StandInState("https://" + GwPrinter)["advancedItems"]["custom_" + customPaperId];
        }

        private static string TempFile(string ext) => Path.Combine(Path.GetTempPath(), "mmt-" + Guid.NewGuid().ToString("N") + ext);

        /// <summary>A one-page A4 PDF written byte by byte.</summary>
        private static string MakePdf()
        {
            var objects = new[] { "<< /Type /Catalog /Pages 2 0 R >>", "<< /Type /Pages /Kids [3 0 R] /Count 1 >>", "<< /Type /Page /Parent 2 0 R /MediaBox [0 0 595.28 841.89] >>" };
            var pdf = new StringBuilder("%PDF-1.4\n");
            var offsets = new List<int>();
            for (int i = 0; i < objects.Length; i++)
            {
                offsets.Add(pdf.Length);
                pdf.Append($"{i + 1} 0 obj\n{objects[i]}\nendobj\n");
            }
            int xref = pdf.Length;
            pdf.Append($"xref\n0 {objects.Length + 1}\n0000000000 65535 f \n");
            offsets.ForEach(x => pdf.Append($"{x:D10} 00000 n \n"));
            pdf.Append($"trailer\n<< /Size {objects.Length + 1} /Root 1 0 R >>\nstartxref\n{xref}\n%%EOF\n");
            var path = TempFile(".pdf");
            File.WriteAllText(path, pdf.ToString(), Encoding.ASCII);
            return path;
        }

        private static string PdfText(byte[] data)
        {
            int start = Encoding.ASCII.GetString(data).IndexOf("%PDF", StringComparison.Ordinal);
            var path = TempFile(".pdf");
            File.WriteAllBytes(path, data.Skip(Math.Max(start, 0)).ToArray());
            var process = Process.Start(new ProcessStartInfo("pdftotext", $"\"{path}\" -") { RedirectStandardOutput = true, UseShellExecute = false });
            string text = process.StandardOutput.ReadToEnd();
            process.WaitForExit();
            return text;
        }

        /// <summary>
        /// TestChartViewModelContainer.AddNewTestChart and the thumbnail reading it starts: the
        /// PDF is copied into the user folder under a new Guid, the chart stored as Processing,
        /// then PdfService writes the thumbnail and the chart is stored as Created with its size.
        /// </summary>
        private static TestChartInfo AddUserChart(ITestChartRepository repository, string name, string pdf)
        {
            string guid = Guid.NewGuid().ToString();
            var chart = new TestChartInfo
            {
                Guid = guid, Type = TestChartType.UserSpecified, Status = TestChartStatus.Processing, TestChartName = name,
                TestChartFile = pdf, PdfResource = guid + ".pdf", ThumbnailResource = guid + ".png",
            };
            FileUtils.ForceCopy(pdf, Path.Combine(CommonConstants.PDF_USER_FOLDER, chart.PdfResource));
            repository.Create(chart);

            GetInfoResult info = PdfService.GetInstance().GetPdfInformation(chart.GetPdfPath(), chart.GetThumbnailPath());
            Assert.Equal(PdfBoxSerivceResult.Success, info.Status);
            chart.Status = TestChartStatus.Created;
            chart.PdfHeight = info.Information.Height * 10;
            chart.PdfWidth = info.Information.Width * 10;
            chart.PdfPageNumber = info.Information.NumOfPages;
            repository.Update(chart);
            return chart;
        }

        [Fact]
        public void Wizard_creates_a_media_with_the_page_settings_and_registers_it_on_the_printer()
        {
            MachineSetting machine = ConnectMachine(ExternalControlType.None, DfeVendor.None, null, GwPrinter);
            string name = NewName("wizard");
            CustomMedia media = NewWizardMedia(machine, name);

            // General info page.
            var general = new InputGeneralInfoViewModel(media, WizardType.CreateNew, machine);
            general.PaperWeight = 5;
            // Fusing page (T3): a temperature is kept within the limits for the paper.
            var fusing = new EngineItemSetting(media, 360, "fusing");
            EngineItemSetting.ApplyLimits(media, MinMaxExService.GetInstance(), new[] { fusing });
            fusing.Value = fusing.Max + 50;
            // Jam reduction page: the paper attitude correction; its detail settings stay closed
            // behind the access code.
            media.GetItem(423).Value = 2;
            Assert.False(AccessCodeController.Unlock("0000"));
            Assert.True(AccessCodeController.IsLocked);
            // Magnification page: the image position item of this model.
            var magnification = new MagnificationViewEngineItem(new ModelInfoFactory().Create(machine.Machine, machine.MachineModel, machine.ModelName), machine, media);
            int positionId = magnification.ImagePositionAcrossFeedSide1.Id;
            media.GetItem(positionId).Value = 3;
            // Advanced options: the detail window edits a copy, which OK copies back.
            var edited = (CustomMedia)media.Clone();
            edited.PrintControl.TwoSidedPrinting = false;
            media.Copy(edited, false);

            // OK: CustomMediaLogic.SaveCustomMedia registers the new media.
            media.SubmitChangedEngineItems();
            Register(machine, media, false);

            MachineMediaListResult list = new MachineServiceFactory().Create(machine).GetMediaList();
            Assert.Equal(ErrorCodeDef.Success, list.StatusCode);
            CustomMedia onPrinter = list.MediaList.Single(x => x.PrintControl.UserRegisName == name);
            Assert.Equal(5u, onPrinter.PrintControl.PaperWeight);
            Assert.False(onPrinter.PrintControl.TwoSidedPrinting);
            JObject items = PaperOnGwPrinter(media.CustomPaperId);
            Assert.Equal(fusing.Max, (double)items["360"]);
            Assert.Equal(2, (int)items["423"]);
            Assert.Equal(3, (int)items[positionId.ToString()]);
            CustomMedia local = LocalFileService.GetInstance().GetCustomMedias(machine).ToList().Single(x => x.Guid == media.Guid);
            Assert.Equal(name, local.PrintControl.UserRegisName);
            Assert.Equal(media.CustomPaperId, local.CustomPaperId);
        }

        [Fact]
        public void Wizard_general_page_size_gives_the_media_its_dimensions_so_the_controller_reads_it_back()
        {
            MachineSetting machine = ConnectMachine(ExternalControlType.Kurofune, DfeVendor.Ralvirix, "http://127.0.0.1:8010", null);
            string name = NewName("size");
            CustomMedia media = NewWizardMedia(machine, name);

            // General info page: A3 instead of the A4 MediaFactory gave; KurofuneMediaMapper
            // derives the size code from the dimensions.
            new InputGeneralInfoViewModel(media, WizardType.CreateNew, machine).PaperSizeCode = (int)PaperSize.A3_SEF;
            media.SubmitChangedEngineItems();
            Register(machine, media, false);

            CustomMedia onController = new MachineServiceFactory().Create(machine).GetMediaList().MediaList.Single(x => x.PrintControl.UserRegisName == name);
            Assert.Equal((uint)PaperSize.A3_SEF, onController.PrintControl.PaperSizeCode);
        }

        /// <summary>
        /// RegisterNewCustomMediaLogic saves the media locally when the machine information answers
        /// Connect_ConnectFail: an unreachable printer (nothing answers at 127.0.0.9) gives it.
        /// </summary>
        [Fact]
        public void Wizard_finish_sees_an_unreachable_printer_as_the_connection_failure_it_saves_locally_on()
        {
            var machine = new MachineSetting
            {
                Guid = Guid.NewGuid().ToString(), ExternalType = ExternalControlType.None, PrinterConnectionSettings = new ConnectionSettings("127.0.0.9", "admin", "admin"),
            };
            Assert.Equal(ErrorCodeDef.Connect_ConnectFail, new MachineServiceFactory().Create(machine).GetMachineInfo().StatusCode);
        }

        [Fact]
        public void Wizard_customizes_a_master_media_into_a_custom_media_on_the_printer()
        {
            MachineSetting machine = ConnectMachine(ExternalControlType.None, DfeVendor.None, null, GwPrinter);
            var master = new Media();
            master.Copy(NewWizardMedia(machine, "master paper"), false);
            master.State = 0;
            master.GetItem(1).Value = -2;
            master.SubmitChangedEngineItems();

            // The wizard opened on a master media (WizardType.Customize) copies it for the machine.
            CustomMedia media = MediaFactory.CreateFromMasterMedia(machine, master);
            Assert.Equal(string.Empty, media.PrintControl.UserRegisName);
            media.SynchState = true;
            media.EngineItems.MachineSetting = machine;
            media.AdjustEngineData();
            string name = NewName("custom");
            new InputGeneralInfoViewModel(media, WizardType.Customize, machine).UserRegisName = name;
            media.SubmitChangedEngineItems();
            Register(machine, media, false);

            Assert.Equal(-2, (int)PaperOnGwPrinter(media.CustomPaperId)["1"]);
            CustomMedia local = LocalFileService.GetInstance().GetCustomMedias(machine).ToList().Single(x => x.Guid == media.Guid);
            Assert.Equal(name, local.PrintControl.UserRegisName);
            Assert.NotEqual(master.Guid, local.Guid);
        }

        [Fact]
        public void Wizard_edit_cancel_restores_the_applied_media_and_ok_updates_it()
        {
            MachineSetting machine = ConnectMachine(ExternalControlType.None, DfeVendor.None, null, GwPrinter);
            CustomMedia stored = NewWizardMedia(machine, NewName("edit"));
            stored.GetItem(1).Value = 1;
            stored.SubmitChangedEngineItems();
            Register(machine, stored, false);

            // The wizard edits a clone; Apply updates the printer for now and keeps a restorer.
            var media = (CustomMedia)stored.Clone();
            media.GetItem(1).Value = 4;
            media.SubmitChangedEngineItems();
            IRegistrationRestorer restorer = Update(machine, media, true).Restorer;
            Assert.Equal(4, (int)PaperOnGwPrinter(media.CustomPaperId)["1"]);

            // Cancel: CustomMediaLogic.CancelCustomMedia hands the first restorer to the service.
            var dialogs = new RecordingDialogService();
            Assert.True(new RestoreCustomMediaService(dialogs).Restore(restorer, media));
            Assert.Empty(dialogs.Shown);
            Assert.Equal(1, (int)PaperOnGwPrinter(media.CustomPaperId)["1"]);

            // OK: the edit is saved on the printer and in the library.
            Update(machine, media, false);
            Assert.Equal(4, (int)PaperOnGwPrinter(media.CustomPaperId)["1"]);
            CustomMedia local = LocalFileService.GetInstance().GetCustomMedias(machine).ToList().Single(x => x.Guid == stored.Guid);
            Assert.Equal(4, local.GetItem(1).Value);
        }

        /// <summary>
        /// JamReductionViewModel and FusingOptimizationViewModel pick their pages by the media's
        /// machine. The jam pages' view models and their detail dialogs hold WPF types (Visibility,
        /// the dialog window), so the media is checked for every item they read, which their
        /// constructors subscribe to; the fusing pages' view models are built.
        /// </summary>
        [Fact]
        public void Wizard_jam_reduction_and_fusing_pages_find_their_items_on_the_K4_machines()
        {
            // AndromedaP1 (GW stand-in 127.0.0.4): A1JamReductionViewModel 15 and 111-118,
            // A1DetailViewViewModel 105, 107, 108; A1FusingOptimizationViewModel 56-58.
            CustomMedia media = NewWizardMedia(ConnectMachine(ExternalControlType.None, DfeVendor.None, null, "127.0.0.4"), NewName("a1"));
            Assert.Equal(MachineType.AndromedaP1, media.Machine);
            Assert.All(Enumerable.Range(111, 8).Concat(new[] { 15, 105, 107, 108 }), id => Assert.NotNull(media.GetItem(id)));
            Assert.Equal(58, new A1FusingOptimizationViewModel(media).FusingNipWidthAdjustmentForEnvelope.Id);

            // TaurusC2 (Fiery): T2JamReductionViewModel's EngineId items and the T2DetailViewViewModel
            // items 116-119, 121 and 122 it watches; T2FusingOptimizationViewModel 60-68.
            media = NewWizardMedia(ConnectMachine(ExternalControlType.Fiery, DfeVendor.EFI, "127.0.0.1:8443", "127.0.0.2"), NewName("t2"));
            var ids = typeof(EngineId).GetFields().Select(f => (int)f.GetValue(null)).Concat(new[] { 116, 117, 118, 119, 121, 122 });
            Assert.All(ids, id => Assert.NotNull(media.GetItem(id)));
            Assert.Equal(media.GetItem(60).Value, new T2FusingOptimizationViewModel(media).FusingTempBWFC);
        }

        [Fact]
        public void Test_charts_are_added_with_a_thumbnail_renamed_and_deleted_after_the_presets()
        {
            Directory.CreateDirectory(CommonConstants.PDF_USER_FOLDER);
            var repository = new TestChartRepository();
            List<string> presets = repository.GetAll().Select(x => x.Guid).ToList();
            // The shipped preset is listed as a preset, its PDF and thumbnail in the program's preset folder.
            TestChartInfo preset = repository.GetAll().First();
            Assert.Equal(Resources.PrintTestSettingScreenTypePreset, TestChartTypeName.GetTestChartTypeName(preset.Type));
            Assert.True(File.Exists(preset.GetPdfPath()) && File.Exists(preset.GetThumbnailPath()));
            string name = NewName("chart");

            // Add (AddEditTestChartPrintViewModel in add mode, then the container).
            TestChartInfo chart = AddUserChart(repository, name, MakePdf());
            Assert.True(File.Exists(Path.Combine(CommonConstants.PDF_USER_FOLDER, chart.Guid + ".pdf")));
            Assert.True(new FileInfo(Path.Combine(CommonConstants.PDF_USER_FOLDER, chart.Guid + ".png")).Length > 0);
            TestChartInfo stored = new TestChartRepository().FindById(chart.Guid);
            Assert.Equal(TestChartStatus.Created, stored.Status);
            Assert.Equal(1, stored.PdfPageNumber);
            Assert.Equal(210, stored.PdfWidth, 0);
            Assert.Equal(297, stored.PdfHeight, 0);

            // Edit: the name is set on the chart and the container updates it.
            chart.TestChartName = name + " renamed";
            repository.Update(chart);
            // The list shows the preset folder's charts first, then the user charts.
            List<TestChartInfo> all = new TestChartRepository().GetAll().ToList();
            Assert.Equal(presets, all.Take(presets.Count).Select(x => x.Guid));
            Assert.Equal(name + " renamed", all.Single(x => x.Guid == chart.Guid).TestChartName);

            // Delete: RemoveTestChart drops the chart and its files.
            repository.Delete(chart);
            File.Delete(Path.Combine(CommonConstants.PDF_USER_FOLDER, chart.Guid + ".pdf"));
            File.Delete(Path.Combine(CommonConstants.PDF_USER_FOLDER, chart.Guid + ".png"));
            Assert.Null(new TestChartRepository().FindById(chart.Guid));
        }

        /// <summary>
        /// The documents each printer stand-in received, with what the test checks beside them:
        /// the GW print file's PJL header, the Fiery job and the Kurofune job's last status.
        /// </summary>
        private static IEnumerable<(byte[] Pdf, string Detail)> PrintedOn(string kind)
        {
            switch (kind)
            {
                case "gw":
                    JObject gw = StandInState("https://" + GwPrinter);
                    return ((JObject)gw["printJobs"]).PropertyValues().Select(job => (JObject)gw["files"][(string)job["fileId"]]).Select(file => (
                        StandInFile("https://" + GwPrinter + "/_stub/files/" + file["fileId"]),
                        (bool)file["startsWithUel"] + " " + string.Join(";", file["pjl"].Values<string>())));
                case "fiery":
                    return StandInState("https://127.0.0.1:8443")["jobs"].Values<JObject>().Select(job => (
                        StandInFile("https://127.0.0.1:8443/_stub/jobs/" + job["id"] + "/file"), (string)job["title"]));
                default:
                    return ((JObject)StandInState("http://127.0.0.1:8010")["jobs"]).PropertyValues().Where(job => job["pdfSize"].Type != JTokenType.Null).Select(job => (
                        StandInFile("http://127.0.0.1:8010/_stub/jobs/" + job["JobId"] + "/pdf"), job["status"] + " polled " + job["polled"] + " mono " + job["ticket"]["WhiteBlackColorMode"]));
            }
        }

        /// <summary>The output bins TestChartPrintViewModel.SettingParameters lists for a machine.</summary>
        private static IEnumerable<string> ListedOutputBins(MachineSetting machine) =>
            machine.OutputTrays.Where(x => !string.IsNullOrEmpty(OutputTrayNames.GetObdaviaWordingId(x, machine.ExternalType)));

        /// <summary>TestChartPrintViewModel's settings for a media after SettingParameters, on its first listed bin.</summary>
        private static PrintDataSetting PrintSetting(MachineSetting machine, CustomMedia media) => new PrintDataSetting
        {
            MediaInfo = (CustomMedia)media.Clone(), TrayNumber = media.GetTrayList().First(), DeviceId = machine.DeviceUUID,
            WizardType = WizardType.CreateNew, NumberOfCopies = 1, PrintColor = PrintColorSettingType.Color, FuserSetting = FuserSetting.Standard,
            PrintSide = new PrintSideInfo(media.PrintControl.TwoSidedPrinting).SelectedItem.PrintSide,
            OutputBinName = ListedOutputBins(machine).First(), LongEdgeFeed = true, Orientation = Orientation.Portrait,
        };

        /// <summary>executePrint's built-in (DFE) chart branch: no PDF, the internal job, black and white.</summary>
        private static PrintDataSetting ChartSetting(MachineSetting machine, CustomMedia media)
        {
            PrintDataSetting setting = PrintSetting(machine, media);
            setting.PrintColor = PrintColorSettingType.B_W;
            setting.PDFDataFilePath = null;
            setting.InternalJobName = "TrayAdjustment";
            return setting;
        }

        [Theory]
        [InlineData("gw")]
        [InlineData("fiery")]
        [InlineData("kurofune")]
        public void Test_print_stamps_the_media_name_into_the_chart_and_prints_it(string kind)
        {
            MachineSetting machine = kind == "gw" ? ConnectMachine(ExternalControlType.None, DfeVendor.None, null, GwPrinter)
                : kind == "fiery" ? ConnectMachine(ExternalControlType.Fiery, DfeVendor.EFI, "127.0.0.1:8443", "127.0.0.2")
                : ConnectMachine(ExternalControlType.Kurofune, DfeVendor.Ralvirix, "http://127.0.0.1:8010", null);
            string name = NewName("print");
            CustomMedia media = NewWizardMedia(machine, name);
            Directory.CreateDirectory(CommonConstants.PDF_USER_FOLDER);
            Directory.CreateDirectory(CommonConstants.TEMP_FOLDER);
            TestChartInfo chart = AddUserChart(new TestChartRepository(), NewName("chart"), MakePdf());
            // The font comes from the Windows font registry key; under Mono a private registry holds it.
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Path.GetTempPath());
            Registry.LocalMachine.CreateSubKey(@"Software\Microsoft\Windows NT\CurrentVersion\Fonts").SetValue("DejaVu Sans (TrueType)", "DejaVuSans.ttf");

            // TestChartPrintViewModel: its settings for a PDF chart, then executePrint.
            PrintDataSetting setting = PrintSetting(machine, media);
            setting.PaperNumber = chart.PdfPageNumber;
            setting.PDFDataFilePath = Path.Combine(CommonConstants.TEMP_FOLDER, Guid.NewGuid() + ".pdf");
            InsertStringToPdfResult inserted = PdfService.GetInstance().InsertStringToPdf(chart.GetPdfPath(), setting.PDFDataFilePath, new List<string> { name });
            Assert.Equal(PdfBoxSerivceResult.Success, inserted.Status);
            IMachineService service = new MachineServiceFactory().Create(machine);
            MachineInformation information = service.GetMachineInfo().Information;
            Assert.True(machine.IsSameTypeAndModel(information.MachineType, information.MachineModel));

            Assert.Equal(PrintResult.Success, service.Print(setting, TimeSpan.FromMinutes(1)));
            FileUtils.ForceDeleteFile(setting.PDFDataFilePath);

            (byte[] Pdf, string Detail) printed = PrintedOn(kind).Single(x => PdfText(x.Pdf).Contains(name));
            if (kind == "gw")
            {
                Assert.StartsWith("True @PJL", printed.Detail);
            }
            else
            {
                Assert.Equal(kind == "fiery" ? Path.GetFileName(setting.PDFDataFilePath) : "FINISHED polled True mono false", printed.Detail);
            }
        }

        [Fact]
        public void Test_print_goes_out_on_the_GW_stand_in_through_every_output_bin_the_dialog_lists()
        {
            MachineSetting machine = ConnectMachine(ExternalControlType.None, DfeVendor.None, null, GwPrinter);
            CustomMedia media = NewWizardMedia(machine, NewName("bins"));
            IMachineService service = new MachineServiceFactory().Create(machine);
            PrintDataSetting setting = PrintSetting(machine, media);
            setting.PDFDataFilePath = MakePdf();

            foreach (string bin in ListedOutputBins(machine))
            {
                setting.OutputBinName = bin;
                Assert.Equal(PrintResult.Success, service.Print(setting, TimeSpan.FromMinutes(1)));
            }
        }

        [Fact]
        public void Test_print_of_the_DFE_chart_reaches_the_Kurofune_stand_in_as_its_internal_job()
        {
            MachineSetting machine = ConnectMachine(ExternalControlType.Kurofune, DfeVendor.Ralvirix, "http://127.0.0.1:8010", null);
            string name = NewName("dfe chart");
            CustomMedia media = NewWizardMedia(machine, name);

            Assert.Equal(PrintResult.Success, new MachineServiceFactory().Create(machine).Print(ChartSetting(machine, media), TimeSpan.FromMinutes(1)));

            JToken job = StandInState("http://127.0.0.1:8010")["jobs"].Values().Single(x => (string)x["ticket"]["PaperCatalog"] == name);
            Assert.Equal("TrayAdjustment", (string)job["InternalJobName"]);
            Assert.Equal(JTokenType.Null, job["pdfSize"].Type);
        }

        [Fact]
        public void Kurofune_test_print_lists_the_left_tray_and_prints_to_its_Left_bin()
        {
            MachineSetting machine = ConnectMachine(ExternalControlType.Kurofune, DfeVendor.Ralvirix, "http://127.0.0.1:8010", null);
            string name = NewName("left tray");
            PrintDataSetting setting = ChartSetting(machine, NewWizardMedia(machine, name));
            setting.OutputBinName = Assert.Single(ListedOutputBins(machine), x => x == "UC_EXT_TRAY");

            Assert.Equal(PrintResult.Success, new MachineServiceFactory().Create(machine).Print(setting, TimeSpan.FromMinutes(1)));

            JToken job = StandInState("http://127.0.0.1:8010")["jobs"].Values().Single(x => (string)x["ticket"]["PaperCatalog"] == name);
            Assert.Equal("Left", (string)job["ticket"]["OutputBinName"]);
        }

        [Fact]
        public void Kurofune_test_print_waits_past_a_QUEUED_job_status_to_the_finished_one()
        {
            // A relay before the Kurofune stand-in answers the job's first status poll QUEUED, as a
            // controller does while the job waits its turn; later polls get the stand-in's answer.
            int statusPolls = 0;
            using (var relay = new LocalHttpServer(request =>
            {
                var body = new MemoryStream();
                request.InputStream.CopyTo(body);
                using (var client = new WebClient())
                {
                    client.Headers[HttpRequestHeader.ContentType] = request.ContentType;
                    string reply = Encoding.UTF8.GetString(client.UploadData("http://127.0.0.1:8010" + request.Url.PathAndQuery, body.ToArray()));
                    return (200, reply.StartsWith("<JobStatusResponse") && statusPolls++ == 0 ? Regex.Replace(reply, "<Status>\\w+</Status>", "<Status>QUEUED</Status>") : reply);
                }
            }))
            {
                MachineSetting machine = ConnectMachine(ExternalControlType.Kurofune, DfeVendor.Ralvirix, "http://127.0.0.1:" + relay.BaseUri.Port, null);
                CustomMedia media = NewWizardMedia(machine, NewName("queued"));

                Assert.Equal(PrintResult.Success, new MachineServiceFactory().Create(machine).Print(ChartSetting(machine, media), TimeSpan.FromSeconds(30)));
                Assert.True(statusPolls >= 2);
            }
        }

        [Fact]
        public void Measure_points_are_saved_to_Measure_dat_and_read_back_by_the_next_wizard()
        {
            Directory.CreateDirectory(CommonConstants.SETTING_FOLDER);
            var setting = new MeasurePointSetting { MeasurePointL = 451.25, MeasurePointAE = 14.5, MeasurePointBF = 401, MeasurePointCG = 19.75, MeasurePointDH = 281.5 };

            LocalFileService.GetInstance().SaveMeasureSetting(setting);
            MeasurePointSetting read = LocalFileService.GetInstance().GetMeasureSetting();

            Assert.True(File.Exists(Path.Combine(CommonConstants.SETTING_FOLDER, "Measure.dat")));
            Assert.Equal(new[] { 451.25, 14.5, 401, 19.75, 281.5 },
                new[] { read.MeasurePointL, read.MeasurePointAE, read.MeasurePointBF, read.MeasurePointCG, read.MeasurePointDH });
        }

        [Fact]
        public void Auto_image_registration_adjusts_on_the_printer_and_returns_values_for_the_media_items()
        {
            MachineSetting machine = ConnectMachine(ExternalControlType.None, DfeVendor.None, null, GwPrinter);
            CustomMedia media = NewWizardMedia(machine, NewName("registration"));
            IMachineService service = new MachineServiceFactory().Create(machine);
            string tray = media.GetTrayList().First();

            // AutoImageRegistration.Adjust: the sheet count first, then the adjustment job.
            AdjustAutoImageGetPaperCountResult count = service.AdjustAutoImageRegistrationGetPaperCount(tray);
            Assert.Equal(ErrorCodeDef.NONE, count.StatusCode);
            Assert.True(count.FrontCount > 0);
            AdjustAutoImageRegistrationResult result = service.AdjustAutoImageRegistration(
                new ImageRegistrationSetting(media, tray, false, TimeSpan.FromMinutes(1)));
            Assert.Equal(ErrorCodeDef.NONE, result.StatusCode);
            Assert.Equal(AdjustAutoImageRegistrationStatus.Completed, result.RegistrationStatus);
            // The result window's Execute writes each value into the media's item of that id.
            Assert.NotEmpty(result.RegistrationResultItems);
            Assert.All(result.RegistrationResultItems, x => Assert.NotNull(media.GetItem(x.Key)));
        }
    }
}
