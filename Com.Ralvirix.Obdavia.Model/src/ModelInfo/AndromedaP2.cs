/*
 * Supplies IModelInfo answers for AndromedaP2 machines, two of which depend on the device's system
 * version string. GetItemsWithVersionConsideration asks
 * IsSystemVersionMountingPaperEdgeDetectionSensor whether the version reaches 1.06 and, if not,
 * removes engine items with Id 203, 204 or 205. IsImagePositionAdjustmentSpecificationChange
 * applies its own 1.06 threshold. In both, a null or empty version counts as reaching the
 * threshold. GetSupportedMachines filters by machine type and optionally by model, and the
 * remaining members return fixed values.
 */
namespace Com.Ralvirix.Obdavia.Model.ModelInfo
{
    using log4net;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;
    using Com.Ralvirix.Obdavia.Model.Engine;
    using Com.Ralvirix.Obdavia.Model.Enums;
    using Com.Ralvirix.Obdavia.Model.Machine;
    using Com.Ralvirix.Obdavia.Model.Setting;
    using Com.Ralvirix.Obdavia.Utility;

    public class AndromedaP2 : IModelInfo
    {
        /// <summary>
        /// Logger for the version decisions below, each logged at Info level.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// MachineModel.Unknown widens GetSupportedMachines to every AndromedaP2 setting; any other
        /// value narrows it to that model.
        /// </summary>
        private MachineModel _model;

        // Andromada2がマウンティングペーパーエッジセンサに対応したときのバージョン
        private static readonly SystemVersion _systemVersionMountingPaperEdgeDetectionSensor
            = new SystemVersion("1.06");

        // マウンティングペーパーエッジセンサ未対応のときに、マウンティングペーパーエッジセンサ以外のパラメータ調節項目を処理対象外とするエンジン調整項目IDの一覧（SODEC-582）
        private static readonly HashSet<int> _itemAffectedBySystemVersion = new HashSet<int>()
        {
            203, // 給紙搬送センサターンオフ遅延（長）1下左[mm]
            204, // 給紙搬送センサターンオフ遅延（短）1下左[mm]
            205, // 給紙搬送センサターンオフ遅延2下左[mm]
        };

        // 画像位置調整最新仕様を適用するシステムバージョン
        private static readonly SystemVersion _imagePositionAdjustmentSpecificationChangeTargetVersion
            = new SystemVersion("1.06");

        public AndromedaP2(MachineModel model)
        {
            this._model = model;
        }

        /// <summary>
        /// 対象機種のリストを取得する
        /// </summary>
        public IEnumerable<MachineSetting> GetSupportedMachines(IMachineRepository repository)
        {
            // Example: with _model Unknown every AndromedaP2 setting passes. With a specific
            // model, only AndromedaP2 settings of that MachineModel pass.
            System.Predicate<MachineSetting> predicate = x =>
            {
                bool hasModelType = (x.Machine == MachineType.AndromedaP2);
                if (this._model == MachineModel.Unknown)
                {
                    return hasModelType;
                }
                else
                {
                    return hasModelType && (x.MachineModel == this._model);
                }
            };

            return repository.Get(predicate);
        }

        /// <summary>
        /// 用紙設定取得・用紙設定の印刷フィード可否の判定
        /// </summary>
        public bool CanSetFuserSettingOnPrint
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// 用紙設定取得・用紙設定初期化の用紙サイズ変更可否の判定
        /// </summary>
        public bool InitializePaperSizeChanges
        {
            get
            {
                // False here, while AndromedaP1 returns true for the same query.
                return false;
            }
        }

        /// <summary>
        /// LightModelか
        /// </summary>      
        public bool IsLightModel()
        {
            return false;
        }

        public bool IsAvailableAdjustAutoImageRegistration
        {
            get
            {
                // True here, unlike AndromedaP1 and Taurus2, which return false.
                return true;
            }
        }

        /// <summary>
        /// システムバージョンがマウンティングペーパーエッジセンサに対応しているか判定
        /// </summary>
        private bool IsSystemVersionMountingPaperEdgeDetectionSensor(string systemVersion)
        {
            // システムバージョンを取得できていない場合（Kurofune接続、またはGW接続かつ機器側が対応できないバージョン）
            if (string.IsNullOrEmpty(systemVersion))
            {
                // "(null)" stands in for a null version so the logged message still shows a value.
                log.Info(string.Format("Kurofune接続、またはGW接続かつバージョン取得不可の為、全てのエンジン項目を処理対象とする _systemVersion=[{0}]",
                    systemVersion ?? "(null)"));
                // An unknown version is treated as supported, so no engine items are dropped.
                return true;
            }

            // Ordering is decided by SystemVersion.CompareTo, and "1.06" itself qualifies because
            // the test is greater than or equal to zero.
            if (new SystemVersion(systemVersion).CompareTo(_systemVersionMountingPaperEdgeDetectionSensor) >= 0)
            {
                log.Info(string.Format("機器側が対応バージョンの為、全てのエンジン項目が処理対象 _systemVersion=[{0}]",
                    systemVersion));
                return true;
            }

            // Below the threshold, the caller excludes the three sensor-delay items.
            return false;
        }

        /// <summary>
        /// システムバージョンを考慮したエンジン調整項目リストを取得
        /// </summary>
        public IEnumerable<EngineItem> GetItemsWithVersionConsideration(IEnumerable<EngineItem> engineItems, string systemVersion)
        {
            // Computed once per call; the helper also writes the Info log for the supported cases.
            bool isSystemVersionMountingPaperEdgeDetectionSensor = IsSystemVersionMountingPaperEdgeDetectionSensor(systemVersion);

            if (isSystemVersionMountingPaperEdgeDetectionSensor)
            {
                // The same sequence instance is returned, not a copy.
                return engineItems;
            }

            // Logged before filtering and listing all three excluded Ids, whether or not the input
            // contains them.
            log.Info(string.Format("機器側が未対応のエンジン項目を処理対象から除外 ItemID=[{0}] _systemVersion=[{1}]",
                string.Join(",", _itemAffectedBySystemVersion),
                systemVersion));

            // Where is lazy, so the filter runs when the caller enumerates. Example: items with
            // Ids 100, 203 and 300 yield 100 and 300.
            return engineItems.Where(x => !_itemAffectedBySystemVersion.Contains(x.Id));
        }

        /// <summary>
        /// システムバージョンを考慮した「画像位置調整」仕様を判定
        /// </summary>
        public bool IsImagePositionAdjustmentSpecificationChange(string systemVersion)
        {
            // A null or empty version selects the newer image-position behaviour rather than the
            // older one.
            if (string.IsNullOrEmpty(systemVersion))
            {
                log.Info(string.Format("Kurofune単体接続、またはGW接続かつバージョン取得不可の為、画像位置調整最新仕様に対応。[Ver.{0}]",
                    systemVersion ?? "(null)"));
                return true;
            }

            // Uses its own threshold field, equal to the sensor one today, so the two checks can
            // be moved apart; "1.06" itself qualifies.
            if (new SystemVersion(systemVersion).CompareTo(_imagePositionAdjustmentSpecificationChangeTargetVersion) >= 0)
            {
                log.Info(string.Format("機器側が対応バージョンの為、画像位置調整最新仕様に対応。[Ver.{0}]",
                    systemVersion));
                return true;
            }

            return false;
        }
    }
}
