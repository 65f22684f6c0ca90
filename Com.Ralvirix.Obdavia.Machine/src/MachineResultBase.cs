using Com.Ralvirix.Obdavia.Utility.Constants;

namespace Com.Ralvirix.Obdavia.Machine
{
    /// <summary>
    /// 機器の命令を実行した結果
    /// </summary>
    public abstract class MachineResultBase
    {
        /// <summary>
        /// エラーコード
        /// </summary>
        public ErrorCodeDef StatusCode { get; set; }
    }
}
