/*
 * Produces a one-based row number for a ListViewItem by asking the ListView that owns it for the
 * item's container index.
 */
using System;
using System.Windows.Controls;
using System.Windows.Data;

namespace Com.Ralvirix.Obdavia.Converter
{
    public class IndexConverter : IValueConverter
    {
        public object Convert(object value, Type TargetType, object parameter, System.Globalization.CultureInfo culture)
        {
            ListViewItem item = (ListViewItem)value;
            ListView listView = ItemsControl.ItemsControlFromItemContainer(item)
            as ListView;
            // Index 0 is shown as "1". When the generator does not know the container it returns
            // -1, which is shown as "0".
            return (listView.ItemContainerGenerator.IndexFromContainer(item) + 1).ToString();
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
