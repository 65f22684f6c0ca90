namespace Com.Ralvirix.Obdavia.Model.Kurofune.Constants
{
    /// <summary>
    /// NotSet is first, so it is the default value of an unset field.
    /// </summary>
    public enum KurofuneFiveStationTonerType
    {
        NotSet,
        RalvirixHighGlossClear,
        RalvirixWhite,
        RalvirixOther,
        // Station layouts a controller reports as FiveStationTonerSetting.
        AKICMYOR,
        AKKKMYOR,
        ARCMYOR,
        ARKKMYOR
    }
}
