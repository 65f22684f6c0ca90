namespace Com.Ralvirix.Obdavia.Model.Media
{
    /// <summary>
    /// @class      MqpStatus
    /// @brief      Status of Marketpack item
    /// @Date     	2014/25/07
    /// </summary>
    public enum MqpStatus
    {
        /// <summary>
        /// UserCreate
        /// </summary>
        UserCreate,

        /// <summary>
        /// MqpOriginal
        /// </summary>
        MqpOriginal,

        /// <summary>
        /// MqpCopy
        /// </summary>
        MqpCopy,

        /// <summary>
        /// MqpCopyModify
        /// </summary>
        MqpCopyModify
    }
}
