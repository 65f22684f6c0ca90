namespace Com.Ralvirix.Obdavia.Model.Enums
{
    /// <summary>
    /// @class      TestChartType
    /// @brief      TestChartType enum
    /// @Date     	2015/10/14
    /// </summary>
    public enum TestChartType
    {
                  /// <summary>
        /// The preset
        /// </summary>
        Preset,
        /// <summary>
        /// The user specified
        /// </summary>
        UserSpecified
    }
}
