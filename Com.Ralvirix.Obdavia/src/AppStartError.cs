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
        /// 復元したデータが使えず、復元前のデータに戻した(再起動で戻したデータを使う)
        /// </summary>
        ConfigError,
        /// <summary>
        /// 他要因エラー
        /// </summary>
        Unknown
    }
}
