/*
 * Exports a set of media definitions as a single zip file. Plain media are serialized into one
 * master XML file. Custom media are grouped by the external control type of their machine, and
 * each group gets its own XML file. An encrypted header file lists the export tag and which XML
 * file holds which group. Everything is first written into a fresh temp folder, then zipped to a
 * temp path, then moved to the target. Failures are reported as an ExportResult value rather than
 * thrown, except for null arguments.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using Com.Ralvirix.Obdavia.Model.Media.Storage;
using Com.Ralvirix.Obdavia.Model.Media;
using System.Text;
using Com.Ralvirix.Obdavia.Model.Enums;
using Com.Ralvirix.Obdavia.Utility.Constants;
using Com.Ralvirix.Obdavia.Model.Setting;
using Com.Ralvirix.Obdavia.Utility.Helper;
using System.IO.Compression;
using Com.Ralvirix.Obdavia.Utility;
using log4net;
using Com.Ralvirix.Obdavia.Model.Machine;
using Com.Ralvirix.Obdavia.Service.Repositories.Machines;
using Com.Ralvirix.Obdavia.Service.Repositories.PaperSettings;

namespace Com.Ralvirix.Obdavia.Service.Local
{
    public class MediaExportService
    {
        public const string EXT_XML = ".xml";

        private static readonly ILog log = LogManager.GetLogger(typeof(MediaExportService));

        private IMachineRepository _machineRepository;

        /// <summary>
        /// Defaults lazily to the shared repository the first time it is read; assigning it first
        /// lets another repository be used for machine lookups.
        /// </summary>
        public IMachineRepository MachineRepository
        {
            get
            {
                if (_machineRepository == null)
                {
                    _machineRepository = Repositories.Machines.MachineRepository.GetInstance();
                }
                return _machineRepository;
            }
            set
            {
                _machineRepository = value;
            }
        }

        public ExportResult ExportMediaToFile(IEnumerable<Media> mediaList, string exportFilePath)
        {
            if (mediaList == null) { throw new ArgumentNullException("mediaList"); }
            if (exportFilePath == null) { throw new ArgumentNullException("exportFilePath"); }

            // The comparison ignores case, so "out.ZIP" is kept as is, while "out" becomes
            // "out.zip" and "out.xml" becomes "out.xml.zip".
            if (!Path.GetExtension(exportFilePath).ToLower().Equals(".zip"))
            {
                exportFilePath += ".zip";
            }

            log.Info($@"Export media to file: {exportFilePath}");

            // Removes any existing target up front, so an old archive is not left in place when a
            // later step fails.
            var existsResult = DeleteFileIfExists(exportFilePath);
            if (existsResult != ExportResult.Success)
            {
                return existsResult;
            }

            string tmpFolderPath = null;
            string tmpZipPath = null;
            try
            {
                tmpFolderPath = createExportTempFolder(exportFilePath);
                SaveMediaDataToFolder(tmpFolderPath, mediaList);

                // The archive is built under a random temp name and then moved, so the target path
                // only appears once the zip is complete.
                tmpZipPath = Path.Combine(CommonConstants.TEMP_FOLDER, Guid.NewGuid().ToString("N"));
                ZipFile.CreateFromDirectory(tmpFolderPath, tmpZipPath, CompressionLevel.Fastest, false);
                File.Move(tmpZipPath, exportFilePath);
            }
            catch (UnauthorizedAccessException exp)
            {
                log.Warn(exp);
                return ExportResult.UnauthorizedError;
            }
            catch (Exception exp)
            {
                log.Error(exp);
                return ExportResult.InternalError;
            }
            finally
            {
                // If temp-folder creation failed, tmpFolderPath is still null; Directory.Delete
                // then throws, and that exception is only logged. After a successful move the temp
                // zip no longer exists, and File.Delete does not throw for a missing file.
                try
                {
                    Directory.Delete(tmpFolderPath, true);
                }
                catch (Exception exp)
                {
                    log.Warn(exp);
                }

                try
                {
                    File.Delete(tmpZipPath);
                }
                catch (Exception exp)
                {
                    log.Warn(exp);
                }
            }

            return ExportResult.Success;
        }

        /// <summary>
        /// File.Delete does not throw when the file is absent, so a missing target counts as
        /// Success. Bad or overlong paths map to InvalidPathError, and access and I/O errors both
        /// map to UnauthorizedError.
        /// </summary>
        private ExportResult DeleteFileIfExists(string path)
        {
            try
            {
                File.Delete(path);

                return ExportResult.Success;
            }
            catch (ArgumentException argEx)
            {
                log.Warn(argEx);
                return ExportResult.InvalidPathError;
            }
            catch (PathTooLongException pathEx)
            {
                log.Warn(pathEx);
                return ExportResult.InvalidPathError;
            }
            catch (UnauthorizedAccessException authEx)
            {
                log.Warn(authEx);
                return ExportResult.UnauthorizedError;
            }
            catch (IOException ioEx)
            {
                log.Warn(ioEx);
                return ExportResult.UnauthorizedError;
            }
            catch (Exception ex)
            {
                log.Error(ex);
                return ExportResult.InternalError;
            }
        }

        private string createExportTempFolder(string path)
        {
            // Named from the current time to the second plus the target's extension, for example
            // Export_20240101120000.zip. A folder already present under that name is wiped and
            // recreated.
            var newFolderPath = Path.Combine(CommonConstants.TEMP_FOLDER, @"Export_" + DateTime.Now.ToString("yyyyMMddHHmmss").ToString() + Path.GetExtension(path));
            if (Directory.Exists(newFolderPath))
            {
                Directory.Delete(newFolderPath, true);
            }

            Directory.CreateDirectory(newFolderPath);

            return newFolderPath;
        }

        private void SaveMediaDataToFolder(string tmpFolderPath, IEnumerable<Media> mediaList)
        {
            StringBuilder headerDataBuilder = new StringBuilder();
            headerDataBuilder.AppendLine(string.Format(@"Export|{0}", "0.9.0.0"));

            // Grouping runs before anything is written, so a custom media whose machine is not
            // found stops the export with no XML files created.
            Dictionary<ExternalControlType, IList<CustomMedia>> customMediaInDicForSerialize = divideCustomMediaIntoDfeTypes(mediaList);

            List<Media> masterMediaForSerialize = mediaList.Where(x => !(x is CustomMedia)).ToList();
            if (masterMediaForSerialize.Count > 0)
            {
                log.Debug($@"Export master media to tmp file");
                string fileName = Guid.NewGuid().ToString() + EXT_XML;
                var masterMediaFile = new MasterMediaFile(Path.Combine(tmpFolderPath, fileName), LocalFileService.GetInstance(), PaperLibraryReader.GetInstance());
                masterMediaFile.Add(masterMediaForSerialize);

                headerDataBuilder.AppendLine(string.Format(@"MS:{0}", fileName));
            }

            var customMediaFileFactory = new CustomMediaFileFactory();
            foreach (var type in customMediaInDicForSerialize.Keys)
            {
                log.Debug($@"Export kurofune media to tmp file");
                string fileName = Guid.NewGuid().ToString() + EXT_XML;
                customMediaFileFactory.Create(type, Path.Combine(tmpFolderPath, fileName)).Add(customMediaInDicForSerialize[type]);

                headerDataBuilder.AppendLine(string.Format(@"{0}:{1}", type, fileName));
            }

            var plainData = headerDataBuilder.ToString();
            var data = new SecurityHelper(SecurityKeyWrapper.GetSecurityPassKey()).Encrypt(plainData);
            File.WriteAllBytes(Path.Combine(tmpFolderPath, CommonConstants.HEADER_FILE), data);
        }

        /// <summary>
        /// Only CustomMedia items are collected; every other item is skipped here and handled as
        /// master media by the caller.
        /// </summary>
        private Dictionary<ExternalControlType, IList<CustomMedia>> divideCustomMediaIntoDfeTypes(IEnumerable<Media> mediaList)
        {
            var dic = new Dictionary<ExternalControlType, IList<CustomMedia>>();
            foreach (var media in mediaList)
            {
                var customMedia = media as CustomMedia;
                if (customMedia != null)
                {
                    var machine = MachineRepository.GetById(customMedia.MachineGuid);
                    if (machine == null)
                    {
                        // machine doesn't exist.
                        throw new ArgumentException($@"machine doesn't exist [{customMedia.MachineGuid}]");
                    }

                    if (!dic.ContainsKey(machine.ExternalType))
                    {
                        dic[machine.ExternalType] = new List<CustomMedia>();
                    }

                    // Called on the objects from the caller's list, not on copies, just before
                    // they are queued for serialization.
                    customMedia.InitializeForExport();

                    dic[machine.ExternalType].Add(customMedia);
                }
            }

            return dic;
        }
    }
}
