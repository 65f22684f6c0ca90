namespace Com.Ralvirix.Obdavia.Service.Repositories.VersionInfo
{
    /// <summary>
    /// Selects which kind of version information is meant.
    /// </summary>
    public enum VersionType
    {
        Precedence,
        Product
    }
}
