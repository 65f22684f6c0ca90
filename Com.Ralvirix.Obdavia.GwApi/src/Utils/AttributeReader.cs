/*
 * Extension that finds the first attribute of type TAttr on the enum member named by the value's
 * ToString, returning null when none is declared.
 */
using System;

namespace Com.Ralvirix.Obdavia.GwApi.Utils
{
    internal static class AttributeReader
    {
        public static TAttr GetAttributeOfType<TAttr>(this Object value)
            where TAttr : Attribute
        {
            object[] attributes = value.GetType().GetMember(value.ToString())[0].GetCustomAttributes(typeof(TAttr), false);
            return (attributes.Length > 0) ? (TAttr)attributes[0] : null;
        }

    }
}
