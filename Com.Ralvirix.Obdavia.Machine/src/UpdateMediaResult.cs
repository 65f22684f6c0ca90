namespace Com.Ralvirix.Obdavia.Machine
{
    /// <summary>
    /// 紙種更新の結果
    /// </summary>
    public class UpdateMediaResult : MachineResultBase
    {
        /// <summary>
        /// 用紙サイズの更新が必要か否か
        /// </summary>
        public bool NeedUpdatePaperSizeToCustom { get; set; }

        /// <summary>
        /// 登録作業をロールバックするためのクラス
        /// </summary>
        public IRegistrationRestorer Restorer { get; set; }
    }
}
