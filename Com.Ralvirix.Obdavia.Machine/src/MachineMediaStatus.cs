namespace Com.Ralvirix.Obdavia.Machine
{
    /// <summary>
    /// 機械上に紙種が存在するか否か
    /// </summary>
    public enum MachineMediaStatus
    {
        /// <summary>
        /// Both Existed and NotExisted are definite answers from the machine, unlike Unknown.
        /// </summary>
        Existed,
        NotExisted,

        /// <summary>
        /// 紙種の存在確認ができない
        /// </summary>
        Unknown
    }
}
