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
        MqpCopyModify,

        /// <summary>
        /// The controller has no color-stabilisation registration for the media (device code 0).
        /// </summary>
        NotSpecified,

        /// <summary>
        /// Registration failed (device code 1).
        /// </summary>
        Failed,

        /// <summary>
        /// Registered (device code 2).
        /// </summary>
        Success
    }
}
