namespace Com.Ralvirix.Obdavia.Model.Enums
{
    /// <summary>
    /// Unit in which a size or a print registration value is shown and entered.
    /// </summary>
    public enum PaperSizeUnit
    {
        Millimeter,
        Inch,
        Point,
    }
}
