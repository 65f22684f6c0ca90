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
    /// Holds only the grid columns that have a matching config entry. Grid columns without one are
    /// left out, so the indexer returns null for their keys.
    /// </summary>
    public class MediaPropertyColumns
    {       
        // カラムの設定を担当する。またはその要素
        private DataGrid _grid; 
        /// <summary>
        /// Save, Restore and Initialize all pass this manager the same grid.
        /// </summary>
        private ColumnManager _manager;

        /// <summary>
        /// Order follows manager.GetConfigList(), not the grid's column order.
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
            // Returns null when no grid column carried this key.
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
            // Searchable only means the config has a SearchValue. It ignores whether the column is
            // currently a search target.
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
                    // Stops at the first hit. An empty keyword matches any non-null value, because
                    // CompareInfo.IndexOf returns 0 for an empty string.
                    return true;
                }
            }
            // Also false when no column is a search target.
            return false;
        }

        public IEnumerable<MediaPropertyColumn> GetColumns()
        {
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
            // An item is kept only if every column accepts it. ToList fixes the result, so later
            // filter changes don't alter a list already returned.
            return src.Where(x => 
            {
                foreach (var c in _columns)
                {
                    if (!c.IsMatch (x))
                    {
                        return false;
                    }
                }
                return true;
            }).ToList();
        }
    }
}
