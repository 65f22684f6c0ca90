namespace Com.Ralvirix.Obdavia.Machine
{
    /// <summary>
    /// 復元処理で使用するクラス
    /// </summary>
    public class RestoredMediaResult : MachineResultBase
    { }
}
