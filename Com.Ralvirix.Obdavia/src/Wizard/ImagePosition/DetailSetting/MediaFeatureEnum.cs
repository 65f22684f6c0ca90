namespace Com.Ralvirix.Obdavia.Wizard.ImagePosition.DetailSetting
{
    /// <summary>
    /// Engine item ids of the A2 automatic image registration settings on the image position
    /// detail page.
    /// </summary>
    public enum MediaFeatureEnum
    {
        NoOfAdjustmentSheets1 = 188,
        NoOfAdjustmentSheets2 = 189,
        CorrectionMode1 = 190,
    }
}
