namespace Com.Ralvirix.Obdavia.Utility
{
    /// <summary>String helpers.</summary>
    public static class StringUtils
    {
        /// <summary>Ordinal equality that treats null and "" as the same value.</summary>
        public static bool CompareIgnoreNullOrEmpty(this string a, string b)
        {
            return string.Equals(a ?? string.Empty, b ?? string.Empty);
        }
    }
}
