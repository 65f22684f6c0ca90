/*
 * Registers an attached dependency property that tags a DataGrid column with a nullable ColumnKey,
 * defaulting to null. GetName and SetName read and write it on any DependencyObject, and grid
 * columns are later matched by this key.
 */
using System.Windows;
using System.Windows.Controls;
using Com.Ralvirix.Obdavia.Model.Setting.Columns;

namespace Com.Ralvirix.Obdavia.AttachedProperties
{
    public class DataGridColumnProperty
    {
        // カラムのキー
        public static readonly DependencyProperty NameProperty = DependencyProperty.RegisterAttached(
            "Name",
            typeof(ColumnKey?),
            typeof(DataGridColumnProperty),
            new PropertyMetadata(null));

        public static ColumnKey? GetName(DependencyObject obj)
        {
            return (ColumnKey?)obj.GetValue(NameProperty);
        }

        public static void SetName(DependencyObject obj, ColumnKey? value)
        {
            obj.SetValue(NameProperty, value);
        }
    }
}
