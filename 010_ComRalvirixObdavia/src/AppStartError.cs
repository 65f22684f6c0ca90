namespace Com.Ralvirix.Obdavia
{
    /// <summary>
    /// アプリスタートエラー
    /// </summary>
    public enum AppStartError
    {
        /// <summary>
        /// 復元エラー
        /// </summary>
        RestoreError,
        /// <summary>
        /// 他要因エラー
        /// </summary>
        Unknown
    }
}
