namespace Com.Ralvirix.Obdavia.Machine
{
    /// <summary>
    /// 機械上に紙種が存在するか否かの結果
    /// </summary>
    public class MachineMediaExistedResult : MachineResultBase
    {
        /// <summary>
        /// 機械上に紙種が存在するか否か
        /// </summary>
        public MachineMediaStatus MediaStatus { get; set; }
    }
}
