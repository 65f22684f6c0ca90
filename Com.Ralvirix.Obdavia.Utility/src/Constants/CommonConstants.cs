using System;
using System.IO;

namespace Com.Ralvirix.Obdavia.Utility.Constants
{
    /// <summary>
    /// Folders and file names of the program's data. All user data lives under
    /// APPLICATION_DATA_FOLDER (an absolute path without trailing separator) in the per-user
    /// local application data folder; the rollback and temp folders sit beside it, outside the
    /// data that is backed up and cleaned up at start.
    /// </summary>
    public static class CommonConstants
    {
        private static readonly string BASE_FOLDER = Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Ralvirix", "MediaManagementTool");

        /// <summary>Root of all user data.</summary>
        public static readonly string APPLICATION_DATA_FOLDER = Path.Combine(BASE_FOLDER, "Data");
        public static readonly string MASTER_FOLDER = Path.Combine(APPLICATION_DATA_FOLDER, "Master");
        public static readonly string CUSTOM_FOLDER = Path.Combine(APPLICATION_DATA_FOLDER, "Custom");
        public static readonly string SETTING_FOLDER = Path.Combine(APPLICATION_DATA_FOLDER, "Setting");
        public static readonly string USER_FOLDER = Path.Combine(APPLICATION_DATA_FOLDER, "User");
        public static readonly string PDF_USER_FOLDER = Path.Combine(APPLICATION_DATA_FOLDER, "PdfUser");
        public static readonly string APPLICATION_LOG_FOLDER = Path.Combine(APPLICATION_DATA_FOLDER, "Log");
        /// <summary>Data version file, the only file kept directly in the data folder.</summary>
        public static readonly string FILE_VERSION_INFOR = Path.Combine(APPLICATION_DATA_FOLDER, "VersionInfo.xml");

        /// <summary>Where a restore moves the current data until it succeeds or is rolled back.</summary>
        public static readonly string ROLLBACK_FOLDER = Path.Combine(BASE_FOLDER, "Rollback");
        /// <summary>Private scratch folder; the application deletes it whole on exit.</summary>
        public static readonly string TEMP_FOLDER = Path.Combine(BASE_FOLDER, "Temp");

        /// <summary>Shipped, read-only preset test charts in the program folder.</summary>
        public static readonly string PDF_PRESET_FOLDER = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PdfPreset");
        /// <summary>Shipped log4cplus configuration of the MosesReader library.</summary>
        public static readonly string LOG_4CPLUS_CONFIG = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "log4cplus.properties");
        public static readonly string MOSES_LOG_FILE_NAME = Path.Combine(APPLICATION_LOG_FOLDER, "MosesReader.log");

        /// <summary>Encrypted header inside backup and export archives and the rollback folder.</summary>
        public const string HEADER_FILE = "Header.dat";

        // File names in SETTING_FOLDER (TEST_CHART_SETTING also in PDF_PRESET_FOLDER).
        public const string MACHINE_SETTING_FILE = "MachineSetting.dat";
        public const string SYNCHRONIZE_SETTING_FILE = "SynchronizeSetting.xml";
        public const string TEST_CHART_SETTING = "TestChartSetting.xml";
        public const string FOLDER_ASSIGN_FILE = "FolderAssign.xml";
        public const string MEDIA_MANAGEMENT_TOOL_SETTING = "MediaManagementToolSetting.xml";

        // File names in the media tree under MASTER_FOLDER and CUSTOM_FOLDER.
        public const string PRODUCTION_FOLDER_MNG_FILE = "ProductionFolder.xml";
        public const string MACHINE_FOLDER_MNG_FILE = "MachineFolder.xml";
        public const string MEDIA_DATA_FILE = "MediaData.xml";
    }
}
