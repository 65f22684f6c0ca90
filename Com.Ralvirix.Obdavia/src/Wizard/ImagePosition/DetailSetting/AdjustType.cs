namespace Com.Ralvirix.Obdavia.Wizard.ImagePosition.DetailSetting
{
    /// <summary>
    /// Correction mode of the A2 automatic image registration: none, background or drawing
    /// reference. The numbers are both the radio options and the stored engine values.
    /// </summary>
    public enum AdjustType
    {
        NO = 0,
        BG = 1,
        DW = 2,
    }
}
