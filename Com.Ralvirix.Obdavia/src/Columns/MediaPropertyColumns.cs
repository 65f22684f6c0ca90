/*
 * Binds each column configuration from a ColumnManager to the DataGrid column carrying the same
 * key, then uses those pairs to search and filter media rows. MediaPropertyColumns is built from
 * the manager's config list and forwards Save, Restore and Initialize to the manager together with
 * its grid. Each MediaPropertyColumn keeps a map of filter values that CollectFilterValues fills
 * from the current rows before IsMatch can narrow anything. While that map is empty, every row
 * matches. Keyword search compares text ignoring case and full/half width.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using Com.Ralvirix.Obdavia.Model.Setting.Columns;
using Com.Ralvirix.Obdavia.AttachedProperties;
using Com.Ralvirix.Obdavia.Logic;
using Com.Ralvirix.Obdavia.ViewModel.MainViewModel;

namespace Com.Ralvirix.Obdavia.Columns
{
    /// <summary>
    /// Keeps entries in the order of the manager's config list. A config with no grid column whose
    /// attached Name equals its key is dropped, so indexing by that key yields null.
    /// </summary>
    public class MediaPropertyColumns
    {       
        // カラムの設定を担当する。またはその要素
        private DataGrid _grid; 
        /// <summary>
        /// Owns persistence of the column layout; Save, Restore and Initialize hand it the grid
        /// instead of acting on the columns here.
        /// </summary>
        private ColumnManager _manager;

        /// <summary>
        /// Filled once in the constructor; the getters below return read-only views or copies of
        /// it.
        /// </summary>
        private List<MediaPropertyColumn> _columns;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="manager"></param>
        /// <param name="dataGrid"></param>
        public MediaPropertyColumns(ColumnManager manager, DataGrid dataGrid)
        {
            // カラム管理者クラスをセット
            _manager = manager;
            // 本画面に配置されているメディアサイズ情報テーブルの親をセット
            _grid = dataGrid;
            // 本画面で表示するメディアサイズ情報テーブルの情報を収集するためList生成
            _columns = new List<MediaPropertyColumn>();
            // カラム相関で受け取ったGridview情報分ループ
            foreach (var c in manager.GetConfigList())
            {
                // 該当するカラム情報を取得
                DataGridColumn column = getColumn(dataGrid, c.Key);
                // nullチェック
                if (column != null)
                {
                    // 該当カラムをList登録
                     _columns.Add(new MediaPropertyColumn(c, column));
                }
            }
        }

        /// <summary>
        /// Key値に該当するカラムを取得
        /// </summary>
        /// <param name="key"></param>
        public MediaPropertyColumn this[ColumnKey key]
        {
            // Returns the first entry whose config key equals the given key, or null when that key
            // had no matching grid column.
            get { return _columns.FirstOrDefault(x => x.Config.Key == key); }
        }


        /// <summary>
        /// カラム情報あるHeader情報を取得
        /// </summary>
        /// <param name="dataGrid"></param>
        /// <param name="key"></param>
        /// <returns></returns>
        protected static DataGridColumn getColumn(DataGrid dataGrid, ColumnKey key)
        {
            // DataGridにセットしているName情報とKeyが一致するカラムを取得
            return dataGrid.Columns.FirstOrDefault(x => DataGridColumnProperty.GetName(x) == key);
        }

        /// <summary>
        /// メディアサイズ情報テーブルの情報を保存
        /// </summary>
        public void Save()
        {
            // Delegates to the manager with the stored grid, like Restore and Initialize below.
            _manager.Save(_grid);
        }

        /// <summary>
        /// リストアー
        /// </summary>
        public void Restore()
        {
            _manager.Restore(_grid);
        }

        /// <summary>
        /// 初期化
        /// </summary>
        public void Initialize()
        {
            _manager.Initialize(_grid);
        }

        /// <summary>
        /// Visibleが「Visible」のである列情報を抽出
        /// </summary>
        /// <returns></returns>
        public IEnumerable<MediaPropertyColumn> GetDefaultVisibleColumns()
        {
            // リストで取得する。ReadOnly（要素の削除、変更、イニシアライズを禁止
            return _columns.Where(x => x.Config.Visible).ToList().AsReadOnly();
        }


        /// <summary>
        /// 検索可能な列情報を抽出
        /// </summary>
        /// <returns></returns>
        public IEnumerable<MediaPropertyColumn> GetSearchableColumns()
        {
            // Searchable depends only on the config having a SearchValue, not on the user's
            // IsSearchTarget choice; ToList takes a snapshot before wrapping it read-only.
            return _columns.Where(x => x.Searchable).ToList().AsReadOnly();
        }


        /// <summary>
        /// 検索対象の列のいずれかにキーワードが含まれているかどうか
        /// </summary>
        /// <param name="target"></param>
        /// <param name="keyword"></param>
        /// <returns></returns>
        public bool Contains(MediaGridviewItemSourceViewModel target, string keyword)
        {
            // 検索対象の列の場合
            foreach (var x in _columns.Where(x => x.IsSearchTarget))
            {
                // キーワードが含まれていたらtrue
                if (x.Contains(target, keyword))
                {
                    return true;
                }
            }
            // Reached when no search-target column contains the keyword, which includes the case
            // where no column is a target.
            return false;
        }

        public IEnumerable<MediaPropertyColumn> GetColumns()
        {
            // Unlike the filtered getters, this wraps the live list instead of copying it.
            return _columns.AsReadOnly();
        }

        /// <summary>
        /// 各列のフィルタ値を収集する。
        /// </summary>
        /// <param name="src"></param>
        public void CollectFilterValues( IEnumerable<MediaGridviewItemSourceViewModel> src)
        {
            // 列情報分ループ
            foreach (var x in _columns)
            {
                // 列ごとにフィルタ値を収集
                x.CollectFilterValues(src);
            }
        }

        /// <summary>
        /// すべての列のフィルタ条件に一致するメディアを抽出
        /// </summary>
        /// <param name="src"></param>
        /// <returns></returns>
        public IEnumerable<MediaGridviewItemSourceViewModel> SelectFilterMatchMedia(IEnumerable<MediaGridviewItemSourceViewModel> src)
        {
            // ToList evaluates the filter immediately, so later changes to filter selections do
            // not alter the returned rows.
            return src.Where(x => 
            {
                foreach (var c in _columns)
                {
                    // A row is kept only if every column accepts it; a column whose config is not
                    // searchable always accepts.
                    if (!c.IsMatch (x))
                    {
                        return false;
                    }
                }
                return true;
            }).ToList();
        }
    }

    /// <summary>
    /// Pairs one config with its DataGrid column and holds that column's search-target flag and
    /// filter selections.
    /// </summary>
    public class MediaPropertyColumn
    {
        // DataGridカラム情報	DataGridに入っているカラム情報（列情報）。Header情報なども持っている。「Visibility」というプロパティを持っている。
        public DataGridColumn Column { get; private set; }

        // 検索対象かどうか
        private bool _isSearchTarget;

        // カラム情報保持
        public ColumnConfig Config { get; private set; }

        /// <summary>
        /// Maps each distinct search value seen in the rows, with null stored as an empty string,
        /// to whether it is selected. CollectFilterValues rebuilds it and SetFilterValueSelected
        /// toggles it.
        /// </summary>
        private Dictionary<string, bool> _filterValues = new Dictionary<string, bool>();


        /// <summary>
        /// イニシャライズ
        /// </summary>
        /// <param name="config">カラム情報</param>
        /// <param name="column">GridViewと各カラムの情報</param>
        public MediaPropertyColumn(ColumnConfig config, DataGridColumn column)
        {
    　　    // カラム情報の受取
            Config = config;
            // GridViewと各カラムの情報 → 一つのカラム情報のみ
            Column = column;
    　　    // 検索対象
            _isSearchTarget = Searchable;
        }


        /// <summary>
        /// 表示名
        /// </summary>
        public string DisplayName
        {
            get { return Config.DisplayName; }
        }


        /// <summary>
        /// カラム情報を持つ表示の有無
        /// </summary>
        public bool Visible
        {
            // カラムのVisibility情報取得（取得情報はTrue or False）
            get { return Column.Visibility == System.Windows.Visibility.Visible; }
            // False sets Hidden rather than Collapsed; the getter reports any state other than
            // Visible as false.
            set
            {
                // trueなら表示、falseなら非表示
                Column.Visibility = value ? System.Windows.Visibility.Visible : System.Windows.Visibility.Hidden;
            }
        }


        /// <summary>
        /// 検索対象かどうか。
        /// 検索可能な列のみ設定できる
        /// </summary>
        public bool IsSearchTarget
        {
            // True only while the config has a SearchValue and the flag is on. The flag starts
            // equal to Searchable.
            get { return Searchable && _isSearchTarget; }
            set
            {
                // Writes to a non-searchable column are silently ignored.
                if (!Searchable)
                {
                    // 検索不可の列は設定しない
                    return;
                }
                _isSearchTarget = value;
            }
        }

        /// <summary>
        /// カラム情報のSearchValueが設定されているかどうか
        /// </summary>
        public bool Searchable
        {
            get { return Config.SearchValue != null; }
        }

        /// <summary>
        /// もう一つのクラスから直接呼ばれる
        /// </summary>
        /// <param name="media"></param>
        /// <param name="keyword"></param>
        /// <returns></returns>
        public bool Contains(MediaGridviewItemSourceViewModel media, String keyword)
        {
            // 大文字と小文字、全角と半角を区別せず
            return Config.IsSearchable && StringExt.ContainsIgnoreCaseAndWidth(Config.SearchValue(media), keyword);
        }

        /// <summary>
        /// もう一つのクラスから直接呼ばれる 
        /// フィルタ条件に一致するかどうか
        /// </summary>
        /// <param name="media"></param>
        /// <returns></returns> 
        public bool IsMatch(MediaGridviewItemSourceViewModel media)
        {
            // 検索不可の列の場合は常に一致
            if (!(Config.IsSearchable))
            {
                // Columns whose config is not searchable never exclude a row.
                return true;
            }
            // すべての値が選択されている場合は一致
            if (_filterValues.Values.All(x => x))
            {
                // Also true for an empty map, for example before CollectFilterValues runs, because
                // All over no values is true.
                return true;
            }

            // Otherwise the row's value must be among the selected keys, with null turned into an
            // empty string to match how it was stored. Example: for the map {A:true, B:false}, a
            // row with B is excluded and a row with A is kept.
            return _filterValues
                .Where(x => x.Value)
                .Select(x => x.Key)
                .Contains(Config.SearchValue(media) ?? String.Empty);
        }

        public void CollectFilterValues(IEnumerable<MediaGridviewItemSourceViewModel> src)
        {
            // Clearing discards earlier selections, so every value starts out selected again after
            // each collection.
            _filterValues.Clear();
            if (Config.IsSearchable)
            {
                // Distinct yields each value once. Null and an empty string both land on the
                // empty-string key, and because this uses indexer assignment instead of Add, that
                // collision does not throw.
                foreach (var v in src.Select(x => Config.SearchValue(x)).Distinct())
                {
                    // nullでない場合
                    if (v != null)
                    {
                        _filterValues[v] = true;
                    }
                    else
                    {
                        // nullの場合
                        _filterValues[String.Empty] = true;
                    }
                }
            }
        }

        /// <summary>
        /// フィルタ値の選択状態を設定する
        /// </summary>
        /// <param name="value"></param>
        /// <param name="isSelected"></param>
        public void SetFilterValueSelected(string value, bool isSelected)
        {
            // nullは空文字として扱う
            if (value == null)
            {
                // Null is normalized as in CollectFilterValues so the empty-string entry can be
                // toggled. Values not already in the map are ignored, so this never adds new
                // entries.
                value = String.Empty;
            }
            // 該当する値が存在する場合
            if (_filterValues.ContainsKey(value))
            {
                // 選択状態をセット
                _filterValues[value] = isSelected;
            }
        }

        public IEnumerable<FilterValue> GetFilterValues()
        {
            // Sorted by value text. Each FilterValue is a new object, so changing its IsSelected
            // does not affect this column's map.
            return _filterValues.Select(x => new FilterValue(x.Key, x.Value)).OrderBy(x => x.Value).ToList();
        }
    }

    /// <summary>
    /// Pairs a filter value with its selection flag; only IsSelected can change after construction.
    /// </summary>
    public class FilterValue
    {
        public string Value { get; private set; }

        public Boolean IsSelected { get; set; }

        public FilterValue(String value, Boolean isSelected)
        {
            this.Value = value;
            this.IsSelected = isSelected;
        }
    }

    static class StringExt
    {
        /// <summary>
        /// Uses the current culture's CompareInfo with IgnoreCase and IgnoreWidth, so "ABC" matches
        /// "abc" and full-width letters match half-width ones. A null on either side gives false,
        /// and an empty keyword matches any non-null source because IndexOf returns 0.
        /// </summary>
        public static bool ContainsIgnoreCaseAndWidth(this String source, string value)
        {
            if (source == null || value == null)
            {
                return false;
            }
            //大文字と小文字を区別せず
            return System.Globalization.CultureInfo.CurrentCulture.CompareInfo.IndexOf(source, value,
                System.Globalization.CompareOptions.IgnoreCase | System.Globalization.CompareOptions.IgnoreWidth) >= 0;
        }
    }
}
