namespace Com.Ralvirix.Obdavia.Model.Setting
{
    /// <summary>
    /// A stored setting that can check its own values.
    /// </summary>
    public interface IModel
    {
        /// <summary>
        /// Throws when a value is invalid.
        /// </summary>
        void Validate();
    }
}
