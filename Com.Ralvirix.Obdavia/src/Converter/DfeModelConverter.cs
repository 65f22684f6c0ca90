/*
 * Translates DfeModel values into localized labels for WPF bindings and labels back into DfeModel.
 * Both directions share one static table, so the four listed models are the only values either
 * direction can produce. Anything outside that table yields DependencyProperty.UnsetValue.
 */
using System;
using System.Windows;
using System.Windows.Data;
using Com.Ralvirix.Obdavia.Lang.Properties;
using Com.Ralvirix.Obdavia.Machine;
using System.Collections.Generic;

namespace Com.Ralvirix.Obdavia.Converter
{
    /// <summary>
    /// Converter for DFE Model
    /// </summary>
    [ValueConversion(typeof(DfeModel), typeof(string))]
    public class DfeModelConverter : System.Windows.Data.IValueConverter
    {
        /// <summary>
        /// Labels are read from Resources once, when the type is first used, and are then fixed for
        /// the life of the process.
        /// </summary>
        private static readonly Dictionary<DfeModel, string> _map = new Dictionary<DfeModel, string>()
        {
            {DfeModel.TotalFlow,  Resources.APP_TypesOfDFE_TotalFlowPrintServer},
            {DfeModel.Prinect,  Resources.APP_TypesOfDFE_PrinectDFE},
            {DfeModel.Fiery,  Resources.APP_TypesOfDFE_FieryDFE},
            {DfeModel.None,  Resources.APP_TypesOfDFE_None}
        };

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // A boxed int or any other type fails the type test, so only a real DfeModel gets past
            // this check.
            if (value == null || !(value is DfeModel))
                return DependencyProperty.UnsetValue;
            
            var source = (DfeModel)value;
            // A numeric value cast to DfeModel with no table entry passes the type test but still
            // returns UnsetValue.
            if (_map.ContainsKey(source))
                return _map[source];

            return DependencyProperty.UnsetValue;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value == null || !(value is string))
                return DependencyProperty.UnsetValue;

            // This is a linear scan with string equality. If two models ever share the same label,
            // whichever key the enumeration reaches first is returned.
            foreach (var item in _map.Keys)
            {
                if (_map[item] == (string)value)
                {
                    return item;
                }
            }
            return DependencyProperty.UnsetValue;
        }
    }
}
