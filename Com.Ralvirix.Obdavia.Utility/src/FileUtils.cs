using System;
using System.Collections.Generic;
using System.IO;
using log4net;

namespace Com.Ralvirix.Obdavia.Utility
{
    /// <summary>File operations that clear read-only flags and overwrite where needed.</summary>
    public static class FileUtils
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(FileUtils));

        /// <summary>Copies a file, creating the target folder and overwriting a (read-only) target.</summary>
        public static void ForceCopy(string src, string dst)
        {
            SafeCreateDirectory(Path.GetDirectoryName(dst));
            if (File.Exists(dst))
            {
                File.SetAttributes(dst, FileAttributes.Normal);
            }
            File.Copy(src, dst, true);
        }

        /// <summary>Deletes a folder with all its content, read-only entries included; a missing folder is ignored.</summary>
        public static void ForceDeleteDirectory(string path)
        {
            var dir = new DirectoryInfo(path);
            if (!dir.Exists)
            {
                return;
            }
            foreach (var entry in dir.GetFileSystemInfos("*", SearchOption.AllDirectories))
            {
                entry.Attributes = entry is DirectoryInfo ? FileAttributes.Directory : FileAttributes.Normal;
            }
            dir.Attributes = FileAttributes.Directory;
            dir.Delete(true);
        }

        /// <summary>Deletes a file even when it is read-only; a missing file is ignored.</summary>
        public static void ForceDeleteFile(string path)
        {
            if (File.Exists(path))
            {
                File.SetAttributes(path, FileAttributes.Normal);
                File.Delete(path);
            }
        }

        /// <summary>Creates the folder unless it exists already.</summary>
        public static void SafeCreateDirectory(string path)
        {
            if (!string.IsNullOrEmpty(path) && !Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
        }

        /// <summary>
        /// Copies a folder tree. <paramref name="copied"/> receives the full destination path of
        /// the folder itself and of every folder and file below it, parents before children.
        /// Returns false (and logs) when the source is not a folder or a copy fails.
        /// </summary>
        public static bool DirectoryCopy(string src, string dst, out List<string> copied, bool overwrite = false)
        {
            copied = new List<string>();
            try
            {
                if (!Directory.Exists(src))
                {
                    log.Warn("Source folder not found: " + src);
                    return false;
                }
                CopyTree(new DirectoryInfo(src), dst, copied, overwrite);
                return true;
            }
            catch (Exception ex)
            {
                log.Error(string.Format("Failed to copy [{0}] to [{1}]", src, dst), ex);
                return false;
            }
        }

        private static void CopyTree(DirectoryInfo src, string dst, List<string> copied, bool overwrite)
        {
            Directory.CreateDirectory(dst);
            copied.Add(dst);
            foreach (var file in src.GetFiles())
            {
                var target = Path.Combine(dst, file.Name);
                if (overwrite && File.Exists(target))
                {
                    File.SetAttributes(target, FileAttributes.Normal);
                }
                file.CopyTo(target, overwrite);
                copied.Add(target);
            }
            foreach (var dir in src.GetDirectories())
            {
                CopyTree(dir, Path.Combine(dst, dir.Name), copied, overwrite);
            }
        }
    }
}
