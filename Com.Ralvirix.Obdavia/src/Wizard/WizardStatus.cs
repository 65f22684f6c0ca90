using System.Windows;

namespace Com.Ralvirix.Obdavia.Wizard
{
    /// <summary>
    /// ウィザードの状態
    /// </summary>
    public enum WizardStatus
    {
        /// <summary>
        /// 初期状態
        /// </summary>
        Initial,

        /// <summary>
        /// ウィザード開始。「戻る」が押されるとこの状態に戻る
        /// </summary>
        Editing,

        /// <summary>
        /// 完了ボタンで終了した
        /// </summary>
        Completed
    }
}
