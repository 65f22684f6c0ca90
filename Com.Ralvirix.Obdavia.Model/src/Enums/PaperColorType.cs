namespace Com.Ralvirix.Obdavia.Model.Enums
{
    /// <summary>
    /// Paper color code kept in Control.Color. Kurofune media accept 0 to 11, 25 and 26; the
    /// other values are colors that only the GW printer reports.
    /// </summary>
    public enum PaperColorType
    {
        White = 0,
        Yellow = 1,
        Green = 2,
        Blue = 3,
        Purple = 4,
        Ivory = 5,
        Orange = 6,
        Pink = 7,
        Red = 8,
        Gray = 9,
        Black = 10,
        Multicolor = 11,
        LightBlue = 12,
        LightGreen = 13,
        WaterBlue = 14,
        JyoshituWhite = 15,
        NamiWhite = 16,
        ColoredPaper1 = 25,
        ColoredPaper2 = 26,
    }
}
