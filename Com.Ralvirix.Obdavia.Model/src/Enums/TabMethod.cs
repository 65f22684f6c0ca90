namespace Com.Ralvirix.Obdavia.Model.Enums
{
    /// <summary>
    /// @class      TabMethod
    /// @brief      Tab Method enum
    /// @Date     	2015/10/14
    /// </summary>
    public enum TabMethod
    {
        /// <summary>
        /// The shift method
        /// </summary>
        Shift,
        /// <summary>
        /// The text on tab method
        /// </summary>
        TextOnTab,
        /// <summary>
        /// None.
        /// </summary>
        None
    }
}
