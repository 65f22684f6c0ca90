[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("MediaManagementTool.Tests")]

namespace Com.Ralvirix.Obdavia.Wizard
{
    /// <summary>
    /// ウィザードのステップ
    /// </summary>
    public enum WizardStep
    {
        /// <summary>
        /// トレイ割り当て・テストチャート
        /// </summary>
        TrayAssignTestPrintChart,

        /// <summary>
        /// 基本情報入力
        /// </summary>
        InputGeneralInfo,

        /// <summary>
        /// ジャム低減
        /// </summary>
        JamReduction,

        /// <summary>
        /// 定着最適化
        /// </summary>
        FusingOptimization,

        /// <summary>
        /// 倍率
        /// </summary>
        Magnification,

        /// <summary>
        /// 詳細最適化
        /// </summary>
        AdvancedOptimization
    }
}
