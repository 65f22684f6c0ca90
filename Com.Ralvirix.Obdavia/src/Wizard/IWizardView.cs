using Com.Ralvirix.Obdavia.Model.Enums;
using System.Windows;

namespace Com.Ralvirix.Obdavia.Wizard
{
    /// <summary>
    /// 完了ボタン押下時のハンドラ
    /// </summary>
    public delegate bool NotifyApplyChangedToMediaDelegate();

    /// <summary>
    /// メディア適用完了時のハンドラ
    /// </summary>
    public delegate bool NotifyApplyMediaCompletedDelegate(Model.Media.Media media, Window owner = null, WizardType type = WizardType.Unknown);

    /// <summary>
    /// メディア完了時のハンドラ
    /// </summary>
    public delegate bool NotifyCompletedMediaDelegate(Model.Media.Media media, Window owner = null);

    /// <summary>
    /// パラメータ変更時のハンドラ
    /// </summary>
    public delegate void NotifyParameterChangeDelegate();
}
