namespace Com.Ralvirix.Obdavia.Model.Enums
{
    /// <summary>
    /// Feed direction: short edge first or long edge first.
    /// </summary>
    public enum PaperFeedOrientation
    {
        SEF,
        LEF,
    }
}
