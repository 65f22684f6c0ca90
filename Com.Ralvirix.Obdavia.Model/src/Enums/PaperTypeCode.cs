namespace Com.Ralvirix.Obdavia.Model.Enums
{
    /// <summary>
    /// Paper type code kept in Control.PaperType. 0 to 13 follow the Kurofune paper types (5 is
    /// tab stock); the later values are types that only the GW printer reports.
    /// </summary>
    public enum PaperTypeCode
    {
        Plain = 0,
        Recycled = 1,
        PrePrinted = 2,
        Letterhead = 3,
        Label = 4,
        Tab = 5,
        Oht = 6,
        Translucent = 7,
        Envelope = 8,
        Magnet = 9,
        MetallicPearl = 10,
        ClearFile = 11,
        Synthetic = 12,
        NoCarbonRequired = 13,
        Universal,
        VLBP,
        Smoothness,
        Coating,
        Coating3000,
        Ev,
        Postcard,
        Inkjetpostcard,
        OTSU,
        Special1,
    }
}
