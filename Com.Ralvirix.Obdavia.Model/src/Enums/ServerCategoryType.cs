namespace Com.Ralvirix.Obdavia.Model.Enums
{
    /// <summary>
    /// @class      ServerCategoryType
    /// @brief      ServerCategoryType enum
    /// @Date     	2014/1/24
    /// </summary>
    public enum ServerCategoryType
    {
        /// <summary>
        /// Machine
        /// </summary>
        Machine,
        /// <summary>
        /// Media
        /// </summary>
        Media
    }
}
