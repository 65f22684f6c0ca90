/*
 * Holds one list column's saved layout: which column it is, its width, whether it is shown, and an
 * optional sort direction, which the full constructor defaults to null.
 */
namespace Com.Ralvirix.Obdavia.Model.Setting.Columns
{
    using System.ComponentModel;
    using System.Windows;

    public class ColumnInfo
    {
        public ColumnKey Key { get; set; }

        public double Width { get; set; }

        public Visibility Visibility { get; set; }

        public ListSortDirection? SortDirection { get; set; }

        /// <summary>
        /// Leaves Key at its enum default, Width at 0, Visibility at Visible (the enum's zero
        /// value) and SortDirection null.
        /// </summary>
        public ColumnInfo() { }

        public ColumnInfo(ColumnKey key, double width, Visibility visibility, ListSortDirection? sortDirection = null)
        {
            this.Key = key;
            this.Width = width;
            this.Visibility = visibility;
            this.SortDirection = sortDirection;
        }
    }
}
