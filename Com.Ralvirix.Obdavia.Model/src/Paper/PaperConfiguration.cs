/*
 * Decides which supported-tray data applies to one tray or a set of trays. It keeps a map from
 * tray name to SupportedTrayData and uses an aggregate over all trays as the fallback whenever no
 * named tray is found.
 */
namespace Com.Ralvirix.Obdavia.Model.Paper
{
    using Model.Common;
    using System.Collections.Generic;
    using System.Linq;
    using Model.Enums;
    using Utility;
    using System;
    using Setting;

    /// <summary>
    /// 用紙セット設定群
    /// </summary>
    public class PaperConfiguration
    {
        /// <summary>
        /// 機器設定情報
        /// </summary>
        private MachineSetting _machine;

        /// <summary>
        /// サポートデータ保持マップ
        /// </summary>
        private Dictionary<string, SupportedTrayData> _supportedMap;

        /// <summary>
        /// 全用紙サポートデータ
        /// </summary>
        private AllSupportedTrayData _allSupportedTrayData;

        // ------------------------------------------------------------
        // 外部用メソッド
        // ------------------------------------------------------------
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="machine">機器設定情報</param>
        /// <param name="supportedMap">サポートデータ保持マップ</param>
        public PaperConfiguration(MachineSetting machine, Dictionary<string, SupportedTrayData> supportedMap)
        {
            this._machine = machine;
            this._supportedMap = supportedMap;
            // supportedMap must not be null. The aggregate is built from a copy of the values
            // taken here, so trays added to the map later reach single-tray lookups but not the
            // fallback.
            this._allSupportedTrayData = new AllSupportedTrayData(supportedMap.Values.ToList());
        }

        /// <summary>
        /// MachineSetting
        /// </summary>
        public MachineSetting MachineSetting
        {
            get { return this._machine; }
        }

        /// <summary>
        /// サポートデータ群の取得
        /// </summary>
        /// <param name="trayName">トレイ名</param>
        public ISupportedTrayData GetSupportedTrayData(string trayName)
        {
            // A null, empty or unknown name yields the all-trays data instead of failing.
            if (string.IsNullOrEmpty(trayName) || !this._supportedMap.ContainsKey(trayName))
                return this._allSupportedTrayData;

            return this._supportedMap[trayName];
        }

        /// <summary>
        /// サポートデータ群の取得
        /// </summary>
        /// <param name="trayNames">トレイ名</param>
        public ISupportedTrayData GetSupportedTrayData(IEnumerable<string> trayNames)
        {
            // Null, empty and one-name sequences go through the single-name lookup, so an empty
            // sequence also yields the all-trays data.
            if (trayNames == null || trayNames.Count() <= 1)
                return this.GetSupportedTrayData(trayNames != null ? trayNames.FirstOrDefault() : null);

            List<SupportedTrayData> sptrDatas = new List<SupportedTrayData>();
            foreach (string trayName in trayNames)
            {
                // Unknown names are skipped and repeated names are added again. With names "1" and
                // "9" where only "1" is in the map, the result wraps just tray "1"'s data in a
                // MultiSupportedTrayData.
                if (this._supportedMap.ContainsKey(trayName))
                {
                    sptrDatas.Add(this._supportedMap[trayName]);
                }
            }
            if (sptrDatas.Count == 0)
            {
                // 該当トレイがないときは、全用紙対象のサポートデータが帰る
                return this._allSupportedTrayData;
            }
            return new MultiSupportedTrayData(sptrDatas);
        }
        // ------------------------------------------------------------

        /// <summary>
        /// サポート済みトレイ名取得
        /// </summary>
        /// <returns>サポート済みトレイ名</returns>
        public IEnumerable<string> GetSupportedTrayNames()
        {
            // Returns the map's live key collection, not a copy.
            return this._supportedMap.Keys;
        }

    }
}
