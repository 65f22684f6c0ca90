namespace Com.Ralvirix.Obdavia.Machine
{
    /// <summary>
    /// 編集モード
    /// </summary>
    public enum EditMode
    {
        /// <summary>
        /// 新規作成
        /// </summary>
        Create,

        /// <summary>
        /// 編集
        /// </summary>
        Edit
    }
}
