namespace Com.Ralvirix.Obdavia.Model.Enums
{
    /// <summary>
    /// Whether the paper is pre-punched (Control.Punched).
    /// </summary>
    public enum PunchedType
    {
        NoPunched = 0,
        Punched = 1,
    }
}
