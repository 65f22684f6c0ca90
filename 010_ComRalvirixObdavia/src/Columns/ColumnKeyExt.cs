using System.Collections.Generic;
using Com.Ralvirix.Obdavia.Lang.Properties;
using Com.Ralvirix.Obdavia.Model.Setting.Columns;
using Com.Ralvirix.Obdavia.ViewModel.MainViewModel;

namespace Com.Ralvirix.Obdavia.Columns
{
    /// <summary>
    /// Maps each ColumnKey to its single default column configuration.
    /// </summary>
    public static class ColumnKeyExt
    {
        private static readonly Dictionary<ColumnKey, ColumnConfig> _configMap
            = new Dictionary<ColumnKey, ColumnConfig>();

        /// <summary>
        /// Defaults per column: display name, initial width, whether shown by default, and the
        /// searchable text. A null search delegate makes the column unsearchable, as for SyncStatus
        /// and MediaOpMode.
        /// </summary>
        static ColumnKeyExt()
        {
            add(new ColumnConfig(ColumnKey.MediaId, Resources.Id, 50, true, m => m.MediaId.ToString()));
            add(new ColumnConfig(ColumnKey.SyncStatus, Resources.SynchStatus, 70, true, null));
            add(new ColumnConfig(ColumnKey.MediaOpMode, Resources.APP_MqpStatus, 70, true, null));
            add(new ColumnConfig(ColumnKey.OwnerName, Resources.UserRegisName, 140, true, m => m.UserRegisName));
            add(new ColumnConfig(ColumnKey.MediaCategory, Resources.APP_CustomPaperId, 70, false, m => m.CustomPaperId.Id));
            add(new ColumnConfig(ColumnKey.Vendor, Resources.Vendor, 200, false, m => m.Vendor));
            add(new ColumnConfig(ColumnKey.MfgName, Resources.APP_MakerName, 140, false, m => m.MakerName));
            add(new ColumnConfig(ColumnKey.PaperSizeCode, Resources.PaperSizeCode, 140, true, m => m.PaperSizeCode));
            add(new ColumnConfig(ColumnKey.PaperWeight, Resources.PaperWeight, 154, true, m => m.PaperWeight));
            add(new ColumnConfig(ColumnKey.PaperThickness, Resources.APP_PaperThickness, 154, true, m => m.PaperThickness));
            add(new ColumnConfig(ColumnKey.ModelName, Resources.ProductionName, 120, false, m => m.ModelName));
            add(new ColumnConfig(ColumnKey.State, Resources.State, 120, false, m => m.State));
            add(new ColumnConfig(ColumnKey.Machine, Resources.MachineName, 120, false, m => m.MachineName));
            add(new ColumnConfig(ColumnKey.TrayNumber, Resources.Tray, 126, true, m => m.TrayNumber));
            add(new ColumnConfig(ColumnKey.PaperType, Resources.PaperType, 126, true, m => m.PaperType));
            add(new ColumnConfig(ColumnKey.Color, Resources.Color, 120, false, m => m.Color));
            add(new ColumnConfig(ColumnKey.PaperCoated, Resources.PaperCoated, 140, true, m => m.PaperCoated));
            add(new ColumnConfig(ColumnKey.PaperTextures, Resources.Textured, 120, false, m => m.TexturesSetting));
            add(new ColumnConfig(ColumnKey.PaperDrilled, Resources.Prepunched, 120, false, m => m.Punched));
            add(new ColumnConfig(ColumnKey.Serial, Resources.PaperSeriaNumber, 100, false, m => m.PaperSeriaNumber));
            add(new ColumnConfig(ColumnKey.Name, Resources.MediaName, 140, false, m => m.MediaName));
            add(new ColumnConfig(ColumnKey.UserSetting1, Resources.UserSpecific1, 100, false, m => m.UserSpecific1));
            add(new ColumnConfig(ColumnKey.UserSetting2, Resources.UserSpecific2, 100, false, m => m.UserSpecific2));
        }

        /// <summary>
        /// A repeated key silently replaces the earlier entry rather than throwing.
        /// </summary>
        private static void add(ColumnConfig config)
        {
            _configMap[config.Key] = config;
        }

        /// <summary>
        /// Throws KeyNotFoundException for a key that was never added in the static constructor.
        /// </summary>
        public static ColumnConfig GetConfig(this ColumnKey key)
        {
            return _configMap[key];
        }
    }
}
