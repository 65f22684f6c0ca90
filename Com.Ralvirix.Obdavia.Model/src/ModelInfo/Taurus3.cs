/*
 * Supplies IModelInfo answers for TaurusC3 and TaurusP3. Two answers depend on the model name
 * given at construction and one on the system version. A fixed set of light-model names decides
 * IsLightModel and, inverted, IsAvailableAdjustAutoImageRegistration.
 * IsImagePositionAdjustmentSpecificationChange treats a null or empty version, or one at or after
 * 4.02, as using the newer behaviour. GetSupportedMachines returns settings of both types.
 */
namespace Com.Ralvirix.Obdavia.Model.ModelInfo
{
    using Com.Ralvirix.Obdavia.Model.Enums;
    using Com.Ralvirix.Obdavia.Model.Machine;
    using Com.Ralvirix.Obdavia.Model.Setting;
    using log4net;
    using System.Collections.Generic;
    using System.Reflection;
    using Com.Ralvirix.Obdavia.Model.Engine;
    using Com.Ralvirix.Obdavia.Utility;

    public class Taurus3 : IModelInfo
    {
        /// <summary>
        /// Logger for the image-position version decision.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Matched exactly against _lightModelName. The factory's default empty string, or null,
        /// matches no entry and so counts as a non-light model.
        /// </summary>
        private string _modelName;

        private MachineType _machineType;

        // 画像位置調整最新仕様を適用するシステムバージョン
        private static readonly SystemVersion _imagePositionAdjustmentSpecificationChangeTargetVersion
            = new SystemVersion("4.02");

        /// <summary>
        /// Matching is exact and case-sensitive, so a name differing in case, spacing or suffix is
        /// not treated as light.
        /// </summary>
        private static HashSet<string> _lightModelName = new HashSet<string> { "Pro C7200S Light R-62A", "Pro C7200S Light R-62", "Pro C7200S Light", "Versafire C 7200SL R-62A", "Versafire C 7200SL R-62", "Versafire C 7200SL" };

        public Taurus3(string modelName, MachineType machineType)
        {
            this._modelName = modelName;
            this._machineType = machineType;
        }

        /// <summary>
        /// 対象機種のリストを取得する
        /// </summary>
        public IEnumerable<MachineSetting> GetSupportedMachines(IMachineRepository repository)
        {
            return repository.Get(x => x.Machine == MachineType.TaurusC3 || x.Machine == MachineType.TaurusP3);
        }

        /// <summary>
        /// 用紙設定取得・用紙設定の印刷フィード可否の判定
        /// </summary>
        public bool CanSetFuserSettingOnPrint
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// 用紙設定取得・用紙設定初期化の用紙サイズ変更可否の判定
        /// </summary>
        public bool InitializePaperSizeChanges
        {
            get
            {
                // False here, while Taurus2 returns true.
                return false;
            }
        }

        /// <summary>
        /// LightModelか
        /// </summary>      
        public bool IsLightModel()
        {
            // HashSet lookup, so a null _modelName returns false rather than throwing.
            return _lightModelName.Contains(this._modelName);
        }

        public bool IsAvailableAdjustAutoImageRegistration
        {
            get
            {
                // Always the negation of IsLightModel, so light models lose automatic image
                // registration and all others keep it.
                return !_lightModelName.Contains(this._modelName);
            }
        }

        /// <summary>
        /// システムバージョンを考慮したエンジン調整項目リストを取得
        /// </summary>
        public IEnumerable<EngineItem> GetItemsWithVersionConsideration(IEnumerable<EngineItem> engineItems, string systemVersion)
        {
            return engineItems;
        }

        /// <summary>
        /// システムバージョンを考慮した「画像位置調整」仕様を判定
        /// </summary>
        public bool IsImagePositionAdjustmentSpecificationChange(string systemVersion)
        {
            // A null or empty version selects the newer image-position behaviour.
            if (string.IsNullOrEmpty(systemVersion))
            {
                log.Info(string.Format("Kurofune単体接続、またはGW接続かつバージョン取得不可の為、画像位置調整最新仕様に対応。[Ver.{0}]",
                    systemVersion ?? "(null)"));
                return true;
            }

            // Threshold is 4.02 here, held separately from AndromedaP2's 1.06; "4.02" itself
            // qualifies.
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
