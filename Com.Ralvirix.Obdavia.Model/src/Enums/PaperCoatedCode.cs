namespace Com.Ralvirix.Obdavia.Model.Enums
{
    /// <summary>
    /// Coating code kept in Control.PaperCoated (0 to 3).
    /// </summary>
    public enum PaperCoatedCode
    {
        NoCoat = 0,
        Gloss = 1,
        GlossGassed = 2,
        Matte = 3,
    }
}
