namespace Com.Ralvirix.Obdavia.Model.Enums
{
    /// <summary>
    /// @class      SearchOptionDisplayType
    /// @brief      SearchOptionDisplayType enum
    /// @Date     	2015/10/28
    /// </summary>
    public enum SearchOptionDisplayType
    {
        /// <summary>
        /// DisplaySelection
        /// </summary>
        DisplaySelection,
        /// <summary>
        /// SearchOption
        /// </summary>
        SearchOption
    }
}
