/*
 * Turns an enum value into the name given by its DisplayAttribute, and falls back to the member
 * name when there is none. It is meant for one-way bindings, because converting back throws.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Windows.Data;

namespace Com.Ralvirix.Obdavia.Converter
{
    public sealed class DisplayAttributeConverter : IValueConverter
    {
        private static string getDisplayString(Enum value)
        {
            // The field is found by the value's ToString text, so the value must be a single
            // defined member of its enum for GetField to find it.
            DisplayAttribute[] attributes = value.GetType().GetField(value.ToString())
                                  .GetCustomAttributes(typeof(DisplayAttribute), false) as DisplayAttribute[];
            string result = value.ToString();
            if (attributes != null && attributes.Length > 0)
            {
                // GetName returns the attribute's Name, resolved through its ResourceType when one
                // is set, so localized names work.
                result = attributes.First().GetName();
            }
            return result;
        }
        
        public object Convert(object value, Type targetType, object parameter,
                              System.Globalization.CultureInfo culture)
        {
            // The cast requires an enum, and any other non-null value throws InvalidCastException.
            return getDisplayString((Enum)value);
        }

        public object ConvertBack(object value, Type targetType, object parameter,
                                  System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
