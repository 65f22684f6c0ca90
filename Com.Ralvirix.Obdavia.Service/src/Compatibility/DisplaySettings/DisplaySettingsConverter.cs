/*
 * Migrates older column display settings, kept in separate XML files for widths, display indexes,
 * sort direction and column visibility, into one column-properties XML file per grid. It handles a
 * main grid and a second grid that writes to ServerColumnProperties.xml. Convert acts only for
 * VersionType.Precedence and handles the main file set first, then the second. For each set it
 * checks that the expected old files exist, reads them into a creator that builds one ColumnInfo
 * per known ColumnKey, orders the results by their old display index, serializes them, and then
 * deletes the old files. Any failure is rethrown as a RepositoriesConverterException.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Xml.Serialization;

using log4net;

using Com.Ralvirix.Obdavia.Model.Setting.Columns;
using Com.Ralvirix.Obdavia.Utility.Helper;
using Com.Ralvirix.Obdavia.Utility.Constants;
using Com.Ralvirix.Obdavia.Service.Compatibility.DisplaySettings.V1_0;
using Com.Ralvirix.Obdavia.Service.Repositories.AppSettings;
using Com.Ralvirix.Obdavia.Service.Repositories.VersionInfo;

namespace Com.Ralvirix.Obdavia.Service.Compatibility.DisplaySettings
{
    /// <summary>
    /// Reached through IRepositoriesConverter; the only state is the file paths fixed at
    /// construction, so Convert can be called repeatedly.
    /// </summary>
    public class DisplaySettingsConverter : IRepositoriesConverter
    {
        /// <summary>
        /// Targets of the conversion, one per grid; an existing file at these paths is overwritten
        /// by XmlHelper.Serialize.
        /// </summary>
        private string _newMainColumnPropertiesFilePath;
        private string _newSubColumnPropertiesFilePath;

        /// <summary>
        /// The main set has width, sort and visibility files but no index file; the second set has
        /// only index and visibility files.
        /// </summary>
        private OldColumnConfigFileSet _mainOldFileSet;
        private OldColumnConfigFileSet _subOldFileSet;

        public DisplaySettingsConverter()
            : this(CommonConstants.SETTING_FOLDER)
        {

        }

        /// <summary>
        /// Every path, old and new, is built under settingFolderPath; the public constructor passes
        /// CommonConstants.SETTING_FOLDER.
        /// </summary>
        internal DisplaySettingsConverter(string settingFolderPath)
        {
            var mediaPropertyConditionPath = Path.Combine(settingFolderPath, "MediaPropertyCondition.xml");
            var mediaDataGridColumnsWidthPath = Path.Combine(settingFolderPath, "DataGridColumnWidth.xml");
            var mediaPropertySortDirectionPath = Path.Combine(settingFolderPath, "MediaPropertySortDirection.xml");
            // The index path is null here, so main-grid display indexes come from a newly
            // constructed MediaDataGridDisplayIndexs rather than from a file.
            _mainOldFileSet = new OldColumnConfigFileSet(mediaDataGridColumnsWidthPath, null, mediaPropertySortDirectionPath, mediaPropertyConditionPath);

            var downloadMediaPropertyConditionPath = Path.Combine(settingFolderPath, "DownloadMediaPropertyCondition.xml");
            var downloadMediaDataGridDisplayIndexPath = Path.Combine(settingFolderPath, "DownloadMediaDataGridDisplayIndex.xml");
            // With null width and sort paths, this grid's widths and sort state come from newly
            // constructed default objects.
            _subOldFileSet = new OldColumnConfigFileSet(null, downloadMediaDataGridDisplayIndexPath, null, downloadMediaPropertyConditionPath);

            _newMainColumnPropertiesFilePath = Path.Combine(settingFolderPath, "ColumnProperties.xml");
            _newSubColumnPropertiesFilePath = Path.Combine(settingFolderPath, "ServerColumnProperties.xml");
        }

        public void Convert(VersionType dataVersion)
        {
            // For any other version, the method returns without reading, writing or deleting
            // files.
            if (dataVersion != VersionType.Precedence) return;

            try
            {
                // The order matters: if the main conversion throws, the second set is not
                // attempted and its old files stay on disk.
                convert(_mainOldFileSet, _newMainColumnPropertiesFilePath);
                convert(_subOldFileSet, _newSubColumnPropertiesFilePath);
            }
            catch (Exception e)
            {
                // Every failure, including IO and XML errors, is reported under DisplayInfoError
                // with the original exception kept as the inner exception.
                throw new RepositoriesConverterException(RepositoriesConverterError.DisplayInfoError, "Convert display information failed", e);
            }
        }

        private void convert(OldColumnConfigFileSet fileSet, string newConfigFilePath)
        {
            // A null path counts as present, so only the configured files must exist. If even one
            // is missing, the set is abandoned: the remaining old files are removed and no new
            // file is written.
            if (!fileSet.ExistAllFiles())
            {
                // どのファイルも欠けてはいならいので、このタイミングで削除しておく。
                fileSet.DeleteAllFiles();
                return;
            }

            var columnInfoList = createColumnInfoList(fileSet.CreateIntermediateColumnInfoColmnInfoCreator());
            saveColumnProperties(columnInfoList, newConfigFilePath);
            // Deletion happens only after serialization succeeds; if Serialize throws, the old
            // files remain for a later run.
            fileSet.DeleteAllFiles();
        }

        private void saveColumnProperties(IEnumerable<ColumnInfo> infoList, string path)
        {
            // Wraps the ordered list in a ColumnInfoFile so the XML root holds a Columns list.
            var file = new ColumnInfoFile() { Columns = infoList.ToList() };
            XmlHelper.Serialize(file, path);
        }

        /// <summary>
        /// Walks every ColumnKey value in enum order; keys that createSortingColumnInfo does not
        /// handle return null and are left out of the file.
        /// </summary>
        private static List<ColumnInfo> createColumnInfoList(IntermediateColumnInfoColmnInfoCreator sortingColumnInfoCreator)
        {
            var sortingColumnInfoList = new List<IntermediateColumnInfo>();
            foreach (var key in Enum.GetValues(typeof(ColumnKey)).Cast<ColumnKey>())
            {
                var sortingColumnInfo = createSortingColumnInfo(sortingColumnInfoCreator, key);
                if (sortingColumnInfo != null)
                {
                    sortingColumnInfoList.Add(sortingColumnInfo);
                }
            }

            // LINQ OrderBy is stable, so columns with equal indexes keep enum order. The
            // fractional defaults slot between old columns; for example, MqpStatus at 2.5 lands
            // after a column with index 2 and before one with index 3.
            return sortingColumnInfoList.OrderBy(x => x.Index).Select(x => x.ColumnInfo).ToList();
        }

        /// <summary>
        /// Each case maps a key to its old index field, its old width field, the property name used
        /// in the old sort file and the display name used in the old visibility list. The two names
        /// can differ: Id sorts as "MediaId" but is shown or hidden as "Id".
        /// </summary>
        private static IntermediateColumnInfo createSortingColumnInfo(IntermediateColumnInfoColmnInfoCreator creator, ColumnKey key)
        {
            switch (key)
            {
                case ColumnKey.Coated:
                    return creator.Create(key, x => x.PaperCoatedDisplayIndex, x => x.PaperCoatedColumnWidth, "PaperCoated", "PaperCoated");
                case ColumnKey.Color:
                    return creator.Create(key, x => x.ColorDisplayIndex, x => x.ColorColumnWidth, "Color", "Color");
                case ColumnKey.Id:
                    return creator.Create(key, x => x.IdDisplayIndex, x => x.IdColumnWidth, "MediaId", "Id");
                case ColumnKey.MachineName:
                    return creator.Create(key, x => x.MachineDisplayIndex, x => x.MachineColumnWidth, "MachineName", "MachineName");
                // These keys use the fixed-value overload, so they get no sort direction whatever
                // the old sort file says.
                case ColumnKey.MakerName:
                    // 過去バージョンでは MakerName は存在しなかったので、
                    // 既定値を利用する。
                    return creator.Create(key, 4.5, 140, false);
                case ColumnKey.MediaName:
                    return creator.Create(key, x => x.MasterMediaNameDisplayIndex, x => x.MasterMediaNameColumnWidth, "MediaName", "MediaName");
                case ColumnKey.ModelName:
                    return creator.Create(key, x => x.ModelDisplayIndex, x => x.ModelColumnWidth, "ProductionName", "ProductionName");
                case ColumnKey.MqpStatus:
                    // 過去バージョンでは MqpStatus は存在しなかったので、
                    // 既定値を利用する。
                    return creator.Create(key, 2.5, 70, true);
                case ColumnKey.Notes1:
                    return creator.Create(key, x => x.UserSpecific1DisplayIndex, x => x.UserSpecific1ColumnWidth, "UserSpecific1", "UserSpecific1");
                case ColumnKey.Notes2:
                    return creator.Create(key, x => x.UserSpecific2DisplayIndex, x => x.UserSpecific2ColumnWidth, "UserSpecific2", "UserSpecific2");
                case ColumnKey.PaperSize:
                    return creator.Create(key, x => x.SizeDisplayIndex, x => x.SizeColumnWidth, "PaperSizeCode", "PaperSizeCode");
                case ColumnKey.PaperType:
                    return creator.Create(key, x => x.PaperTypeDisplayIndex, x => x.PaperTypeColumnWidth, "PaperType", "PaperType");
                case ColumnKey.PrePunched:
                    // Sorting matches "Punched" while visibility matches "Prepunched", exactly as
                    // the old files named them.
                    return creator.Create(key, x => x.PunchedDisplayIndex, x => x.PunchedColumnWidth, "Punched", "Prepunched");
                case ColumnKey.SerialNumber:
                    return creator.Create(key, x => x.PaperSerialDisplayIndex, x => x.PaperSerialColumnWidth, "PaperSeriaNumber", "PaperSeriaNumber");
                case ColumnKey.Status:
                    return creator.Create(key, x => x.StateDisplayIndex, x => x.StateColumnWidth, "State", "State");
                case ColumnKey.SynchronizedStatus:
                    return creator.Create(key, x => x.SynchronizationDisplayIndex, x => x.SynchrColumnWidth, "Synchronization", "SynchStatus");
                case ColumnKey.Textured:
                    return creator.Create(key, x => x.TexturedDisplayIndex, x => x.TexturedColumnWidth, "TexturesSetting", "Textured");
                case ColumnKey.Thickness:
                    // 過去バージョンでは Thickness は存在しなかったので、
                    // 既定値を利用する。
                    return creator.Create(key, 7.5, 154, true);
                case ColumnKey.TrayNumber:
                    return creator.Create(key, x => x.TrayNumberDisplayIndex, x => x.TrayNumberColumnWidth, "TrayNumber", "Tray");
                case ColumnKey.UserRegistrationName:
                    return creator.Create(key, x => x.MediaNameDisplayIndex, x => x.MediaNameColumnWidth, "UserRegisName", "UserRegisName");
                case ColumnKey.Vendor:
                    return creator.Create(key, x => x.AuthorDisplayIndex, x => x.AuthorColumnWidth, "Vendor", "Vendor");
                case ColumnKey.Weight:
                    return creator.Create(key, x => x.WeightDisplayIndex, x => x.WeightColumnWidth, "PaperWeight", "PaperWeight");
            }

            // Reached only by ColumnKey values with no case above; the null result tells the
            // caller to skip that key.
            return null;
        }

        private static ILog log = LogManager.GetLogger(typeof(DisplaySettingsConverter));

        /// <summary>
        /// Holds up to four old file paths, where null means that grid never had that kind of file.
        /// </summary>
        private class OldColumnConfigFileSet
        {
            private string _widthPath;
            private string _indexPath;
            private string _sortPath;
            private string _propertyPath;

            public OldColumnConfigFileSet(string widthPath, string indexPath, string sortPath, string propertyPath)
            {
                _widthPath = widthPath;
                _indexPath = indexPath;
                _sortPath = sortPath;
                _propertyPath = propertyPath;
            }

            /// <summary>
            /// Reads each file whose path is set and uses a default instance for the rest, so the
            /// creator always gets four objects.
            /// </summary>
            public IntermediateColumnInfoColmnInfoCreator CreateIntermediateColumnInfoColmnInfoCreator()
            {
                var w = _widthPath != null ? MediaDataGridColumnsWidth.Read(_widthPath) : new MediaDataGridColumnsWidth();
                var s = _sortPath != null ? MediaPropertySortDirection.Read(_sortPath) : new MediaPropertySortDirection();
                var i = _indexPath != null ? MediaDataGridDisplayIndexs.Read(_indexPath) : new MediaDataGridDisplayIndexs();
                // Without a visibility file, only the listed display names can be Visible; every
                // other column resolves to Hidden in getVisibility.
                var p = _propertyPath != null ?
                    MediaProperty.Read(_propertyPath) :
                    // Item2 系では、以下のプロパティしかないため、
                    // 以下で既定値を作成しておく。
                    new List<MediaProperty>()
                    {
                        new MediaProperty() { DisplayName = "Id", IsChecked = true },
                        new MediaProperty() { DisplayName = "SynchStatus", IsChecked = true },
                        new MediaProperty() { DisplayName = "UserRegisName", IsChecked = true },
                        new MediaProperty() { DisplayName = "PaperSizeCode", IsChecked = true },
                        new MediaProperty() { DisplayName = "PaperWeight", IsChecked = true },
                        new MediaProperty() { DisplayName = "Tray", IsChecked = true },
                        new MediaProperty() { DisplayName = "PaperType", IsChecked = true },
                        new MediaProperty() { DisplayName = "IPaperCoatedd", IsChecked = true }
                    };
                return new IntermediateColumnInfoColmnInfoCreator(w, s, i, p);
            }

            /// <summary>
            /// Returns false as soon as one configured path is missing on disk.
            /// </summary>
            public bool ExistAllFiles()
            {
                if (!ExistsOrIsNull(_widthPath)) return false;
                if (!ExistsOrIsNull(_indexPath)) return false;
                if (!ExistsOrIsNull(_sortPath)) return false;
                if (!ExistsOrIsNull(_propertyPath)) return false;

                return true;
            }

            private bool ExistsOrIsNull(string path)
            {
                if (path == null) return true;

                return File.Exists(path);
            }
            
            /// <summary>
            /// Safe to call when some or all files are already gone, because null paths and absent
            /// files are skipped.
            /// </summary>
            public void DeleteAllFiles()
            {
                deleteFileIfExists(_widthPath);
                deleteFileIfExists(_indexPath);
                deleteFileIfExists(_sortPath);
                deleteFileIfExists(_propertyPath);
            }

            private void deleteFileIfExists(string path)
            {
                if (path == null) return;

                if (File.Exists(path))
                    File.Delete(path);
            }   
        }

        /// <summary>
        /// Combines the four old settings objects into one ColumnInfo per column, paired with its
        /// old display index.
        /// </summary>
        private class IntermediateColumnInfoColmnInfoCreator
        {
            MediaDataGridColumnsWidth width;
            MediaPropertySortDirection sort;
            MediaDataGridDisplayIndexs indexes;
            List<MediaProperty> props;

            public IntermediateColumnInfoColmnInfoCreator(MediaDataGridColumnsWidth width, MediaPropertySortDirection sort, MediaDataGridDisplayIndexs indexes, List<MediaProperty> props)
            {
                this.width = width;
                this.sort = sort;
                this.indexes = indexes;
                this.props = props;
            }

            /// <summary>
            /// The index comes from the display-index object and the width from the width object,
            /// while visibility and sort are looked up by name in the old lists.
            /// </summary>
            public IntermediateColumnInfo Create(ColumnKey key, Func<MediaDataGridDisplayIndexs, double> indexer, Func<MediaDataGridColumnsWidth, double> widthGetter, string sortName, string visibilityName)
            {
                var c = new ColumnInfo(key, widthGetter(this.width), getVisibility(visibilityName), getSortDirection(sortName));
                return new IntermediateColumnInfo(indexer(this.indexes), c);
            }

            /// <summary>
            /// Builds a column from fixed values; false maps to Visibility.Hidden, not Collapsed,
            /// and the sort direction is always null.
            /// </summary>
            public IntermediateColumnInfo Create(ColumnKey key, double index, double width, bool visible)
            {
                var c = new ColumnInfo(key, width, visible ? Visibility.Visible : Visibility.Hidden, null);
                return new IntermediateColumnInfo(index, c);
            }

            /// <summary>
            /// The old format stores a single sort column, so at most one ColumnInfo gets a
            /// direction. For example, if SortColumn.PropertyName is "MediaId", only Id is sorted
            /// and every other column gets null.
            /// </summary>
            private ListSortDirection? getSortDirection(string propertyName)
            {
                var current = sort.SortColumn;
                if (current == null) return null;

                if (current.PropertyName == propertyName)
                    return current.SortDirection;
                return null;
            }

            /// <summary>
            /// Matching is by exact DisplayName and the first match wins; a column that is absent
            /// or unchecked is Hidden.
            /// </summary>
            private Visibility getVisibility(string displayName)
            {
                var prop = props.FirstOrDefault(x => x.DisplayName == displayName);
                if (prop == null) return Visibility.Hidden;
                if (!prop.IsChecked) return Visibility.Hidden;

                return Visibility.Visible;
            }
        }

        /// <summary>
        /// Holds the old display index beside the new ColumnInfo only until createColumnInfoList
        /// orders and unwraps it; the index is a double so fractional defaults can fall between
        /// whole ones.
        /// </summary>
        private class IntermediateColumnInfo
        {
            public double Index { get; private set; }
            public ColumnInfo ColumnInfo { get; private set; }

            public IntermediateColumnInfo(double index, ColumnInfo info)
            {
                Index = index;
                ColumnInfo = info;
            }
        }
    }
}
