namespace Com.Ralvirix.Obdavia.Model.TestChart
{
    /// <summary>
    /// @class		TestChartStatus
    /// @brief      TestChartStatus enum
    /// @Date     	2014/08/26
    /// </summary>
    public enum TestChartStatus
    {
        /// <summary>
        /// Processing
        /// </summary>
        Processing,

        /// <summary>
        /// Created
        /// </summary>
        Created,

        /// <summary>
        /// Error
        /// </summary>
        Error
    }
}
