/*
 * Imports media from a zip archive made by an export. The archive is unpacked into a time-stamped
 * folder under the temp folder, and its encrypted header file is decrypted and split into lines.
 * Each listed setting file is then parsed into media. The first header line must be an "Export"
 * type line. Every later line has the form "type:relative path": "MS" entries are read with
 * MasterMediaFile and all others through CustomMediaFileFactory by ExternalControlType. Any
 * failure is logged and returns null, never a partial list, and the finally block tries to delete
 * the temp folder whatever the outcome.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using Com.Ralvirix.Obdavia.Model.Engine;
using Com.Ralvirix.Obdavia.Model.Enums;
using Com.Ralvirix.Obdavia.Model.Media;
using Com.Ralvirix.Obdavia.Model.Media.Storage;
using Com.Ralvirix.Obdavia.Service.Local;
using Com.Ralvirix.Obdavia.Service.Repositories.PaperSettings;
using Com.Ralvirix.Obdavia.Utility;
using Com.Ralvirix.Obdavia.Utility.Constants;
using Com.Ralvirix.Obdavia.Utility.Helper;
using log4net;
using static Com.Ralvirix.Obdavia.Utility.dev;

namespace Com.Ralvirix.Obdavia.Service.Import
{
    class ZipImportService : IMediaImportService
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(ZipImportService));
        private static readonly List<string> _extensions = new List<string> { "zip" };
        public IEnumerable<string> SupportedExtensions { get { return _extensions; } }

        public List<Media> Import(string fileName)
        {
            using (LogMethod(log, "Import"))
            {
                // Computed before the try so the finally block can always find and remove it; the
                // name follows the pattern Import_yyyyMMddHHmmss.
                string tempExDir = Path.Combine(CommonConstants.TEMP_FOLDER, "Import_" + DateTime.Now.ToString("yyyyMMddHHmmss"));
                try
                {
                    // This sits inside the try, so if the check throws, the catch below logs it
                    // and the method returns null.
                    CheckNotNullOrEmpty(fileName, nameof(fileName));

                    log.Info($"Import media from file: {fileName}");

                    if (!File.Exists(fileName))
                    {
                        log.Error("Import file not exist");
                        return null;
                    }

                    // The header file has to sit at the root of the unpacked archive.
                    ZipFile.ExtractToDirectory(fileName, tempExDir);
                    String headerPath = Path.Combine(tempExDir, CommonConstants.HEADER_FILE);

                    if (!File.Exists(headerPath))
                    {
                        log.Error("Header file not exist");
                        return null;
                    }


                    //check Header
                    byte[] headerBttes = File.ReadAllBytes(headerPath);
                    if (headerBttes == null)
                    {
                        log.Error("Header data not exist");
                        return null;
                    }


                    // Same pass key and SecurityHelper as BackupService uses when it writes its
                    // encrypted header.
                    SecurityHelper sHelper = new SecurityHelper(SecurityKeyWrapper.GetSecurityPassKey());
                    String headerContent = sHelper.Decrypt(headerBttes);

                    List<String> lineList = new List<String>();
                    using (StringReader reader = new StringReader(headerContent))
                    {
                        string line;
                        while ((line = reader.ReadLine()) != null)
                        {
                            lineList.Add(line);
                        }
                    }

                    // At least a type line and one entry line are required, so a header holding
                    // only "Export" is rejected.
                    if (lineList.Count <= 1)
                    {
                        log.Error("Header file corrupted");
                        return null;
                    }

                    // Only the text before the first '|' is compared, so "Export" and
                    // "Export|anything" both pass while "Backup_Restore" is refused.
                    string[] typeArr = lineList[0].Split('|');

                    if (!("Export".Equals(typeArr[0])))
                    {
                        log.Error("this file is not for import");
                        return null;
                    }

                    //check body
                    CustomMediaFileFactory mFactory = new CustomMediaFileFactory();
                    List<Media> mediaList = new List<Media>();
                    for (int i = 1; i < lineList.Count; i++)
                    {
                        // Splits on every ':', so "MS:Master/a.xml" gives two parts. A path that
                        // contains another ':' gives three parts and fails the whole import.
                        string[] lineArr = lineList[i].Split(':');
                        if (lineArr == null || lineArr.Length != 2)
                        {
                            log.Error("Setting file data not corrected: " + lineList[i]);
                            return null;
                        }

                        string filePath = Path.Combine(tempExDir, lineArr[1]);
                        // Rejects entries that resolve outside the extraction folder, such as
                        // "..\x" or a rooted path, which Path.Combine returns unchanged.
                        if (!isInsideDirectory(tempExDir, filePath))
                        {
                            log.Error("Setting file path not corrected: " + lineList[i]);
                            return null;
                        }
                        if ("MS".Equals(lineArr[0]))
                        {
                            MasterMediaFile masterFile = new MasterMediaFile(filePath, LocalFileService.GetInstance(), PaperLibraryReader.GetInstance());
                            mediaList.AddRange(masterFile.Read());
                        }
                        else
                        {
                            // Enum names match ignoring case, and "DFE" is accepted as another
                            // name for Kurofune. Any other unknown type fails the whole import.
                            var ext = ExternalControlType.Unknown;
                            if (!Enum.TryParse<ExternalControlType>(lineArr[0], true, out ext))
                            {
                                if(lineArr[0] == "DFE")
                                {
                                    ext = ExternalControlType.Kurofune;
                                }
                                else
                                {
                                    log.Error($"invalid ExternalControlType [{lineArr[0]}]");
                                    return null;
                                }
                            }
                            var customMediaFile = mFactory.Create(ext, filePath);
                            mediaList.AddRange(customMediaFile.Read());
                        }
                    }
                    // Media from all entries are concatenated in header order.
                    return mediaList;
                }
                catch (Exception ex)
                {
                    // Extraction, decryption and parser errors all end up here and become a null
                    // result.
                    log.Error(ex);
                    return null;
                }
                finally
                {
                    if (Directory.Exists(tempExDir))
                    {
                        try
                        {
                            // A failed delete is only logged, so it cannot replace the method's
                            // return value.
                            Directory.Delete(tempExDir, true);
                        }
                        catch (Exception e)
                        {
                            log.Warn(e);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Both paths are normalized with GetFullPath, and the base ends in exactly one separator.
        /// So "Import_1x\a" does not count as inside "Import_1". The comparison ignores case.
        /// </summary>
        private static bool isInsideDirectory(string baseDir, string path)
        {
            string basePath = Path.GetFullPath(baseDir).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            string fullPath = Path.GetFullPath(path);
            return fullPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase);
        }
    }
}
