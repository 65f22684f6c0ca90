namespace Com.Ralvirix.Obdavia.Model.MQP
{
    /// <summary>
    /// @class      FileType
    /// @brief      Structure of file type
    /// @Date     	2015/08/12
    /// </summary>
    public enum FileType
    {
        /// <summary>
        /// The MQP
        /// </summary>
        Mqp,
        /// <summary>
        /// The FWU
        /// </summary>
        Fwu
    }
}
