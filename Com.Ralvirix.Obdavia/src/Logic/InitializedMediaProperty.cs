namespace Com.Ralvirix.Obdavia.Logic
{
    /// <summary>
    /// 初期化されたメディアのプロパティ
    /// </summary>
    public enum InitializedMediaProperty
    {
        /// <summary>
        /// キャリブレーション名
        /// </summary>
        CalibrationName
    }
}
