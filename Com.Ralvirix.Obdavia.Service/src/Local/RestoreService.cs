/*
 * Replaces the application's data folders and version file with the contents of an exported zip,
 * keeping the current data so it can be restored on failure. Restore first moves each existing
 * data folder or file into a rollback folder and records what was moved in an encrypted rollback
 * header. It then extracts the zip to a timestamped temp folder and reads that archive's encrypted
 * header. Each header entry is copied into the application data folder, and the result is checked
 * to contain exactly the expected paths. Any failure after the input file is found triggers
 * RollBackDataService. The extracted folder is always removed at the end.
 */
using log4net;
using Com.Ralvirix.Obdavia.Utility;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System;
using Com.Ralvirix.Obdavia.Utility.Constants;
using Com.Ralvirix.Obdavia.Utility.Helper;
using System.Reflection;
using System.Text;
using ApplicationException = Com.Ralvirix.Obdavia.Utility.ApplicationException;

namespace Com.Ralvirix.Obdavia.Service.Local
{
    public class RestoreService
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public RestoreService()
        {
        }

        /// <summary>
        /// The first line is the "OBDAVIA_Rollback" marker. Entries that begin with the rollback
        /// folder plus a separator lose that prefix, so they become relative to the rollback
        /// folder. Other entries, such as the bare file name returned for a moved file, are written
        /// unchanged.
        /// </summary>
        private static string createHeaderData(IEnumerable<string> copiedList)
        {
            StringBuilder headerDataBuilder = new StringBuilder();
            headerDataBuilder.AppendLine("OBDAVIA_Rollback");
            foreach (var item in copiedList)
            {
                if (item.StartsWith(CommonConstants.ROLLBACK_FOLDER + Path.DirectorySeparatorChar))
                {
                    headerDataBuilder.AppendLine(item.Replace(CommonConstants.ROLLBACK_FOLDER + Path.DirectorySeparatorChar, string.Empty));
                }
                else
                {
                    headerDataBuilder.AppendLine(item);
                }
            }
            return headerDataBuilder.ToString();
        }

        private void writeHeaderData(string plainHeaderData, string filePath)
        {
            var data = new SecurityHelper(SecurityKeyWrapper.GetSecurityPassKey()).Encrypt(plainHeaderData);
            File.WriteAllBytes(filePath, data);
        }

        public bool Restore(string fileName)
        {
            // The outer try only catches ApplicationException. The inner catch wraps every failure
            // into one, so any error after the file check reaches the rollback branch.
            using (dev.LogMethod(log, "Restore"))
            {
                string rollbackDir = CommonConstants.ROLLBACK_FOLDER;
                string unzipDir = Path.Combine(CommonConstants.TEMP_FOLDER, @"Unzip_" + DateTime.Now.ToString("yyyyMMddHHmmss"));

                var copiedList = new List<string>();
                try
                {
                    if (!File.Exists(fileName))
                    {
                        return false;
                    }

                    try
                    {
                        // The rollback folder is recreated empty, so it holds only the data moved
                        // aside by this run.
                        if (Directory.Exists(rollbackDir))
                        {
                            Directory.Delete(rollbackDir, true);
                        }

                        Directory.CreateDirectory(rollbackDir);

                        var rollbackList = new List<string>();
                        // Each source is copied into the rollback folder and then deleted. After
                        // these calls the live data locations no longer hold their old contents.
                        rollbackList.AddRange(moveToRollbackDir(CommonConstants.MASTER_FOLDER, rollbackDir));
                        rollbackList.AddRange(moveToRollbackDir(CommonConstants.CUSTOM_FOLDER, rollbackDir));
                        rollbackList.AddRange(moveToRollbackDir(CommonConstants.SETTING_FOLDER, rollbackDir));
                        rollbackList.AddRange(moveToRollbackDir(CommonConstants.USER_FOLDER, rollbackDir));
                        rollbackList.AddRange(moveToRollbackDir(CommonConstants.PDF_USER_FOLDER, rollbackDir));
                        rollbackList.AddRange(moveToRollbackDir(CommonConstants.FILE_VERSION_INFOR, rollbackDir));

                        writeHeaderData(createHeaderData(rollbackList), Path.Combine(rollbackDir, CommonConstants.HEADER_FILE));

                        // Extraction runs only after the current data has been moved aside and the
                        // rollback header has been written.
                        ZipFile.ExtractToDirectory(fileName, unzipDir);

                        IList<string> restoreList = readHeader(Path.Combine(unzipDir, CommonConstants.HEADER_FILE));
                        validateRetoreList(restoreList);

                        List<string> restoreResults = new List<string>();
                        List<string> restoreObjsForCheck = new List<string>();

                        // Index 0 is the header marker checked by validateRetoreList, so the paths
                        // start at index 1.
                        for (int i = 1; i < restoreList.Count; i++)
                        {
                            // Entries are joined to the base folders by plain string
                            // concatenation, not Path.Combine. The containment checks below then
                            // reject any entry that resolves outside either folder, for example
                            // one containing "..".
                            var src = unzipDir + restoreList[i];
                            var dest = CommonConstants.APPLICATION_DATA_FOLDER + restoreList[i];
                            if (!isPathInsideFolder(src, unzipDir) || !isPathInsideFolder(dest, CommonConstants.APPLICATION_DATA_FOLDER))
                            {
                                throw new Exception($@"Import data is not corrected [{restoreList[i]} is outside the data folder]");
                            }
                            // Throws when the extracted entry is neither a folder nor a file,
                            // which stops the restore and leads to rollback.
                            bool isDirectory = isDirectoryPath(src);

                            // Every entry is expected, whichever branch runs. A folder whose
                            // destination already exists adds nothing to the results. A file other
                            // than the version info file adds nothing either. In both cases the
                            // checks below fail.
                            restoreObjsForCheck.Add(dest);
                            if (isDirectory)
                            {
                                if (!Directory.Exists(dest))
                                {
                                    List<string> copiedPaths = null;
                                    if (!FileUtils.DirectoryCopy(src, dest, out copiedPaths, true))
                                    {
                                        throw new Exception("Copy data to application data folder failed");
                                    }
                                    restoreResults.AddRange(copiedPaths);
                                }
                            }
                            else
                            {
                                if (dest.ToUpper() == CommonConstants.FILE_VERSION_INFOR.ToUpper())
                                {
                                    FileUtils.ForceCopy(src, dest);
                                    restoreResults.Add(dest);
                                }
                            }
                        }

                        // The first check compares only the counts. The two FindAll passes then
                        // require every result to appear in the expected list and every expected
                        // path to appear in the results.
                        if (restoreResults.Count != restoreObjsForCheck.Count)
                        {
                            throw new Exception("Missing data when restore");
                        }

                        List<string> difftList = restoreResults.FindAll(x => restoreObjsForCheck.Find(y => x == y) == null);
                        List<string> difftList2 = restoreObjsForCheck.FindAll(x => restoreResults.Find(y => x == y) == null);
                        if (difftList.Count != 0 || difftList2.Count != 0)
                        {
                            throw new Exception("Missing data when restore 2");
                        }
                    }
                    catch (Exception exp)
                    {
                        log.Error(exp);
                        throw new ApplicationException(ErrorCodeDef.Others, exp.Message);
                    }

                    return true;
                }
                catch (ApplicationException aexp)
                {
                    log.Error(aexp);
                    try
                    {
                        RollBackDataService rollbackService = new RollBackDataService();
                        if (rollbackService.IsNeedRollback())
                        {
                            rollbackService.RollBackData();
                            CommonUtils.DeleteDirectoryIgnoreError(rollbackDir);
                        }
                    }
                    catch (Exception exp)
                    {
                        log.Error(exp);
                    }
                    // False covers both a missing input file and any failure that led to a
                    // rollback attempt. An error during rollback itself is only logged.
                    return false;
                }
                finally
                {
                    // Runs on every exit path, including the early return for a missing file.
                    CommonUtils.DeleteDirectoryIgnoreError(unzipDir);
                }
            }
        }

        /// <summary>
        /// Removes each data folder and the version info file, ignoring errors.
        /// </summary>
        private void deleteApplicationData()
        {
            CommonUtils.DeleteDirectoryIgnoreError(CommonConstants.MASTER_FOLDER);
            CommonUtils.DeleteDirectoryIgnoreError(CommonConstants.CUSTOM_FOLDER);
            CommonUtils.DeleteDirectoryIgnoreError(CommonConstants.SETTING_FOLDER);
            CommonUtils.DeleteDirectoryIgnoreError(CommonConstants.USER_FOLDER);
            CommonUtils.DeleteDirectoryIgnoreError(CommonConstants.PDF_USER_FOLDER);
            CommonUtils.DeleteDirectoryIgnoreError(CommonConstants.FILE_VERSION_INFOR);
        }

        /// <summary>
        /// Both paths are made absolute and stripped of trailing separators before comparing,
        /// ignoring case. For example, with base C:\Data, C:\Data\x passes, C:\Data\..\x resolves
        /// to C:\x and fails, and C:\DataX fails because a separator must follow the base.
        /// </summary>
        private static bool isPathInsideFolder(string path, string baseFolder)
        {
            var baseFull = Path.GetFullPath(string.IsNullOrEmpty(baseFolder) ? "." : baseFolder)
                .TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
            var fullPath = Path.GetFullPath(string.IsNullOrEmpty(path) ? "." : path)
                .TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
            return fullPath.Equals(baseFull, StringComparison.OrdinalIgnoreCase)
                || fullPath.StartsWith(baseFull + Path.DirectorySeparatorChar, StringComparison.OrdinalIgnoreCase);
        }

        private static bool isDirectoryPath(string path)
        {
            if (Directory.Exists(path))
            {
                return true;
            }

            if (File.Exists(path))
            {
                return false;
            }

            throw new Exception($@"Import data is not corrected [{path} not found]");
        }

        /// <summary>
        /// A header that decrypts to null or empty text is rejected. Otherwise each line becomes
        /// one list entry, in order.
        /// </summary>
        private static IList<string> readHeader(string headerFilePath)
        {
            var strData = new SecurityHelper(SecurityKeyWrapper.GetSecurityPassKey()).Decrypt(File.ReadAllBytes(headerFilePath));
            if (string.IsNullOrEmpty(strData))
            {
                throw new ApplicationException(ErrorCodeDef.Others, "Restore data incorrect");
            }

            var ret = new List<string>();
            using (StringReader reader = new StringReader(strData))
            {
                string line = null;
                while ((line = reader.ReadLine()) != null)
                {
                    ret.Add(line);
                }
            }

            return ret;
        }

        /// <summary>
        /// Only an archive whose first header line is exactly "Backup_Restore" is accepted; the
        /// rollback header written above starts with a different marker.
        /// </summary>
        private static void validateRetoreList(IList<string> restoreList)
        {
            if (restoreList == null || restoreList.Count < 1)
            {
                throw new Exception("Import data header incorrect");
            }

            if (!"Backup_Restore".Equals(restoreList[0]))
            {
                throw new Exception("Import data is not of this system");
            }
        }

        /// <summary>
        /// A folder is copied recursively into the rollback folder under its own name and then
        /// deleted, and the copied paths are returned. A file is moved and only its name is
        /// returned. A missing source returns an empty list.
        /// </summary>
        private static IEnumerable<string> moveToRollbackDir(string srcDir, string rollbackDir)
        {
            DirectoryInfo srcDirInfo = new DirectoryInfo(srcDir);
            if (srcDirInfo.Exists)
            {
                List<string> copiedPaths = null;
                if (!FileUtils.DirectoryCopy(srcDir, Path.Combine(rollbackDir, srcDirInfo.Name), out copiedPaths, true))
                {
                    log.Error($@"Copy failed [{srcDirInfo.Name}]");
                    throw new ApplicationException(ErrorCodeDef.CopyFailed, "Copy system data failed");
                }
                Directory.Delete(srcDir, true);

                return copiedPaths;
            }
            else if (File.Exists(srcDir))
            {
                File.Move(srcDir, Path.Combine(rollbackDir, srcDirInfo.Name));

                return new List<string>() { srcDirInfo.Name };
            }
            return new List<string>();
        }
    }
}
