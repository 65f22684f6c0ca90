/*
 * Supplies IModelInfo answers for AndromedaP1 machines. GetSupportedMachines filters a repository
 * by machine type and, optionally, by the model given at construction.
 * GetItemsWithVersionConsideration passes its input through, and every other member returns a
 * fixed value.
 */
namespace Com.Ralvirix.Obdavia.Model.ModelInfo
{
    using Com.Ralvirix.Obdavia.Model.Engine;
    using Com.Ralvirix.Obdavia.Model.Enums;
    using Com.Ralvirix.Obdavia.Model.Machine;
    using Com.Ralvirix.Obdavia.Model.Setting;
    using log4net;
    using System.Collections.Generic;

    public class AndromedaP1 : IModelInfo
    {
        /// <summary>
        /// MachineModel.Unknown widens GetSupportedMachines to every AndromedaP1 setting; any other
        /// value narrows it to that model.
        /// </summary>
        private MachineModel _model;

        public AndromedaP1(MachineModel model)
        {
            this._model = model;
        }

        /// <summary>
        /// 対象機種のリストを取得する
        /// </summary>
        public IEnumerable<MachineSetting> GetSupportedMachines(IMachineRepository repository)
        {
            // Example: with _model Unknown every AndromedaP1 setting passes. With a specific
            // model, only AndromedaP1 settings whose MachineModel equals it pass. Settings of
            // other machine types never pass.
            System.Predicate<MachineSetting> predicate = x =>
            {
                bool hasModelType = (x.Machine == MachineType.AndromedaP1);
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
                return false;
            }
        }

        /// <summary>
        /// システムバージョンを考慮したエンジン調整項目リストを取得
        /// </summary>
        public IEnumerable<EngineItem> GetItemsWithVersionConsideration(IEnumerable<EngineItem> engineItems, string systemVersion)
        {
            // No version-based filtering for this model; the sequence is returned as given and
            // systemVersion is ignored.
            return engineItems;
        }

        /// <summary>
        /// システムバージョンを考慮した「画像位置調整」仕様を判定
        /// </summary>
        // ミラーモード対応のシステムバージョンが明らかではないため、このモデルでは対象外とします。
        public bool IsImagePositionAdjustmentSpecificationChange(string systemVersion)
        {
            // The version is ignored, so this model always uses the older image-position
            // behaviour.
            return false;
        }
    }
}
