using Com.Ralvirix.Obdavia.Model.Engine;

namespace Com.Ralvirix.Obdavia.Model.Media.Comparision
{
    /// <summary>
    /// @class		IEngineDisplayService
    /// @brief      Get an engine display infomation
    /// @Date     	2015/06/08
    /// </summary>
    public interface IEngineDisplayService
    {
        /// <summary>
        /// Id of the engine item this service describes, used to match the service to an item.
        /// </summary>
        int ItemId { get; }
        EngineDisplayInfo GetInfo(EngineItem item);
    }
}
