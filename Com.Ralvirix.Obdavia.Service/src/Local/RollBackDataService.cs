/*
 * The constructor reads and decrypts the rollback header, checks its marker line, and checks that
 * every listed entry exists in the rollback folder. It keeps the list only if all checks pass;
 * otherwise the list is empty. IsNeedRollback reports whether any entries were accepted.
 * RollBackData clears the current data folders, copies each entry back under the application data
 * folder, checks that all of them arrived, restores the version file, and finally deletes the
 * rollback folder.
 */
using Com.Ralvirix.Obdavia.Utility;
using Com.Ralvirix.Obdavia.Utility.Constants;
using Com.Ralvirix.Obdavia.Utility.Helper;
using log4net;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Com.Ralvirix.Obdavia.Service.Local
{
    /// <summary>
    /// Restores application data from the rollback folder, whose encrypted header must start with
    /// "OBDAVIA_Rollback" and then list relative entries.
    /// </summary>
    public class RollBackDataService
    {
        private static log4net.ILog log = LogManager.GetLogger(typeof(RollBackDataService));
        /// <summary>
        /// Relative entries from the header without the marker line; empty whenever the header is
        /// missing or fails a check.
        /// </summary>
        private IList<string> _rollbackList;

        public RollBackDataService()
        {
            _rollbackList = getRollbackFiles();
            log.Info($"Rollback list:{System.Environment.NewLine}{string.Join(System.Environment.NewLine, _rollbackList.ToArray())}");
        }

        private IList<string> getRollbackFiles()
        {
            string headerPath = Path.Combine(CommonConstants.ROLLBACK_FOLDER, CommonConstants.HEADER_FILE);

            if (!File.Exists(headerPath))
            {
                log.Error("Not exist header file");
                return new List<string>();
            }

            byte[] headerBttes = File.ReadAllBytes(headerPath);
            if (headerBttes == null)
            {
                log.Error("Not exist header data");
                return new List<string>();
            }

            SecurityHelper sHelper = new SecurityHelper(SecurityKeyWrapper.GetSecurityPassKey());

            String headerContent = sHelper.Decrypt(headerBttes);

            List<String> lineList = new List<String>();
            using (StringReader reader = new StringReader(headerContent))
            {
                string line;
                // Only the first line is compared with the marker, exactly and with case, and it
                // is never added to the list. Any other first line discards the whole header.
                bool first = true;
                while ((line = reader.ReadLine()) != null)
                {
                    if (first)
                    {
                        first = false;
                        if (!"OBDAVIA_Rollback".Equals(line))
                        {
                            log.Error("Header file is corrupted");
                            return new List<string>();
                        }
                    }
                    else
                    {
                        lineList.Add(line);
                    }
                }
            }

            // All or nothing: one missing entry means no rollback at all.
            if (!verifyRollbackConstructions(lineList))
            {
                return new List<string>();
            }

            return lineList;
        }

        private bool verifyRollbackConstructions(IEnumerable<string> list)
        {
            // A header that holds only the marker line gives an empty list, which counts as
            // invalid.
            if (list == null || list.Count() == 0)
            {
                return false;
            }

            foreach (string fName in list)
            {
                string path = Path.Combine(CommonConstants.ROLLBACK_FOLDER, fName);
                // isDirectoryPath returns false for a path that does not exist, so a missing entry
                // falls to the File.Exists check and fails there.
                if (isDirectoryPath(path))
                {
                    if (!Directory.Exists(path))
                    {
                        return false;
                    }
                }
                else
                {
                    if (!File.Exists(path))
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        private static bool isDirectoryPath(string path)
        {
            // This check comes first because File.GetAttributes throws for a path that does not
            // exist.
            if (!File.Exists(path) && !Directory.Exists(path))
                return false;
            FileAttributes attr = File.GetAttributes(@path);
            if ((attr & FileAttributes.Directory) == FileAttributes.Directory)
                return true;
            return false;
        }

        /// <summary>
        /// True only when the constructor accepted the header and found at least one entry.
        /// </summary>
        public bool IsNeedRollback()
        {
            return _rollbackList == null ? false : _rollbackList.Count > 0;
        }

        public void RollBackData()
        {
            // Nothing is deleted when the list is empty, so an invalid header leaves the current
            // data untouched.
            if (_rollbackList == null || _rollbackList.Count == 0)
            {
                return;
            }

            // The same set that BackupService copies. These are cleared before the copy so that
            // current files cannot mix with restored ones.
            List<string> deleteList = new List<string>()
            {
                CommonConstants.MASTER_FOLDER,
                CommonConstants.CUSTOM_FOLDER,
                CommonConstants.SETTING_FOLDER,
                CommonConstants.USER_FOLDER,
                CommonConstants.PDF_USER_FOLDER,
                CommonConstants.FILE_VERSION_INFOR
            };

            // A folder that cannot be deleted does not stop the rollback.
            deleteList.ForEach(delegate (string path)
            {
                CommonUtils.DeleteDirectoryIgnoreError(path);
            });

            // Each entry is copied from its relative path under the rollback folder to the same
            // relative path under the application data folder.
            foreach (string fName in _rollbackList)
            {
                List<string> ignoreErrorList = null;
                // A failed copy does not stop the loop; the check below finds what it left out.
                FileUtils.DirectoryCopy(Path.Combine(CommonConstants.ROLLBACK_FOLDER, fName), Path.Combine(CommonConstants.APPLICATION_DATA_FOLDER, fName), out ignoreErrorList);
            }

            //rollback file version infor file
            string versionName = Path.GetFileName(CommonConstants.FILE_VERSION_INFOR);
            // Every entry must be back in the data folder. Otherwise the rollback folder, the only
            // copy, is kept and the version file stays away, so the next start rolls back again.
            List<string> missing = _rollbackList.Where(x => x != versionName && !File.Exists(Path.Combine(CommonConstants.APPLICATION_DATA_FOLDER, x)) && !Directory.Exists(Path.Combine(CommonConstants.APPLICATION_DATA_FOLDER, x))).ToList();
            // The IOException reaches the caller of RollBackData; nothing in this method catches
            // it.
            if (missing.Count > 0)
            {
                throw new IOException($"Rollback copy failed:{System.Environment.NewLine}{string.Join(System.Environment.NewLine, missing.ToArray())}");
            }
            // ForceCopy writes to the FILE_VERSION_INFOR path itself rather than to a path built
            // from the entry name under the data folder.
            if (_rollbackList.Contains(versionName))
            {
                FileUtils.ForceCopy(Path.Combine(CommonConstants.ROLLBACK_FOLDER, versionName), CommonConstants.FILE_VERSION_INFOR);
            }

            //delete rollback
            FileUtils.ForceDeleteDirectory(CommonConstants.ROLLBACK_FOLDER);
        }
    }
}
