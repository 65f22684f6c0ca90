using Com.Ralvirix.Obdavia.Model.Media;

namespace Com.Ralvirix.Obdavia.Model.Engine
{
    /// <summary>
    /// Key that selects a set of default values; each configuration knows its own kind.
    /// </summary>
    public interface IDefaultValueCondition
    {
    }

    /// <summary>
    /// Default values of the flexible engine items, which depend on the paper of the media.
    /// </summary>
    public interface IFlexibleDefaultValueConfiguration
    {
        /// <summary>
        /// Builds the key for the paper settings of the control.
        /// </summary>
        IDefaultValueCondition CreateCondition(Control c);

        /// <summary>
        /// Default value of the item under the condition; throws KeyNotFoundException when the
        /// configuration holds none.
        /// </summary>
        double GetDefaultValue(int itemId, IDefaultValueCondition condition);
    }
}
