/*
 * Runs the main window's menu jobs without WPF against the shared data folder: Moses scan search,
 * help folder choice, update settings, default column layout and exit. Each test sets up its
 * files, media or process and calls the same service classes the view models call. They then check
 * what those classes read back or leave on disk. Process-wide state is shared, as the tests touch
 * the LocalFileService singleton, the setting and temp folders, an environment variable and the
 * thread's UI culture. Cleanup sits in finally blocks where a failed step would otherwise leave
 * data behind.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using Com.Ralvirix.Obdavia.Columns;
using Com.Ralvirix.Obdavia.Help;
using Com.Ralvirix.Obdavia.Model.Common;
using Com.Ralvirix.Obdavia.Model.Enums;
using Com.Ralvirix.Obdavia.Model.Media;
using Com.Ralvirix.Obdavia.Model.Search;
using Com.Ralvirix.Obdavia.Service;
using Com.Ralvirix.Obdavia.Service.Local;
using Com.Ralvirix.Obdavia.Utility;
using Com.Ralvirix.Obdavia.Utility.Constants;
using Xunit;

namespace MediaManagementTool.Tests.Jobs
{
    /// <summary>
    /// The menu jobs of the main window below WPF: Moses scanner search, help, update settings,
    /// default setting and exit. Version information (AboutVersion) computes its text in the WPF
    /// window itself and has no test here; the column and window-size saves of exit and default
    /// setting hold System.Windows types (ColumnInfo.Visibility, MediaManagementToolSize.WindowState)
    /// that do not load under Mono.
    /// </summary>
    [Collection("DataFolder")]
    public class MiscJobTests
    {
        /// <summary>The 60-byte Moses parameter of a media: info u32 + 28 x u16, little-endian.</summary>
        private static byte[] MosesParam(ushort thickness, params ushort[] group0)
        {
            // Group values fill the slots from index 0, and more than 28 of them makes CopyTo
            // throw.
            var sns = new ushort[28];
            group0.CopyTo(sns, 0);
            // Slot 20 holds the thickness and overwrites any group value given there.
            sns[20] = thickness;
            // 4 zero bytes for the info word plus 28 × 2 bytes give the 60 bytes; MosesParam(100,
            // 1000, 1200, 800, 900, 1100) sets slots 0–4 and slot 20.
            return BitConverter.GetBytes(0u).Concat(sns.SelectMany(BitConverter.GetBytes)).ToArray();
        }

        private static Media MasterMedia(string name, byte[] mosesParam)
        {
            var media = new Media { Machine = MachineType.TaurusC3 };
            media.PrintControl.UserRegisName = name;
            media.PrintControl.MosesParam = mosesParam;
            return media;
        }

        [Fact]
        public void Moses_search_ranks_the_library_media_against_the_scan_best_first()
        {
            // The tag makes every name unique, so this test's media can be found among whatever
            // else the shared library holds.
            string tag = Guid.NewGuid().ToString("N");
            Media same = MasterMedia("same " + tag, MosesParam(100, 1000, 1200, 800, 900, 1100));
            // 2 % off on every channel: about 96 %.
            Media close = MasterMedia("close " + tag, MosesParam(100, 1020, 1224, 816, 918, 1122));
            // 20 % off: about 76 %, under the 80 % the search asks for.
            Media far = MasterMedia("far " + tag, MosesParam(100, 1200, 1440, 960, 1080, 1320));
            // A media with no Moses parameter, which must not appear in the ranking.
            Media without = MasterMedia("none " + tag, null);
            // Added in an order unlike the expected ranking, so the order checked below must come
            // from the scores.
            var added = new[] { close, far, without, same };
            LocalFileService.GetInstance().AddMasterMedia(added);
            string scan = Path.Combine(Path.GetTempPath(), "mmt-scan-" + tag + ".txt");
            // The scan line repeats the channels and thickness of "same", so that media should
            // match exactly.
            File.WriteAllText(scan, "sns 1000 1200 800 900 1100 100\n");
            // GetPaperData is expected to read its scan from the file named here.
            Environment.SetEnvironmentVariable("MOSES_SCAN_FILE", scan);
            List<Media> library;
            List<MosesSearchResult> results;
            try
            {
                // As LocalMediaMainViewModel's search threads do: scan, then rank the media of the
                // library it loaded with GetSystemData.
                var moses = new MosesWrapper();
                ScanData scanData = moses.GetPaperData();
                library = LocalFileService.GetInstance().GetSystemData().MediaInfo;
                results = moses.MosesParamSearch(library, scanData.scanData, scanData.scoreParam);
            }
            finally
            {
                // Runs even when the search throws, so the scan file and the four media never stay
                // in the shared library.
                File.Delete(scan);
                LocalFileService.GetInstance().DeleteMasterMedia(added);
            }

            var mine = new[] { same.Guid, close.Guid, far.Guid, without.Guid };
            // Keeps only this test's media, because the library can hold others.
            var ranked = results.Where(x => mine.Contains(x.MediaGuid)).ToList();
            // Only two entries remain: far falls under the threshold and without has nothing to
            // compare.
            Assert.Equal(new[] { same.Guid, close.Guid }, ranked.Select(x => x.MediaGuid));
            // Identical values score 10000, so close's roughly 96 % lands near 9600, above the
            // threshold and below a full match.
            Assert.Equal(10000, ranked[0].Conformability);
            Assert.InRange(ranked[1].Conformability, MosesWrapper.DefaultThreshold, 9999);
            // Confirms the result's Guid leads back to the right media in the loaded library.
            Assert.Equal("close " + tag, library.Find(x => x.Guid == ranked[1].MediaGuid).PrintControl.UserRegisName);
        }

        [Fact]
        public void Help_opens_the_folder_of_the_current_culture_or_falls_back()
        {
            // The UI culture belongs to the thread, so it is saved here and put back in finally.
            CultureInfo saved = Thread.CurrentThread.CurrentUICulture;
            string br = Path.Combine(ContextHelp.HelpDataDirectory, "br");
            string ptBR = Path.Combine(ContextHelp.HelpDataDirectory, "pt-BR");
            Func<string, string> folderUnder = culture =>
            {
                Thread.CurrentThread.CurrentUICulture = new CultureInfo(culture);
                return ContextHelp.GetLocalizedHelpDataDirectory();
            };
            try
            {
                string en = Path.Combine(ContextHelp.HelpDataDirectory, "en");
                // en-US resolves to the en folder, which must also hold an index.html.
                Assert.Equal(en, folderUnder("en-US"));
                Assert.True(File.Exists(Path.Combine(en, "index.html")));
                // ja-JP has no folder of its own and falls back to en.
                Assert.Equal(en, folderUnder("ja-JP"));
                // Portuguese pages are kept under "br".
                Directory.CreateDirectory(br);
                // With only br present, pt-BR is served from br.
                Assert.Equal(br, folderUnder("pt-BR"));
                Directory.CreateDirectory(ptBR);
                // Once a pt-BR folder exists, it is preferred over br.
                Assert.Equal(ptBR, folderUnder("pt-BR"));
            }
            finally
            {
                Thread.CurrentThread.CurrentUICulture = saved;
                // Removes only the folders that were created, with their contents.
                foreach (var folder in new[] { br, ptBR }.Where(Directory.Exists)) Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void Update_setting_saved_is_what_the_next_read_returns()
        {
            // UpdateSettingViewModel's Apply saves the setting its radio buttons changed.
            var setting = LocalFileService.GetInstance().GetSynchronizeSetting();
            // Both values are changed, so the read-back shows the save wrote each field.
            setting.ServerSynchronize = true;
            setting.MachineSynchronize = MachineUpdateType.ByMachine;

            Assert.True(LocalFileService.GetInstance().SaveSynchronizeSetting(setting));

            var read = LocalFileService.GetInstance().GetSynchronizeSetting();
            Assert.Equal(MachineUpdateType.ByMachine, read.MachineSynchronize);
            Assert.True(read.ServerSynchronize);
            // Removes the saved file so later tests read the defaults again.
            File.Delete(Path.Combine(CommonConstants.SETTING_FOLDER, CommonConstants.SYNCHRONIZE_SETTING_FILE));
        }

        [Fact]
        public void Default_setting_drops_the_saved_layout_of_the_download_list()
        {
            string server = Path.Combine(CommonConstants.SETTING_FOLDER, "ServerColumnProperties.xml");
            Directory.CreateDirectory(CommonConstants.SETTING_FOLDER);
            // A minimal stored layout, with the folder created first, so DeleteSetting has a file
            // to remove.
            File.WriteAllText(server, "<ColumnInfoFile><Columns /></ColumnInfoFile>");

            // LocalMediaMainViewModel.RestoreDefaultViewSetting, after resetting the grid itself.
            new ServerColumnManager().DeleteSetting();

            // The next Restore finds nothing stored and applies the default columns.
            Assert.False(File.Exists(server));
        }

        [Fact]
        public void Exit_stops_the_pdf_helper_and_deletes_the_temp_folder()
        {
            var pdfService = PdfService.GetInstance();
            // Stop before Start makes the helper a newly started process for this test.
            pdfService.Stop();
            pdfService.Start();
            // The helper process is private, so reflection fetches it to check later that it
            // exits.
            var helper = (Process)typeof(PdfService).GetField("PdfBoxProcess", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(pdfService);
            string readOnly = Path.Combine(CommonConstants.TEMP_FOLDER, "Backup_x", "left.pdf");
            Directory.CreateDirectory(Path.GetDirectoryName(readOnly));
            File.WriteAllText(readOnly, "x");
            // A read-only file in a nested folder checks that the forced delete gets past the
            // attribute.
            File.SetAttributes(readOnly, FileAttributes.ReadOnly);

            // App.exitApplication.
            pdfService.Stop();
            // Same order as on exit: the helper is stopped before the temp folder goes.
            FileUtils.ForceDeleteDirectory(CommonConstants.TEMP_FOLDER);

            // Gives the helper up to five seconds to end after Stop.
            Assert.True(helper.WaitForExit(5000));
            Assert.False(Directory.Exists(CommonConstants.TEMP_FOLDER));
        }
    }
}
