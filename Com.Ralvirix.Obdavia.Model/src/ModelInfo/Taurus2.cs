/*
 * Supplies IModelInfo answers shared by TaurusC2 and TaurusP2. GetSupportedMachines selects
 * settings of either type with no model filter. Engine items pass through unchanged, and every
 * other member returns a fixed value.
 */
namespace Com.Ralvirix.Obdavia.Model.ModelInfo
{
    using Com.Ralvirix.Obdavia.Model.Enums;
    using Com.Ralvirix.Obdavia.Model.Machine;
    using Com.Ralvirix.Obdavia.Model.Setting;
    using System.Collections.Generic;
    using Com.Ralvirix.Obdavia.Model.Engine;

    /// <summary>
    /// Taurus M700系モデル情報クラス
    /// </summary>
    public class Taurus2 : IModelInfo
    {
        private MachineType _machineType;

        public Taurus2(MachineType machineType)
        {
            this._machineType = machineType;
        }

        /// <summary>
        /// 対象機種のリストを取得する
        /// </summary>
        public IEnumerable<MachineSetting> GetSupportedMachines(IMachineRepository repository)
        {
            // Both types match and no MachineModel check is made, so an instance built for either
            // type returns settings of both.
            return repository.Get(x => x.Machine == MachineType.TaurusC2 || x.Machine == MachineType.TaurusP2);
        }

        /// <summary>
        /// 用紙設定取得・用紙設定の印刷フィード可否の判定
        /// </summary>
        public bool CanSetFuserSettingOnPrint
        {
            get
            {
                // True here, while both Andromeda classes return false.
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
                return true;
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
                // Fixed false; among the classes in this group only AndromedaP2 and non-light
                // Taurus3 models return true.
                return false;
            }
        }

        /// <summary>
        /// システムバージョンを考慮したエンジン調整項目リストを取得
        /// </summary>
        public IEnumerable<EngineItem> GetItemsWithVersionConsideration(IEnumerable<EngineItem> engineItems, string systemVersion)
        {
            // No version-based filtering; the input sequence is returned as given.
            return engineItems;
        }

        /// <summary>
        /// システムバージョンを考慮した「画像位置調整」仕様を判定
        /// </summary>
        public bool IsImagePositionAdjustmentSpecificationChange(string systemVersion)
        {
            // The version is ignored, so this model always uses the older image-position
            // behaviour.
            return false;
        }
    }
}
