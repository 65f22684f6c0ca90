using Com.Ralvirix.Obdavia.Model.Media;

namespace Com.Ralvirix.Obdavia.Machine
{
    /// <summary>
    /// 登録作業をロールバックするインターフェイス
    /// </summary>
    public interface IRegistrationRestorer
    {
        /// <summary>
        /// 紙種登録作業をロールバックする
        /// </summary>
        /// <param name="media">元に戻す紙種</param>
        RestoredMediaResult Restore(CustomMedia media);

        /// <summary>
        /// トレイ割当登録作業をロールバックする
        /// </summary>
        RestoredMediaResult RestoreTrayAssign();
    }
}
