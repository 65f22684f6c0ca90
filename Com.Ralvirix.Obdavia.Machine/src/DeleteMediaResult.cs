namespace Com.Ralvirix.Obdavia.Machine
{
    /// <summary>
    /// 紙種削除の結果を表すクラス。
    /// </summary>
    public class DeleteMediaResult : MachineResultBase
    {
        /// <summary>
        /// 削除した紙種のGUID
        /// </summary>
        public string MediaGuid { get; set; }
    }
}
