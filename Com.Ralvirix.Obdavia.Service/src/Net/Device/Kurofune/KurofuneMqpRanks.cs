/*
 * Holds the three MQP rank settings (4Stance, 5Stance clear and 5Stance white) exchanged with
 * Kurofune devices. An instance is built either from the device's byte array or from explicit
 * values, and ToDeviceData writes it back.
 */
using Com.Ralvirix.Obdavia.Model.Media;

namespace Com.Ralvirix.Obdavia.Service.Net.Device.Kurofune
{
    /// <summary>
    /// 黒船機種・MQP 情報（お茶）に関する情報を表すクラス。各 Rank 情報をまとめて保持する。
    /// </summary>
    internal class KurofuneMqpRanks
    {
        /// <summary>
        /// <see cref="KurofuneMqpRanks"/> のインスタンスを初期化して返す
        /// </summary>
        /// <param name="deviceData">黒船機種から通知されたデータ</param>
        public KurofuneMqpRanks(byte[] deviceData)
        {
            // Defaults to None, so a null or short array leaves the ranks it does not supply unset
            // instead of failing.
            FourSt = MqpRank.None;
            FiveStClear = MqpRank.None;
            FiveStWhite = MqpRank.None;
            if (deviceData == null) {
                return;
            }

            // Ranks are read by position, one byte each: a 2-byte input sets only FourSt and
            // FiveStClear, and any bytes past index 2 are ignored. The casts do not check that the
            // byte matches a defined MqpRank.
            if (deviceData.Length >= 1) {
                FourSt = (MqpRank)deviceData[0];
            }
            if (deviceData.Length >= 2) {
                FiveStClear = (MqpRank)deviceData[1];
            }
            if (deviceData.Length >= 3) {
                FiveStWhite = (MqpRank)deviceData[2];
            }
        }
        /// <summary>
        /// <see cref="KurofuneMqpRanks"/> のインスタンスを初期化して返す。
        /// </summary>
        /// <param name="fourSt">4Stanceに対する配色安定化の設定値を指定する</param>
        /// <param name="fiveStClear">5Stanceクリアモードに対する配色安定化の設定値を指定する</param>
        /// <param name="fiveStWhite">5Stanceホワイトモードに対する配色安定化の設定値を指定する</param>
        public KurofuneMqpRanks(MqpRank fourSt, MqpRank fiveStClear, MqpRank fiveStWhite)
        {
            this.FourSt = fourSt;
            this.FiveStClear = fiveStClear;
            this.FiveStWhite = fiveStWhite;
        }
        /// <summary>
        /// 4Stanceに対する配色安定化の設定値を取得する
        /// </summary>
        public MqpRank FourSt { get; private set; }
        /// <summary>
        /// 5Stanceクリアモードに対する配色安定化の設定値を取得する
        /// </summary>
        public MqpRank FiveStClear { get; private set; }
        /// <summary>
        /// 5Stanceホワイトモードに対する配色安定化の設定値を取得する
        /// </summary>
        public MqpRank FiveStWhite { get; private set; }

        /// <summary>
        /// 黒船機種形式のMQP 設定用のデータを返す
        /// </summary>
        /// <returns>黒船機種形式のMQP 設定用のデータ</returns>
        public byte[] ToDeviceData() {
            // Always 8 bytes: the three ranks at indexes 0 to 2 followed by five zero bytes, so
            // passing this array to the byte constructor restores the same ranks.
            return new byte[] {
                (byte)FourSt,
                (byte)FiveStClear,
                (byte)FiveStWhite,
                0,0,0,0,0
            };
        }
    }
}
