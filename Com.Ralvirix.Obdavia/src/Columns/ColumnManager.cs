/*
 * Restores, saves and resets the layout of a DataGrid's columns, with the storage and the default
 * column list supplied by subclasses. Save records each keyed column's width, visibility and sort
 * direction in display order. Restore reads that list back, or falls back to Initialize, which
 * builds a list of the same shape from the defaults. Both paths end in applyToDataGrid, which
 * matches entries to columns by their attached Name key and reassigns display indexes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Com.Ralvirix.Obdavia.AttachedProperties;
using Com.Ralvirix.Obdavia.Model.Setting.Columns;
using Com.Ralvirix.Obdavia.Service.Repositories.AppSettings;
using Com.Ralvirix.Obdavia.ViewModel.MainViewModel;

namespace Com.Ralvirix.Obdavia.Columns
{
    public abstract class ColumnManager
    {

        protected abstract ColumnInfoRepositoryBase Repository { get; }
        protected abstract IEnumerable<ColumnConfig> ConfigList { get; }

        public IEnumerable<ColumnConfig> GetConfigList()
        {
            // Copies into a new list, so callers get a read-only snapshot that later changes to
            // ConfigList cannot alter.
            return ConfigList.ToList().AsReadOnly();
        }

        public void Restore(DataGrid dataGrid)
        {
            var columnInfos = Repository.Get();
            // A null result means nothing is stored, and the defaults are applied instead; a
            // stored empty list is still applied, which collapses every column except the first.
            if (columnInfos != null)
            {
                applyToDataGrid(dataGrid, columnInfos);
            }
            else
            {
                Initialize(dataGrid);
            }
        }

        public void Save(DataGrid dataGrid)
        {
            // Sorting by DisplayIndex makes the saved list follow what the user sees, and
            // applyToDataGrid later numbers the columns in that same list order.
            var columns = dataGrid.Columns.OrderBy(x => x.DisplayIndex);
            var columnInfos = new List<ColumnInfo>();
            foreach (var column in columns)
            {
                var key = DataGridColumnProperty.GetName(column);
                // Columns with no Name key are left out of the saved layout.
                if (key.HasValue)
                {
                    // The pixel ActualWidth is stored and later restored as a star width, so
                    // columns share the space in the ratio of their stored numbers; for example,
                    // 100 and 300 split it 1:3.
                    var width = column.ActualWidth;
                    var visibility = column.Visibility;
                    columnInfos.Add(new ColumnInfo(key.Value, width, visibility, column.SortDirection));
                }
            }
            Repository.Set(columnInfos);
        }

        public void DeleteSetting()
        {
            Repository.Delete();
        }

        public void Initialize(DataGrid dataGrid)
        {
            var columnInfos = new List<ColumnInfo>();
            foreach (var config in ConfigList)
            {
                // Default entries carry no sort direction, so the listed columns lose any sort
                // arrow they had.
                var ci = new ColumnInfo(config.Key, config.Width, config.Visible ? Visibility.Visible : Visibility.Collapsed, null);
                columnInfos.Add(ci);
            }

            applyToDataGrid(dataGrid, columnInfos);
        }

        private static void applyToDataGrid(DataGrid dataGrid, IEnumerable<ColumnInfo> columns)
        {
            //0 is Checkbox 
            var displayIndex = 1;

            var existance = new HashSet<DataGridColumn>();
            foreach (var column in columns)
            {
                var gridColumn = getColumn(dataGrid, column.Key);
                // Entries whose key has no matching column in this grid are skipped and do not use
                // up a display index.
                if (gridColumn != null)
                {
                    gridColumn.Width = new DataGridLength(column.Width, DataGridLengthUnitType.Star);
                    gridColumn.Visibility = column.Visibility;
                    gridColumn.SortDirection = column.SortDirection;
                    gridColumn.DisplayIndex = displayIndex;
                    displayIndex++;
                    existance.Add(gridColumn);
                }
            }

            // Columns not named in the list are collapsed, except the first of them in collection
            // order, which is taken to be the checkbox column.
            var hiddenColumns = dataGrid.Columns.Where(x => !existance.Contains(x)).Skip(1);
            foreach (var column in hiddenColumns)
            {
                column.Visibility = Visibility.Collapsed;
            }
            dataGrid.Items.SortDescriptions.Clear();
            // Only one sort is restored: the first column in collection order that has a
            // direction, sorted by its SortMemberPath.
            DataGridColumn sortColumn = dataGrid.Columns.FirstOrDefault(c => c.SortDirection.HasValue);
            if (sortColumn != null)
            {
                dataGrid.Items.SortDescriptions.Add(new System.ComponentModel.SortDescription(sortColumn.SortMemberPath, sortColumn.SortDirection.Value));
            }
        }

        protected static DataGridColumn getColumn(DataGrid dataGrid, ColumnKey key)
        {
            // Returns null when no column carries this key; if several do, the first in collection
            // order wins.
            return dataGrid.Columns.FirstOrDefault(x => DataGridColumnProperty.GetName(x) == key);
        }
    }

    public class ColumnConfig
    {
        public ColumnKey Key { get; private set; }
        public string DisplayName { get; private set; }

        public double Width { get; private set; }
        public bool Visible { get; private set; }

        public bool IsSearchable => SearchValue != null;

        /// <summary>
        /// 検索対象値取得
        /// </summary>
        public Func<MediaGridviewItemSourceViewModel, string> SearchValue { get; private set; }

        /// <summary>
        /// config初期化
        /// </summary>
        ///  <param name="key">なんの列か</param>
        ///  <param name="displayName">画面に表示するカラム名</param>
        ///  <param name="width">カラム幅</param>
        ///  <param name="visible">表示するかどうか</param>
        internal ColumnConfig(ColumnKey key, string displayName, double width, bool visible, Func<MediaGridviewItemSourceViewModel, string> searchValue)
        {
            Key = key;
            DisplayName = displayName;
            Width = width;
            Visible = visible;
            SearchValue = searchValue;
        }
    }
}
