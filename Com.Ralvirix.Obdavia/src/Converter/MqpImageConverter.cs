/*
 * Chooses one of four status icons for a MqpStatus value in WPF bindings, and converting back is
 * not supported. The bitmaps are built once as static fields, so every call and every bound
 * element gets the same instances.
 */
using Com.Ralvirix.Obdavia.Model.Media;
using System;
using System.Windows.Data;
using System.Windows.Media.Imaging;

namespace Com.Ralvirix.Obdavia.Converter
{
    /// <summary>
    /// Converts mqp status to mqp image.
    /// </summary>
    [ValueConversion(typeof(MqpStatus), typeof(BitmapImage))]
    public class MqpImageConverter : IValueConverter
    {
        /// <summary>
        /// The relative pack URIs point into the MediaManagementTool assembly's Resources folder,
        /// so that assembly name and these paths must match the embedded images.
        /// </summary>
        private static readonly BitmapImage CacheMqpStatusUserCreateImage = new BitmapImage(new Uri("/MediaManagementTool;component/Resources/icon_media_01.png", UriKind.Relative));
        private static readonly BitmapImage CacheMqpStatusMqpOriginalImage = new BitmapImage(new Uri("/MediaManagementTool;component/Resources/icon_media_02.png", UriKind.Relative));
        private static readonly BitmapImage CacheMqpStatusMqpCopyImage = new BitmapImage(new Uri("/MediaManagementTool;component/Resources/icon_media_03.png", UriKind.Relative));
        private static readonly BitmapImage CacheMqpStatusMqpCopyModifyImage = new BitmapImage(new Uri("/MediaManagementTool;component/Resources/icon_media_04.png", UriKind.Relative));

        # region IValueConverter members
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Unboxing accepts a boxed MqpStatus or its underlying integer type. Null or any other
            // type throws before a case is chosen.
            switch ((MqpStatus)value)
            {
                case MqpStatus.UserCreate:
                    return CacheMqpStatusUserCreateImage;
                case MqpStatus.MqpOriginal:
                    return CacheMqpStatusMqpOriginalImage;
                case MqpStatus.MqpCopy:
                    return CacheMqpStatusMqpCopyImage;
                case MqpStatus.MqpCopyModify:
                    return CacheMqpStatusMqpCopyModifyImage;
                // A status outside the four cases fails loudly with the value in the message
                // instead of returning no image.
                default:
                    throw new NotSupportedException(string.Format("mqp status {0} is not supported", (MqpStatus)value));
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
        # endregion
    }
}
