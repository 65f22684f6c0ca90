/*
 * Converts between an integer option and a radio button's checked state by comparing the option
 * with the index held in the converter parameter, and turns a checked button back into that index.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace Com.Ralvirix.Obdavia.CustomControl
{
    /// <summary>
    /// convert class between an option index and the checked state of its radio button.
    /// </summary>
    [ValueConversion(typeof(int), typeof(bool))]
    public sealed class OptionCheckedConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            int index;
            if (value is int && Int32.TryParse(parameter as string, NumberStyles.Integer, CultureInfo.InvariantCulture, out index))
            {
                // The parameter is parsed with the invariant culture, so value 3 with parameter
                // "3" returns true.
                return (int)value == index;
            }
            return false;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            int index;
            if (value is bool && (bool)value
                && Int32.TryParse(parameter as string, NumberStyles.Integer, CultureInfo.InvariantCulture, out index))
            {
                return index;
            }
            // Unchecking returns Binding.DoNothing, so only the newly checked button writes its
            // index and the source is left alone.
            return Binding.DoNothing;
        }
    }
}
