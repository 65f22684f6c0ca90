/*
 * Binds radio buttons to an enum: a button reads as checked when the bound value equals its
 * converter parameter.
 */
using System;
using System.Windows.Data;

namespace Com.Ralvirix.Obdavia.Converter
{
    [ValueConversion(typeof(Enum), typeof(bool))]
    /// <summary>
    /// Switch checked radio button based on enum 
    /// </summary>
    public class EnumMatchToBooleanConverter : IValueConverter
    {

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return Object.Equals(value, parameter);
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Unchecking returns Binding.DoNothing, so only the newly checked button writes its
            // parameter back to the source.
            return ((bool)value) ? parameter : Binding.DoNothing;
        }
    }
}
