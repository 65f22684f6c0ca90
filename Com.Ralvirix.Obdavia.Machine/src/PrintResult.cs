namespace Com.Ralvirix.Obdavia.Machine
{
    /// <summary>
    /// 印刷（疎通）処理結果
    /// </summary>
    public enum PrintResult
    {
        /// <summary>
        /// 処理に成功した
        /// </summary>
        Success,

        /// <summary>
        /// 印刷数が上限を超えていた
        /// </summary>
        MediaCountOver,

        /// <summary>
        /// すでに使用されている紙種IDだった
        /// </summary>
        MediaExisted,

        /// <summary>
        /// タイムアウトで処理がキャンセルされた
        /// </summary>
        TimeOut,

        /// <summary>
        /// その他エラー
        /// </summary>
        OtherError,

        /// <summary>
        /// OSアクセスエラー
        /// </summary>
        Unauthorized,

        /// <summary>
        /// OSアクセスエラー
        /// </summary>
        Forbidden,

        /// <summary>
        /// PDF印刷未対応
        /// </summary>
        PdfPrintNotSupport,

        /// <summary>
        /// The machine was busy or in use by someone else
        /// </summary>
        InUsing,

        /// <summary>
        /// The machine lacked the resources to take the job
        /// </summary>
        ResourceShortage,

        /// <summary>
        /// The machine reported a sensor (colour registration) error
        /// </summary>
        SensorError,
    }
}
