/*
 * Translates MQP status codes between the Kurofune device's integers and the tool's MqpStatus
 * values, using one fixed table read in both directions. Anything outside the table is logged as a
 * warning and falls back to a not-specified value.
 */
using System.Linq;
using System.Reflection;
using Com.Ralvirix.Obdavia.Model.Media;
using Com.Ralvirix.Obdavia.Model.Kurofune;
using log4net;
using System.Collections.Generic;

namespace Com.Ralvirix.Obdavia.Service.Net.Device.Kurofune
{
    /// <summary>
    /// 黒船ラインで利用される機種から受け取った MQPステータス を ツール内MqpStatusクラス に変換する目的を持つクラス
    /// </summary>
    internal class KurofuneMqpStatusConverter
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// 黒船の出力する MqpStatus と MqpStatus との対応付けを行う Dictionay
        /// </summary>
        private static readonly Dictionary<int, MqpStatus> _mqpStatusMap = new Dictionary<int, MqpStatus>() {
            {0, MqpStatus.NotSpecified},    // 0 = 配色安定化FWから登録なし
            {1, MqpStatus.Failed},          // 1 = 配色安定化FWから登録失敗
            {2, MqpStatus.Success},         // 2 = 配色安定化FWから登録成功
        };

        /// <summary>
        /// 黒船機種から送られてきた MqpStatus を変換する
        /// </summary>
        /// <param name="deviceMqpstatusValue"></param>
        /// <returns></returns>
        public static MqpStatus ToToolMqpStatus(int deviceMqpstatusValue) {
            if (_mqpStatusMap.ContainsKey(deviceMqpstatusValue)) {
                return _mqpStatusMap[deviceMqpstatusValue];
            }
            // An unknown code such as 3 is logged and reported as NotSpecified, so callers cannot
            // tell it apart from a genuine 0.
            log.Warn(string.Format("invalid deviceMqpstatusValue [{0}] (must be 0,1,2)", deviceMqpstatusValue));
            return MqpStatus.NotSpecified;
        }
        /// <summary>
        /// 黒船機種の MqpStatus に変換する
        /// </summary>
        /// <param name="mqpStatus">ツール内MqpStatus</param>
        /// <returns></returns>
        public static int ToDeviceMqpStatus(MqpStatus mqpStatus) {
            if (_mqpStatusMap.ContainsValue(mqpStatus)) {
                // Scans the table for the single entry holding this value; for example, Success
                // maps back to 2.
                return _mqpStatusMap.Where(x => x.Value == mqpStatus).First().Key;
            }
            log.Warn(string.Format("invalid mqpStatus [{0}]", mqpStatus));
            return Model.Kurofune.Control.MqpStatusNotSpecifiedValue;
        }
    }
}
