namespace Com.Ralvirix.Obdavia.Model.Media
{
    /// <summary>
    /// @class      MqpRank
    /// @brief      Mqp Rank enum
    /// @Date     	2014/11/27
    /// </summary>
    public enum MqpRank : byte
    {
        /// <summary>
        /// None rank
        /// </summary>
        None,

        /// <summary>
        /// Rank as A
        /// </summary>
        A,

        /// <summary>
        /// Rank as B
        /// </summary>
        B,

        /// <summary>
        /// Rank as C
        /// </summary>
        C
    }
}
