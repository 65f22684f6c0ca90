/*
 * Type helpers used by the JSON converters: whether a type is Nullable of T, whether it can hold
 * null (class, interface or Nullable), and the underlying type of a Nullable, so int? counts as
 * int when checking whether a converter applies.
 */
using System;

namespace Com.Ralvirix.Obdavia.GwApi.Utils
{
    static class TypeHelper
    {
        internal static bool IsNullableType(this Type type)
        {
            return type != null && type.IsGenericType &&
                type.GetGenericTypeDefinition() == typeof(Nullable<>);
        }
        internal static bool NullStorable(this Type type)
        {
            return type.IsClass || type.IsInterface ||
                IsNullableType(type);
        }

        internal static Type GetNonNullableType(this Type type)
        {
            if (!IsNullableType(type))
            {
                return type;
            }

            return Nullable.GetUnderlyingType(type);
        }
    }
}
