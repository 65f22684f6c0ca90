using System;
using System.Globalization;

namespace Com.Ralvirix.Obdavia.Utility
{
    /// <summary>
    /// Culture-independent double conversion: text always uses '.' as the decimal separator,
    /// and ',' typed as a decimal separator is accepted when parsing.
    /// </summary>
    public static class ConvertDouble
    {
        public static bool TryParse(string text, out double result)
        {
            return double.TryParse(text?.Trim().Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out result);
        }

        /// <summary>Parses the text; throws FormatException when it is not a number.</summary>
        public static double ToDouble(string text)
        {
            double result;
            if (!TryParse(text, out result))
            {
                throw new FormatException(string.Format("not a number: [{0}]", text));
            }
            return result;
        }

        public static string ToString(double value, string format = null)
        {
            return value.ToString(format, CultureInfo.InvariantCulture);
        }
    }
}
