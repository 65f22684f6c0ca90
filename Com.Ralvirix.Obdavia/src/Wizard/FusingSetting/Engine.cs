namespace Com.Ralvirix.Obdavia.Wizard.FusingSetting
{
    /// <summary>
    /// Engine item ids of the T2 fusing page; each label shows its id in brackets.
    /// </summary>
    public enum Engine
    {
        BWFusingTempControl = 60,
        FCSSFusingTempControl = 61,
        BWFusingTempControlHQ = 62,
        FCSSFusingTempControlHQ = 63,
        FusingBeltRpmAdjustmentA = 64,
        FusingBeltRpmAdjustmentB = 65,
        FusingBeltRpmAdjustmentAHQ = 66,
        FusingBeltRpmAdjustmentHQB = 67,
        FusingNipWidthAdjustment = 68,
    }

    /// <summary>
    /// Paper attributes of the media's PrintControl (the member names are the property names)
    /// whose change alters the per-paper engine limits.
    /// </summary>
    public enum MediaAttribute
    {
        Color,
        PaperCoated,
        PaperType,
        PaperWeight,
        Punched,
        TexturesSetting,
    }
}
