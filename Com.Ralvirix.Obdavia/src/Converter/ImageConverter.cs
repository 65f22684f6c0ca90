/*
 * Turns a file name into a bitmap loaded from the Resources folder of the assembly named in the
 * pack path.
 */
using System;
using System.Windows.Data;
using System.Windows.Media.Imaging;

namespace Com.Ralvirix.Obdavia.Converter
{
    public class ImageConverter: IValueConverter
    {
        public object Convert(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Any failure while building the URI or the bitmap, such as a non-string value, yields
            // an empty BitmapImage instead of an exception.
            try
            {
                Uri uri = new Uri(@"/MediaManagementTool;component/Resources/" + (string)value, UriKind.RelativeOrAbsolute);
                return new BitmapImage(uri);
            }
            catch
            {
                return new BitmapImage();
            }
        }

        public object ConvertBack(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
