namespace Com.Ralvirix.Obdavia.Model.Enums
{
    /// <summary>
    /// Size class an engine item applies to. None means every size; the other values (1 to 3)
    /// are the length bands that CustomSizeConvention defines.
    /// </summary>
    public enum CustomSize
    {
        None = 0,
    }
}
