/*
 * Builds a lookup that holds the default setting for each grid column key, and exposes it as an
 * extension method on the key. The static constructor registers one entry per key with its
 * resource display name, default width and default visibility. Each entry may also carry a
 * function that pulls the searchable text from a grid row. GetConfig then reads that table, and
 * the column managers use it to build their default column lists.
 */
using System.Collections.Generic;
using Com.Ralvirix.Obdavia.Lang.Properties;
using Com.Ralvirix.Obdavia.Model.Setting.Columns;
using Com.Ralvirix.Obdavia.ViewModel.MainViewModel;

namespace Com.Ralvirix.Obdavia.Columns
{
    public static class ColumnKeyExt
    {
        /// <summary>
        /// Filled once by the static constructor, before any GetConfig call can run, and only read
        /// afterwards.
        /// </summary>
        private static readonly Dictionary<ColumnKey, ColumnConfig> _configMap
            = new Dictionary<ColumnKey, ColumnConfig>();

        /// <summary>
        /// Registration order has no effect on lookups; the default column order comes from the
        /// lists that the managers build.
        /// </summary>
        static ColumnKeyExt()
        {
            add(new ColumnConfig(ColumnKey.Id, Resources.Id, 50, true, m => m.MediaId.ToString()));
            // A null search function makes the column unsearchable, because
            // ColumnConfig.IsSearchable checks for null; this entry and the next are the only such
            // ones here.
            add(new ColumnConfig(ColumnKey.SynchronizedStatus, Resources.SynchStatus, 70, true, null));
            add(new ColumnConfig(ColumnKey.MqpStatus, Resources.APP_MqpStatus, 70, true, null));
            add(new ColumnConfig(ColumnKey.UserRegistrationName, Resources.UserRegisName, 140, true, m => m.UserRegisName));
            add(new ColumnConfig(ColumnKey.CustomPaperId, Resources.APP_CustomPaperId, 70, false, m => m.CustomPaperId.Id));
            add(new ColumnConfig(ColumnKey.Vendor, Resources.Vendor, 200, false, m => m.Vendor));
            add(new ColumnConfig(ColumnKey.MakerName, Resources.APP_MakerName, 140, false, m => m.MakerName));
            add(new ColumnConfig(ColumnKey.PaperSize, Resources.PaperSizeCode, 140, true, m => m.PaperSizeCode));
            add(new ColumnConfig(ColumnKey.Weight, Resources.PaperWeight, 154, true, m => m.PaperWeight));
            add(new ColumnConfig(ColumnKey.Thickness, Resources.APP_PaperThickness, 154, true, m => m.PaperThickness));
            add(new ColumnConfig(ColumnKey.ModelName, Resources.ProductionName, 120, false, m => m.ModelName));
            add(new ColumnConfig(ColumnKey.Status, Resources.State, 120, false, m => m.State));
            add(new ColumnConfig(ColumnKey.MachineName, Resources.MachineName, 120, false, m => m.MachineName));
            add(new ColumnConfig(ColumnKey.TrayNumber, Resources.Tray, 126, true, m => m.TrayNumber));
            add(new ColumnConfig(ColumnKey.PaperType, Resources.PaperType, 126, true, m => m.PaperType));
            add(new ColumnConfig(ColumnKey.Color, Resources.Color, 120, false, m => m.Color));
            add(new ColumnConfig(ColumnKey.Coated, Resources.PaperCoated, 140, true, m => m.PaperCoated));
            add(new ColumnConfig(ColumnKey.Textured, Resources.Textured, 120, false, m => m.TexturesSetting));
            add(new ColumnConfig(ColumnKey.PrePunched, Resources.Prepunched, 120, false, m => m.Punched));
            add(new ColumnConfig(ColumnKey.SerialNumber, Resources.PaperSeriaNumber, 100, false, m => m.PaperSeriaNumber));
            add(new ColumnConfig(ColumnKey.MediaName, Resources.MediaName, 140, false, m => m.MediaName));
            add(new ColumnConfig(ColumnKey.Notes1, Resources.UserSpecific1, 100, false, m => m.UserSpecific1));
            add(new ColumnConfig(ColumnKey.Notes2, Resources.UserSpecific2, 100, false, m => m.UserSpecific2));
        }

        private static void add(ColumnConfig config)
        {
            // Assigning through the indexer means a key registered twice keeps its last config
            // instead of throwing.
            _configMap[config.Key] = config;
        }

        public static ColumnConfig GetConfig(this ColumnKey key)
        {
            // Throws KeyNotFoundException for any key that the static constructor did not
            // register.
            return _configMap[key];
        }
    }
}
