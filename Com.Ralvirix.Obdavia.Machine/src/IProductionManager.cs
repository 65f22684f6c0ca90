using Com.Ralvirix.Obdavia.Model.Common;

namespace Com.Ralvirix.Obdavia.Machine
{
    /// <summary>
    /// 機械のモデル毎の値を管理するインターフェイス
    /// </summary>
    public interface IProductionManager
    {
        /// <summary>
        /// モデル名称から<see cref="Production"/>を取得する。
        /// モデル名称が不正な場合は<see cref="Production.Default"/>を取得する。
        /// </summary>
        /// <param name="modelName">モデル名称</param>
        Production GetProduction(string modelName);
    }
}
