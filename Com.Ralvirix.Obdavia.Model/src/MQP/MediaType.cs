namespace Com.Ralvirix.Obdavia.Model.MQP
{
    /// <summary>
    /// @class      MediaType
    /// @brief      MediaType enum
    /// @Date     	2015/11/10
    /// </summary>
    public enum MediaType
    {
        /// <summary>
        /// Master
        /// </summary>
        Master,
        /// <summary>
        /// Custom
        /// </summary>
        Custom
    }
}
