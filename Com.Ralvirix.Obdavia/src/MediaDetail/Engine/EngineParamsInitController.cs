/*
 * Tracks whether a model's engine-related settings differ from a snapshot and, when asked, gets
 * the user's confirmation before re-initialising the media's engine parameters. The constructor
 * snapshots the model into the nested property set and subscribes to PropertyChanged. Each change
 * to a listed property recomputes a dirty flag by comparing the current values with that snapshot.
 * CommitToInitializeEngineParamsIfNeeded reads the flag, shows a yes/no dialog, initialises the
 * media, then clears the flag and takes a new snapshot so later edits are measured from there.
 */
using Com.Ralvirix.Obdavia.Model.Enums;
using Com.Ralvirix.Obdavia.Model.Media;
using Com.Ralvirix.Obdavia.Model.Paper;
using Com.Ralvirix.Obdavia.Service;
using log4net;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Com.Ralvirix.Obdavia.MediaDetail.Engine
{
    public class EngineParamsInitController : IDisposable
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(EngineParamsInitController));

        /// <summary>
        /// Set from owner
        /// </summary>
        private IDialogService _dialogService;

        /// <summary>
        /// The getter creates a default DialogService on first read when none was assigned, so
        /// assigning null makes the next read create a fresh default.
        /// </summary>
        public IDialogService DialogService
        {
            get
            {
                if (_dialogService == null)
                {
                    _dialogService = new DialogService();
                }

                return _dialogService;
            }
            set { _dialogService = value; }
        }

        /// <summary>
        /// Target Model
        /// </summary>
        IEngineParamsInitRelatedModel _Model;
        
        bool _HasChangedPropertyValueForEngine = false;

        EngineRelatedProperySet _InitPropertySet = null;

        private readonly SiteCode _siteCode;

        /// <summary>
        /// The snapshot is built before subscribing to PropertyChanged, because the handler
        /// dereferences _InitPropertySet on every event.
        /// </summary>
        public EngineParamsInitController(WizardType wizardType, IEngineParamsInitRelatedModel engineParamsInitRelatedModel)
        {
            if (engineParamsInitRelatedModel == null)
            {
                throw new ArgumentNullException(nameof(engineParamsInitRelatedModel));
            }

            _HasChangedPropertyValueForEngine = false;

            _Model = engineParamsInitRelatedModel;

            // 最初の値をセットしておく
            _InitPropertySet = new EngineRelatedProperySet(_Model);

            _Model.PropertyChanged += _Model_PropertyChanged;

            // The two replace wizards get their own site code and every other wizard type falls
            // back to Other.
            _siteCode = (wizardType == WizardType.ReplaceWithCutSheetWizard ||
                         wizardType == WizardType.ReplaceRollWizard)
                ? SiteCode.CreateMediaCatalog
                : SiteCode.Other;
        }

        /// <summary>
        /// The flag is recomputed rather than only set, so reverting an edit clears it. For
        /// example, changing Texture from "A" to "B" sets it true, and changing it back to "A" sets
        /// it false if no other listed value differs.
        /// </summary>
        private void _Model_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Engineに反映が必要なプロパティの変更か
            if (_InitPropertySet.IsEngineRelatedPropertyName(e.PropertyName))
            {
                log.Debug($"related property chanaged [{e.PropertyName}]");

                // 初期値なら変更なしと判断する
                if(_InitPropertySet.HasEngineRelatedPropertiesChanaged())
                {
                    _HasChangedPropertyValueForEngine = true;
                }
                else
                {
                    _HasChangedPropertyValueForEngine = false;
                }

                log.Debug($"_HasChangedPropertyValueForEngine={_HasChangedPropertyValueForEngine}");
            }
        }

        /// <summary>
        /// Engineに反映が必要な変更があれば、反映の確認ダイアログを表示する
        /// </summary>
        public CommitToInitializeEngineParamsIfNeededResult CommitToInitializeEngineParamsIfNeeded()
        {
            log.Info($"Call {nameof(CommitToInitializeEngineParamsIfNeeded)}");

            log.Debug($"_HasChangedPropertyValueForEngine={_HasChangedPropertyValueForEngine}");

            // Engine更新が必要ない場合
            if (!_HasChangedPropertyValueForEngine)
            {
                // No dialog is shown in this case.
                return CommitToInitializeEngineParamsIfNeededResult.NeedNotInitialize;
            }

            // '確認'ダイアログ
            if (!DialogService.ShowYesNoDialog("MSG_0148_ConfirmInitPrintProperties"))
            {
                // Declining leaves both the flag and the snapshot untouched, so the next call asks
                // again.
                return CommitToInitializeEngineParamsIfNeededResult.Cancel;
            }

            InitializeEnginParams(_Model.Media);

            // InitializeEngineParams()で行なったデフォルト値入力をクリアしておく
            // 次回のInitializeEngineParams()までに、以下の項目で値の変更があると、再度 _HasChangedPropertyValueForEngineをtrue
            _HasChangedPropertyValueForEngine = false;

            // The new baseline holds the values as they stand after initialisation, and later
            // edits are compared against it.
            _InitPropertySet = new EngineRelatedProperySet(_Model);

            return CommitToInitializeEngineParamsIfNeededResult.Initialized;
        }

        /// <summary>ローダ初期化パラメータをメディアにセットする</summary>
        protected virtual void InitializeEnginParams(Media media)
        {
            // Subclasses may override this hook, and the base version only delegates to the media.
            media.InitializeEngineParam();
        }

        #region IDisposable Support

        private bool disposedValue = false;

        /// <summary>
        /// The disposedValue guard makes repeated calls no-ops, and the handler is detached only
        /// when disposing is true.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    _Model.PropertyChanged -= _Model_PropertyChanged;
                }

                disposedValue = true;
            }
        }

        // このコードは、破棄可能なパターンを正しく実装できるように追加されました。
        public void Dispose()
        {
            // このコードを変更しないでください。クリーンアップ コードを上の Dispose(bool disposing) に記述します。
            Dispose(true);
        }

        #endregion

        /// <summary>
        /// Initialized follows a confirmed initialisation, NeedNotInitialize means the flag was
        /// clear, and Cancel means the user declined the dialog.
        /// </summary>
        public enum CommitToInitializeEngineParamsIfNeededResult
        {
            Initialized, NeedNotInitialize, Cancel
        }

        /// <summary>
        /// 制御変数
        /// </summary>
        private class EngineRelatedProperySet
        {
            /// <summary>Engineに反映が必要な、プロパティ名の一覧</summary>
            private readonly static HashSet<string> _ProperyNamesForEngine = new HashSet<string>
            {
                nameof(IEngineParamsInitRelatedModel.SelectedPaperType),
                nameof(IEngineParamsInitRelatedModel.SelectedPaperWeight),
                nameof(IEngineParamsInitRelatedModel.SelectedPaperColor),
                nameof(IEngineParamsInitRelatedModel.SelectedPaperCoated),
                nameof(IEngineParamsInitRelatedModel.Prepunched),
                nameof(IEngineParamsInitRelatedModel.Texture),
                nameof(IEngineParamsInitRelatedModel.CustomSizeMain),
            };

            /// <summary>
            /// These values are captured once, in the constructor, and are compared against the
            /// live model on each check.
            /// </summary>
            private PaperType FirstPaperType;
            private PaperWeight FirstWeight;
            private PaperColor FirstColor;
            private PaperCoated FirstCoated;
            private string FisrtPrepunched;
            private string FirstTexture;
            private double CustomSizeMain;

            private IEngineParamsInitRelatedModel Model;

            public EngineRelatedProperySet(IEngineParamsInitRelatedModel model)
            {
                Model = model;

                FirstPaperType = model.SelectedPaperType;
                FirstWeight = model.SelectedPaperWeight;
                FirstColor = model.SelectedPaperColor;
                FirstCoated = model.SelectedPaperCoated;
                FisrtPrepunched = model.Prepunched;
                FirstTexture = model.Texture;
                CustomSizeMain = model.CustomSizeMain;
            }

            /// <summary>最初の入力値から変更があるか</summary>
            public bool HasEngineRelatedPropertiesChanaged()
            {
                // For the four paper selections, a null snapshot value skips that check, so going
                // from null to a value is not reported as a change. Otherwise the comparison uses
                // the snapshot object's Equals.
                if(FirstPaperType != null && !FirstPaperType.Equals(Model.SelectedPaperType))
                {
                    return true;
                }

                if (FirstWeight != null && !FirstWeight.Equals(Model.SelectedPaperWeight))
                {
                    return true;
                }

                if (FirstColor != null && !FirstColor.Equals(Model.SelectedPaperColor))
                {
                    return true;
                }

                if (FirstCoated != null && !FirstCoated.Equals(Model.SelectedPaperCoated))
                {
                    return true;
                }

                // C# string inequality compares contents, so two null strings or two equal strings
                // count as unchanged.
                if (FisrtPrepunched != Model.Prepunched)
                {
                    return true;
                }

                if (FirstTexture != Model.Texture)
                {
                    return true;
                }

                // The custom size is compared only while the model's InitializePaperSizeChanges is
                // true, and it uses exact double equality. So 210.0 against 210.0000001 counts as
                // a change.
                if (Model.InitializePaperSizeChanges && CustomSizeMain != Model.CustomSizeMain)
                {
                    return true;
                }

                return false;
            }

            /// <summary>引数がEngineに反映が必要なプロパティ名かどうか</summary>
            public bool IsEngineRelatedPropertyName(string propertyName)
            {
                // Membership uses the HashSet's default case-sensitive comparer, so a null or
                // empty name (sent for "all properties changed") matches nothing and is ignored.
                return _ProperyNamesForEngine.Contains(propertyName);
            }
        }
    }
}
