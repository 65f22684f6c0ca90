/*
 * Passes values to the view unchanged and, when a binding writes back, parses the text into an
 * Int32.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace Com.Ralvirix.Obdavia.CustomControl
{
    /// <summary>
    /// convert class for numeric up/down control.
    /// </summary>
    [ValueConversion(typeof(string), typeof(int))]
    public sealed class NumericConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            int val;
            if (Int32.TryParse(value as string, out val))
            {
                return val;
            }
            // Text that isn't an integer, or a value that isn't a string, yields Int32.MinValue
            // instead of failing the binding; "12a" returns Int32.MinValue.
            return Int32.MinValue;
        }
    }
}
