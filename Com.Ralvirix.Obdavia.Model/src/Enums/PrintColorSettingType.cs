namespace Com.Ralvirix.Obdavia.Model.Enums
{
    /// <summary>
    /// Color mode of a test print.
    /// </summary>
    public enum PrintColorSettingType
    {
        Color,
        B_W,
    }
}
