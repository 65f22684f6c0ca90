namespace Com.Ralvirix.Obdavia.Service.Repositories.VersionInfo
{
    /// <summary>
    /// Selects which kind of version information is meant.
    /// </summary>
    public enum VersionType
    {
        /// <summary>
        /// Data from before the version file existed (v1.0); the converters migrate it.
        /// </summary>
        Precedence,
        Product
    }
}
