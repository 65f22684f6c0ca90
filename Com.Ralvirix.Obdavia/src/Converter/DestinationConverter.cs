/*
 * Maps a Destination enum value to a localized label for WPF bindings and maps such a label back
 * to the enum. Both directions read one static dictionary, and any input it cannot match yields
 * DependencyProperty.UnsetValue, which tells the binding that no value was produced.
 */
using System;
using System.Windows;
using System.Windows.Data;
using System.Collections.Generic;
using Com.Ralvirix.Obdavia.Model.Enums;
using System.Globalization;
using Com.Ralvirix.Obdavia.Lang.Properties;

namespace Com.Ralvirix.Obdavia.Converter
{
  [ValueConversion(typeof(Destination), typeof(string))]
  public class DestinationConverter : IValueConverter
  {
    /// <summary>
    /// The resource strings are copied into the table once, when the type is first used, so a UI
    /// culture change after that point does not change the labels returned.
    /// </summary>
    private static readonly Dictionary<Destination, string> _map = new Dictionary<Destination, string>()
        {
            { Destination.Unknown, Resources.APP_DestinationNotSelected},
            { Destination.Japan,     Resources.APP_DestinationJapan},
            { Destination.NorthAmerica,     Resources.APP_DestinationNorthAmeria},
            { Destination.Europe,     Resources.APP_DestinationEurope},
        };

    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
      if (value == null || !(value is Destination))
        return DependencyProperty.UnsetValue;

      var source = (Destination)value;
      // An undefined number cast to Destination passes the type test but has no entry, so it also
      // gives UnsetValue.
      if (_map.ContainsKey(source))
        return _map[source];

      return DependencyProperty.UnsetValue;
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
      if (value == null || !(value is string))
        return DependencyProperty.UnsetValue;

      // The reverse lookup scans every entry and compares strings by value, so a label returns its
      // Destination only when the text matches exactly, including case.
      foreach (var destination in _map.Keys)
      {
        if (_map[destination] == (string)value)
        {
          return destination;
        }
      }
      return DependencyProperty.UnsetValue;
    }
  }
}
