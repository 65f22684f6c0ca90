using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

namespace Com.Ralvirix.Obdavia.Model.Common
{
    /// <summary>
    /// Reads the values of an object element of the paper library. A value is the attribute of
    /// that name (object_name, parent_name, ...) or else the child element of that name. A list is
    /// the child's own children, or its text split at commas or blanks.
    /// </summary>
    internal static class CMXml
    {
        internal const string BOOL_YES = "CM_BOOL_YES";

        internal static string Value(XElement element, string name)
        {
            return (string)element.Attribute(name) ?? (string)element.Element(name);
        }

        internal static int Int(XElement element, string name, int defaultValue)
        {
            int value;
            return int.TryParse(Value(element, name), NumberStyles.Integer, CultureInfo.InvariantCulture, out value) ? value : defaultValue;
        }

        internal static bool Bool(XElement element, string name)
        {
            string value = Value(element, name);
            return value == BOOL_YES || string.Equals(value, "true", StringComparison.OrdinalIgnoreCase) || value == "1";
        }

        internal static List<string> List(XElement element, string name)
        {
            XElement child = element.Element(name);
            if (child == null)
            {
                return new List<string>();
            }
            if (child.HasElements)
            {
                return child.Elements().Select(x => x.Value.Trim()).ToList();
            }
            return child.Value.Split(new[] { ',', ' ', '\t', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries).ToList();
        }

        internal static List<int> IntList(XElement element, string name)
        {
            var result = new List<int>();
            foreach (string item in List(element, name))
            {
                int value;
                if (int.TryParse(item, NumberStyles.Integer, CultureInfo.InvariantCulture, out value))
                {
                    result.Add(value);
                }
            }
            return result;
        }
    }
}
