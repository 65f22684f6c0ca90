/*
 * Builds the setting objects for an external PDF helper program, saves them as XML in the temp
 * folder, deletes that folder's files for a job afterwards, and finds a font file for the system
 * default font. All temp files for one job share a guid as their base name and differ only by
 * extension. CreateSettingForCreation or CreateSettingForInsert fills in those paths,
 * SaveSettingToTempFolder writes the object, and DeleteTempFiles removes every file matching
 * guid.*. The insert setting takes its font from a PdfFont, which GetSystemDefaultFont builds by
 * matching the default font's name against the registry's font list.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Com.Ralvirix.Obdavia.Model.Setting;
using Com.Ralvirix.Obdavia.Utility.Constants;
using Com.Ralvirix.Obdavia.Utility.Helper;
using System.Drawing;
using Microsoft.Win32;
using log4net;
using System.Linq;

namespace Com.Ralvirix.Obdavia.Service
{
    /// <summary>
    /// PdfServiceの便利クラス。
    /// </summary>
    static class PdfServiceUtils
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(PdfServiceUtils));

        /// <summary>
        /// Registry key under HKLM that lists installed fonts on NT-based Windows; it is tried
        /// first.
        /// </summary>
        private static readonly string DefineRegistryFontKeyWindowsNT = @"Software\Microsoft\Windows NT\CurrentVersion\Fonts";

        /// <summary>
        /// Fallback font list key, read only when the NT key cannot be opened.
        /// </summary>
        private static readonly string DefineRegistryFontKeyWindows = @"Software\Microsoft\Windows\CurrentVersion\Fonts";

        /// <summary>
        /// formatの設定作成画面で使用するpdfBoxWrapperの設定情報を作成します。
        /// </summary>
        /// <param name="guid"></param>
        /// <returns></returns>
        public static PdfBoxWrapperCreateSetting CreateSettingForCreation (String guid)
        {
            // All three paths share the guid, so DeleteTempFiles can later remove them together
            // with a single pattern.
            return new PdfBoxWrapperCreateSetting()
            {
                Option = "create",
                Inputpdffile = Path.Combine(CommonConstants.TEMP_FOLDER, guid + ".pdf"),
                Outputimagefile = Path.Combine(CommonConstants.TEMP_FOLDER, guid + ".png"),
                ResultFile = Path.Combine(CommonConstants.TEMP_FOLDER, guid + ".result"),
                Imagedpi = 50      //50dpi固定で生成する.
            };
        }

        /// <summary>
        /// 管理画面で使用するpdfBoxWrapperの設定情報を作成します。
        /// </summary>
        /// <param name="guid"></param>
        /// <returns></returns>
        public static PdfBoxWrapperInserSetting CreateSettingForInsert(String guid, IEnumerable<String> insertStrings, PdfFont font)
        {
            // FontFile and FontName are read straight from the font argument, so a null font
            // throws NullReferenceException here.
            return new PdfBoxWrapperInserSetting()
            {
                Option = "insert",
                Inputpdffile = Path.Combine(CommonConstants.TEMP_FOLDER, guid + ".pdf"),
                Outputpdffile = Path.Combine(CommonConstants.TEMP_FOLDER, guid + ".png"),
                ResultFile = Path.Combine(CommonConstants.TEMP_FOLDER, guid + ".result"),
                FontFile = font.FilePath,
                FontName = font.Name,
                InsertStringList = ConvertToInsertString2Pdf(insertStrings)
            };
        }

        /// <summary>
        /// InsertString2Pdfのリストに変換します。
        /// </summary>
        /// <param name="stringList"></param>
        /// <returns></returns>
        private static List<InsertString2Pdf> ConvertToInsertString2Pdf(IEnumerable<String> stringList){
            // A null sequence becomes an empty list, so the insert setting always carries a list
            // object.
            if (stringList == null){
                return new List<InsertString2Pdf>();
            }
            // Each string becomes one entry in input order, with no filtering, so empty strings
            // and duplicates pass through unchanged.
            return stringList.Select(x => new InsertString2Pdf(){Insertstring = x}).ToList();
        }

        /// <summary>
        /// 設定ファイルを temp フォルダに保存します。
        /// </summary>
        public static string SaveSettingToTempFolder(object setting, string fileName)
        {
            // Creating the folder first lets the first save succeed on a machine where the temp
            // folder does not exist yet.
            if (!Directory.Exists(CommonConstants.TEMP_FOLDER)){
                Directory.CreateDirectory(CommonConstants.TEMP_FOLDER);
            }

            // A false result from the serializer becomes an IOException, so callers never receive
            // a path to a file that was not written.
            if (!XmlHelper.Serialize(setting, CommonConstants.TEMP_FOLDER, fileName)){
                throw new IOException("setting file couldnot serialize");
            }

            // Returns the same folder and file name the serializer was given, so the caller can
            // pass the file's location on.
            return Path.Combine(CommonConstants.TEMP_FOLDER, fileName);
        }

        /// <summary>
        /// temp フォルダから一時ファイルを削除します。
        /// </summary>
        /// <param name="guid"></param>
        public static void DeleteTempFiles(String guid)
        {
            // The pattern matches every file named after the guid, whatever its extension.
            // GetFiles itself throws if the temp folder is missing, because only the per-file
            // deletes below are inside the try.
            string[] files = Directory.GetFiles(CommonConstants.TEMP_FOLDER, guid + ".*");
            foreach (var delFileName in files)
            {
                // Each failed delete is logged and skipped, so one locked file does not stop the
                // remaining files from being removed.
                try
                {
                    log.Debug("delete temp file [" + delFileName + "]");
                    File.Delete(delFileName);
                }
                catch (Exception ex)
                {
                    log.Warn("temp file cannot be deleted [" + delFileName + "]");
                    log.Warn(ex);
                }
            }
        }

        #region URF専用：システムのデフォルトフォントの取得

        /// <summary>
        /// <para>システムのデフォルトフォントの物理フォント名をDrawing.SystemFonts.DefaultFontから取得する。</para>
        /// <para>システムのデフォルトフォントの物理フォント名からTrueTypeフォント名を特定し、レジストリからフォントファイル名を取得する。</para>
        /// </summary>
        /// <returns>デフォルトフォント</returns>
        public static PdfFont GetSystemDefaultFont()
        {
            //システムに設定されたデフォルトフォントの型
            Font sysFont = SystemFonts.DefaultFont;

            //システムに設定されたフォントの物理フォント名を取得
            RegistryKey keyWinFont = null;
            // The NT key is opened first; the older key is used only when OpenSubKey returns null
            // for it.
            keyWinFont = Registry.LocalMachine.OpenSubKey(DefineRegistryFontKeyWindowsNT);
            if (keyWinFont == null) 
            {
                keyWinFont = Registry.LocalMachine.OpenSubKey(DefineRegistryFontKeyWindows);
            }
            // Neither key could be opened, so the caller gets null and must handle having no font.
            if (keyWinFont == null) 
            {
                //キーに何もない
                return null;
            }
            //物理フォントフィアル名一覧
            string[] kf = keyWinFont.GetValueNames();

            //フォント名+物理フォント名(物理フォント＝TrueTypeフォント)
            StringBuilder tmpFontName = new StringBuilder(sysFont.Name);
            // Style words are appended in a fixed order, so a bold italic font named "X" gives "X
            // Bold Italic (TrueType)".
            if (sysFont.Bold)
            {
                tmpFontName.Append(" Bold");
            }
            if (sysFont.Italic)
            {
                tmpFontName.Append(" Italic");
            }
            String fontName = sysFont.Name;
            tmpFontName.Append(" (TrueType)");
            String fulldefaultFontName = tmpFontName.ToString();
            // Unstyled form, such as "X (TrueType)", used when the registry has no entry for the
            // styled name.
            String baseFontname = sysFont.Name + " (TrueType)";

            // Find returns the first value name, in registry order, that contains the full styled
            // name, the plain TrueType name or the bare family name. Because the bare name is a
            // substring of the other two, the first entry containing it matches even if a more
            // exact entry comes later.
            string keyFontFilename = kf.ToList().Find(x => x.Contains(fulldefaultFontName) || x.Contains(baseFontname) || x.Contains(fontName));
            object tmpkeyvalue = keyWinFont.GetValue(keyFontFilename);
            // No matching value was found, so the method returns null as it does when no key
            // opens.
            if (tmpkeyvalue == null)
            {
                return null;
            }
            else
            {
                //フォントファイルフルパス
                string fontPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Fonts),tmpkeyvalue.ToString());
                // The returned name is the bare family name without the style words. The path
                // joins the registry value onto the Windows fonts folder, and Path.Combine keeps
                // the value unchanged when it is already a rooted path.
                return new PdfFont(fontName, fontPath);
            }
        }


        #endregion
    }

    /// <summary>
    /// Immutable pair of a font name and a font file path; the constructor rejects null for either
    /// one, so both properties are never null.
    /// </summary>
    class PdfFont
    {
        public PdfFont(String fontName, String fontFilePath)
        {
            if (fontName == null){
                throw new ArgumentNullException("fontName");
            }
            if (fontFilePath == null){
                throw new ArgumentNullException("fontFilePath");
            }

            Name = fontName;
            FilePath = fontFilePath;
        }

        public String Name
        {
            get;
            private set;
        }

        public String FilePath
        {
            get;
            private set;
        }
    }
}
