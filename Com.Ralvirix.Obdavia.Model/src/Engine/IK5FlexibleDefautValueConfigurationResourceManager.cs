using System.IO;

namespace Com.Ralvirix.Obdavia.Model.Engine
{
    /// <summary>
    /// Gives the XML of the K5 default value patterns.
    /// </summary>
    public interface IK5FlexibleDefautValueConfigurationResourceManager
    {
        /// <summary>
        /// A new stream over the resource, or null when it does not exist.
        /// </summary>
        Stream GetResourceStream();
    }
}
