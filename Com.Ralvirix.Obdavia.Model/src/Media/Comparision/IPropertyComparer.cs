namespace Com.Ralvirix.Obdavia.Model.Media.Comparision
{
    /// <summary>
    /// @class		IPropertyComparer
    /// @brief      Performs comparison of property of media
    /// @Date     	2014/11/07
    /// </summary>
    public interface IPropertyComparer
    {
        /// <summary>
        /// Compare two media
        /// </summary>
        /// <param name="x">The x.</param>
        /// <param name="y">The y.</param>
        /// <returns>The result of compare</returns>
        PropertyComparedResult Compare(Media x, Media y);
    }
}
