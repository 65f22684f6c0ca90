/*
 * Compares two Kurofune media entries by their engine-related settings, treating two nulls as
 * equal and a single null as different.
 */
using Com.Ralvirix.Obdavia.Model.Media;

namespace Com.Ralvirix.Obdavia.Service.Net.Device.Kurofune
{
    /// <summary>
    /// 対Kurofune機種用の共通処理クラス
    /// </summary>
    public class KurofuneCommon
    {
        /// <summary>
        /// 両紙種のエンジン設定が同一であれば true、そうでなければ false を返す。
        /// なお NULL のケースを考慮する。
        /// 基本的にはエンジンパラメータをextensionメソッドで文字列比較させ
        /// MediaBaseは印刷制御ではなくエンジンパラメータのみで比較したいためextensionメソッドを利用しない。
        /// </summary>
        /// <param name="mediaA">判定対象の紙種Ａ（または各機種基底紙種）</param>
        /// <param name="mediaB">判定対象の紙種Ｂ（または各機種基底紙種）</param>
        /// <returns>エンジン設定が同一であれば true、そうでなければ false</returns>
        public bool IsSameEngineProperties(KurofuneMedia mediaA, KurofuneMedia mediaB)
        {
            if (mediaA == null && mediaB == null)
            {
                return true;
            }
            // The XOR is true when exactly one side is null, so both are non-null after this
            // check.
            if (mediaA == null ^ mediaB == null)
            {
                return false;
            }
            // Equality requires the Base64 engine parameters to match, along with PrintControl's
            // serial number, Moses parameters, the three MQP ranks, media name and maker name.
            // String comparisons are ordinal and case-sensitive, so a differently cased name
            // counts as different.
            if (mediaA.EngineParamBase64String == mediaB.EngineParamBase64String
                && mediaA.PrintControl.PaperSeriaNumber == mediaB.PrintControl.PaperSeriaNumber
                && mediaA.PrintControl.MosesParamBase64String == mediaB.PrintControl.MosesParamBase64String
                && mediaA.PrintControl.MQPRank4st == mediaB.PrintControl.MQPRank4st
                && mediaA.PrintControl.MQPRank5stClear == mediaB.PrintControl.MQPRank5stClear
                && mediaA.PrintControl.MQPRank5stWhite == mediaB.PrintControl.MQPRank5stWhite
                && mediaA.PrintControl.MediaName == mediaB.PrintControl.MediaName
                && mediaA.PrintControl.MakerName == mediaB.PrintControl.MakerName)
            {
                return true;
            }
            return false;

        }
    }
}
