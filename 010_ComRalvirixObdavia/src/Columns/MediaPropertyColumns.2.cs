using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using Com.Ralvirix.Obdavia.Setting.Columns;
using Com.Ralvirix.Obdavia.Model.Setting.Columns;
using Com.Ralvirix.Obdavia.AttachedProperties;
using Com.Ralvirix.Obdavia.Logic;
using Com.Ralvirix.Obdavia.ViewModel.MainViewModel;
using Com.Ralvirix.Obdavia.Model.Exceptions;

namespace Com.Ralvirix.Obdavia.Columns
{
    /// <summary>
    /// One grid column together with its config, its search-target flag and its filter selection
    /// state.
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
        /// Maps each distinct search value to whether it is selected. Null is stored as an empty
        /// string. The map is rebuilt by CollectFilterValues.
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
            // Hidden keeps the column's width in the layout, unlike Collapsed.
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
            // A non-searchable column always reports false, whatever the flag holds.
            get { return Searchable && _isSearchTarget; }
            set
            {
                if (!Searchable)
                {
                    // 検索不可の列は設定しない
                    return;
                }
                // The flag starts out equal to Searchable from the constructor.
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
                return true;
            }
            // すべての値が選択されている場合は一致
            if (_filterValues.Values.All(x => x))
            {
                // Also true when the map is empty, for example before CollectFilterValues has run,
                // because All over no elements is true.
                return true;
            }

            // Null is compared as an empty string, the same way it was stored. For example, with
            // {"A":true,"B":false} a media whose value is "B" does not match.
            return _filterValues
                .Where(x => x.Value)
                .Select(x => x.Key)
                .Contains(Config.SearchValue(media) ?? String.Empty);
        }

        public void CollectFilterValues(IEnumerable<MediaGridviewItemSourceViewModel> src)
        {
            // Earlier selections are discarded. Every collected value starts selected, so all
            // items match until a value is deselected.
            _filterValues.Clear();
            if (Config.IsSearchable)
            {
                // If both null and "" occur, both write the same key through the indexer, which
                // gives no duplicate-key error.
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
                // Same null-to-empty rule as CollectFilterValues. Values not in the map are
                // ignored.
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
            // Sorted by value text, not by selection state.
            return _filterValues.Select(x => new FilterValue(x.Key, x.Value)).OrderBy(x => x.Value).ToList();
        }
    }

    /// <summary>
    /// A snapshot. Changing IsSelected here does not update the column's map; call
    /// SetFilterValueSelected for that.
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
        public static bool ContainsIgnoreCaseAndWidth(this String source, string value)
        {
            // Null on either side never matches.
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
