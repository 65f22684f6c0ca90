namespace Com.Ralvirix.Obdavia.Machine
{
    /// <summary>
    /// 紙種登録の結果
    /// </summary>
    public class RegisterMediaResult : MachineResultBase
    {
        /// <summary>
        /// 用紙サイズの登録が必要か否か
        /// </summary>
        public bool NeedUpdatePaperSizeToCustom { get; set; }

        /// <summary>
        /// 登録作業をロールバックするためのクラス
        /// </summary>
        public IRegistrationRestorer Restorer { get; set; }
    }
}
