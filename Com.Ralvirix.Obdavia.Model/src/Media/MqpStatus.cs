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
        /// Other spellings of the statuses above. A media made on the PC, or one the Kurofune
        /// controller has no registration for (device code 0), is user-created; one made from a
        /// master media, registered on the controller (device code 2), is a copy; the failed
        /// registration (device code 1) is the modified copy, so that each status a custom media
        /// can have keeps its own device code.
        /// </summary>
        NotSpecified = UserCreate,
        Success = MqpCopy,
        Failed = MqpCopyModify
    }
}
