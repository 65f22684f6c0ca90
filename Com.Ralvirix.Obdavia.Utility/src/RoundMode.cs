namespace Com.Ralvirix.Obdavia.Utility
{
    /// <summary> 丸め処理方法を定義するもの
    /// Round : 通常の丸め処理を行う
    /// Up : 切上げを行う  
    /// Down : 切下げを行う　
    /// Ceiling / Floor : 正の無限大 / 負の無限大の方向へ丸める
    /// </summary>
    public enum RoundMode
    {
        /// <summary>
        /// Members carry implicit values 0, 1 and 2, so inserting a new member before Down shifts
        /// the stored value of every later member.
        /// </summary>
        Round,
        Up,
        Down,
        Ceiling,
        Floor
    }
}
