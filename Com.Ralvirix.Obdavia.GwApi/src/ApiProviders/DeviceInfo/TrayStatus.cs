/*
 * Declares output tray and toner type enums with no JSON converter or EnumMember strings, so each
 * member is known only by its implicit integer in declaration order, starting at 0.
 */
namespace Com.Ralvirix.Obdavia.GwApi.ApiProviders.DeviceInfo
{
    /// <summary>
    /// LeftTray is 0 and SecondStackerTray is 15; inserting a member before the end renumbers every
    /// later one.
    /// </summary>
    public enum OutputTray
    {

        LeftTray,

        FinisherUpperTray,

        FinisherShiftTray,

        FinisherBookletTray,

        WideStacker,

        BookletProcessorTray,

        TrimmerTray,

        ExtendedOptionsTray,

        PerfectBinderLowerLeftTray,

        FoldingUnitTray,

        RingBinderTray,

        WireBinderTray,

        StackerUpperTray,

        StackerTray,

        SecondStackerUpperTray,

        SecondStackerTray,
    }

    /// <summary>
    /// トナー種別
    /// </summary>
    public enum TonerType
    {

        BlackToner4Color,

        CyanToner4Color,

        MagentaToner4Color,

        YellowToner4Color,

        WhiteTonerColor,

        ClearTonerMultiStation,

        SpecialToner,
    }
}
