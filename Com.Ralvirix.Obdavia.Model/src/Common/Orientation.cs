namespace Com.Ralvirix.Obdavia.Model.Common
{
    /// <summary>
    /// Page orientation of a print job.
    /// </summary>
    public enum Orientation
    {
        Portrait,
        Landscape
    }
}
