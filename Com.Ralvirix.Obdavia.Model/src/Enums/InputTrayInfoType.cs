namespace Com.Ralvirix.Obdavia.Model.Enums
{
    /// <summary>
    /// Paper feed layout of a machine (Anatolia: paper feed units with trays 3 to 8, Siberia: a
    /// single large capacity tray), or the feed position that a jam reduction page is for.
    /// </summary>
    public enum InputTrayInfoType
    {
        Other,
        Anatolia,
        Siberia,
        Tray1,
        Tray2,
        T1T2T3,
        T4,
        MultiBypassTray,
        JbnTray,
    }
}
