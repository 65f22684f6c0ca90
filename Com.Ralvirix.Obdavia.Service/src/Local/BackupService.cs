/*
 * Packs the application's data folders and the file-version file into a zip at the given path. The
 * targets are first copied into a fresh time-stamped folder under the temp folder. A header
 * listing every copied file is encrypted and written beside them, then the folder is zipped and
 * deleted. The header starts with "Backup_Restore" and has one path per line, relative to the temp
 * folder. Errors are logged and returned as a FileServiceResult instead of being thrown.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.IO.Compression;
using Com.Ralvirix.Obdavia.Utility.Constants;
using Com.Ralvirix.Obdavia.Utility.Helper;
using Com.Ralvirix.Obdavia.Utility;
using log4net;

namespace Com.Ralvirix.Obdavia.Service.Local
{
    /// <summary>
    /// this class used to Backup DATA File
    /// </summary>
    public class BackupService
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Each entry is tried first as a folder, copied recursively, then as a single file. An
        /// entry that exists as neither is skipped without error.
        /// </summary>
        private static readonly List<string> _backupDirList = new List<string>()
        {
            CommonConstants.MASTER_FOLDER,
            CommonConstants.CUSTOM_FOLDER,
            CommonConstants.SETTING_FOLDER,
            CommonConstants.USER_FOLDER,
            CommonConstants.PDF_USER_FOLDER,
            CommonConstants.FILE_VERSION_INFOR
        };

        public FileServiceResult Backup(String filePath)
        {
            string bacupTmpDirPath = Path.Combine(CommonConstants.TEMP_FOLDER, "Backup_" + DateTime.Now.ToString("yyyyMMddHHmmss"));
            try
            {
                // An old archive is removed first because ZipFile.CreateFromDirectory fails when
                // the destination file already exists.
                deleteFileIfExists(filePath);

                // Any folder with the same name is deleted first, so only files copied by this run
                // reach the archive.
                reCreateDir(bacupTmpDirPath);

                String headerData = createHeaderData(copyBackupTargetDirsTo(bacupTmpDirPath));

                // Written after the copy, so the header file does not list itself.
                writeHeaderData(headerData, Path.Combine(bacupTmpDirPath, CommonConstants.HEADER_FILE));

                // includeBaseDirectory is false, so the copied folders and the header file sit at
                // the archive root.
                ZipFile.CreateFromDirectory(bacupTmpDirPath, filePath, CompressionLevel.Fastest, false);


                return FileServiceResult.Success;
            }
            catch (UnauthorizedAccessException ex)
            {
                // Caught before the general handler so that permission problems get their own
                // result code.
                log.Error(ex);
                return FileServiceResult.UnauthorizedError;
            }
            catch (Exception ex)
            {
                log.Error(ex);
                return FileServiceResult.InternalError;
            }
            finally
            {
                //delete temp directory ignore error
                try
                {
                    // Runs on success and on failure; a folder that cannot be deleted only
                    // produces a warning.
                    Directory.Delete(bacupTmpDirPath, true);
                }
                catch (Exception ex)
                {
                    log.Warn("Failed to delete bacupTempDir (ignore error)", ex);
                }
            }
        }

        private static String createHeaderData(IEnumerable<String> copiedList)
        {
            StringBuilder sb = new StringBuilder();
            // The marker line lets a reader recognise the header as a backup, as distinct from
            // "Export" or "OBDAVIA_Rollback" headers.
            sb.AppendLine("Backup_Restore");

            foreach (string path in copiedList)
            {
                sb.AppendLine(path);
            }

            return sb.ToString();
        }

        private void writeHeaderData(String plainHeaderData, String filePath)
        {
            SecurityHelper sHelper = new SecurityHelper(SecurityKeyWrapper.GetSecurityPassKey());

            byte[] encryptedValue = sHelper.Encrypt(plainHeaderData);

            File.WriteAllBytes(filePath, encryptedValue);
        }

        private void deleteFileIfExists(String filePath)
        {
            if (File.Exists(filePath)) File.Delete(filePath);
        }

        private void reCreateDir(string dirPath)
        {
            if (Directory.Exists(dirPath)) Directory.Delete(dirPath, true);
            Directory.CreateDirectory(dirPath);
        }

        private IEnumerable<String> copyBackupTargetDirsTo(string backupTmpDirPath)
        {
            List<string> copyList = new List<string>();

            foreach (string backupDir in _backupDirList)
            {
                //copy need backup data to Temporary Directory
                DirectoryInfo dir = new DirectoryInfo(backupDir);

                if (dir.Exists)
                {
                    // Keeps only the last folder name of the source, so each target lands directly
                    // under the temp folder.
                    string tempDirName = Path.Combine(backupTmpDirPath, dir.Name);
                    copyList.AddRange(copyDir(backupDir, tempDirName));
                }
                else if (File.Exists(backupDir)) //for file 
                {
                    FileUtils.ForceCopy(backupDir, Path.Combine(backupTmpDirPath, dir.Name));
                    // The leading separator matches the form copyDir produces, such as
                    // "\\Master\\a.xml".
                    copyList.Add(Path.DirectorySeparatorChar + dir.Name);
                }
            }
            return copyList;
        }

        private IEnumerable<String> copyDir(string srcDirPath, string dstDirPath)
        {
            if (!Directory.Exists(srcDirPath)) return new List<string>();

            List<string> newlyCreatedFiles = null;
            // A reported copy failure throws, and the general catch in Backup turns it into
            // InternalError, so no archive is made.
            if (!FileUtils.DirectoryCopy(srcDirPath, dstDirPath, out newlyCreatedFiles))
            {
                throw new Exception($"Back up data error [{srcDirPath} -> {dstDirPath}]");
            }

            // An empty or unchanged source folder adds no header lines.
            if (newlyCreatedFiles == null || newlyCreatedFiles.Count == 0)
            {
                return new List<string>();
            }

            // Cutting the temp folder's full-path length leaves the separator before the top
            // folder name and everything after it.
            var parentDirLen = Directory.GetParent(dstDirPath).FullName.Length;
            return newlyCreatedFiles.Select(x => x.Substring(parentDirLen));
        }
    }
}
