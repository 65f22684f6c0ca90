/*
 * Radio-button style converter for integer values: a button is checked when the bound int equals
 * the parameter.
 */
using System;
using System.Windows.Data;

namespace Com.Ralvirix.Obdavia.Converter
{
    public class IntMatchToBooleanConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The parameter is parsed from its text, so a string such as "2" in markup matches a
            // bound value of 2; a value that is not an int throws.
            if ((int)value == int.Parse(parameter.ToString()))
            {
                return true;
            }

            return false;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if ((bool)value)
            {
                // The parameter goes back unparsed, exactly as the binding gave it.
                return parameter;
            }
            return null;
        }
    }
}
