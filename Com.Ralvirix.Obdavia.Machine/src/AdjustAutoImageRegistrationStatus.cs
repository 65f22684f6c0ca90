namespace Com.Ralvirix.Obdavia.Machine
{
    /// <summary>
    /// 完了ステータス
    /// </summary>
    public enum AdjustAutoImageRegistrationStatus
    {
        /// <summary>
        /// 完了
        /// </summary>
        Completed,
        /// <summary>
        /// 用紙切れ
        /// </summary>
        PaperEnd,
        /// <summary>
        /// 規定値を超えている
        /// </summary>
        OverRange,
        /// <summary>
        /// その他エラー
        /// </summary>
        OtherError,
        /// <summary>
        /// 処理中タイムアウト
        /// </summary>
        TimeoutError,
        /// <summary>
        /// 調整実行中
        /// </summary>
        Executing
    };
}
