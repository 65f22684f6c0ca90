using System.Collections.Generic;
using Com.Ralvirix.Obdavia.Model.Engine;
using Com.Ralvirix.Obdavia.Model.Machine;
using Com.Ralvirix.Obdavia.Model.Media;
using Com.Ralvirix.Obdavia.Model.Setting;
using Com.Ralvirix.Obdavia.Model.Setting.Columns;

namespace Com.Ralvirix.Obdavia.Model.ModelInfo
{
    /// <summary>
    /// @class      IModelInfo
    /// @brief      Model info interface
    /// @Date       2015/02/10
    /// </summary>
    public interface IModelInfo
    {
        /// <summary>
        /// True when the model allows the fuser setting to be chosen at print time.
        /// </summary>
        bool CanSetFuserSettingOnPrint { get; }
        
        /// <summary>
        /// Filters the repository's machines down to those this model supports.
        /// </summary>
        IEnumerable<MachineSetting> GetSupportedMachines(IMachineRepository repository);

        /// <summary>
        /// Are light model or not
        /// </summary>
        /// <returns></returns>
        bool IsLightModel();
        
        /// <summary>
        /// Gets image position adjustment specification chage flg for 2.6.0
        /// </summary>
        /// <returns></returns>
        bool InitializePaperSizeChanges { get; }
        /// <summary>
        /// Get available adjust auto image registration flg for 2.6.0
        /// </summary>
        /// <returns></returns>
        bool IsAvailableAdjustAutoImageRegistration { get;}
        /// <summary>
        /// system version has been considered
        /// </summary>
        /// <param name="engineItem"></param>
        /// <param name="systemVersion"></param>
        /// <returns></returns>
        IEnumerable<EngineItem> GetItemsWithVersionConsideration(IEnumerable<EngineItem> engineItem, string systemVersion);

        /// <summary>
        /// Specification change of image position adjustment(added in 2.6.0)
        /// </summary>
        /// <param name="systemVersion"></param>
        /// <returns></returns>
        bool IsImagePositionAdjustmentSpecificationChange(string systemVersion);

    }
}
