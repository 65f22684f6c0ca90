namespace Com.Ralvirix.Obdavia.Model.Machine
{
    /// <summary>
    /// @class      FeederOption
    /// @Date     	2015/1/5
    /// </summary>
    public enum FeederOption
    {
        /// <summary>
        /// LCTSiberia
        /// </summary>
        LCTSiberia,

        /// <summary>
        /// LCTAnatolia1
        /// </summary>
        LCTAnatolia1,

        /// <summary>
        /// LCTAnatolia2
        /// </summary>
        LCTAnatolia2,

        /// <summary>
        /// LCTAnatolia3
        /// </summary>
        LCTAnatolia3,

        /// <summary>
        /// BypassTray
        /// </summary>
        BypassTray,

        /// <summary>
        /// PairSheetFeeder2
        /// </summary>
        PairSheetFeeder2,

        /// <summary>
        /// LongTray3
        /// </summary>
        LongTray3,

        /// <summary>
        /// LongTray5
        /// </summary>
        LongTray5,

        /// <summary>
        /// LongTray7
        /// </summary>
        LongTray7,

        /// <summary>
        /// LongBypassTray
        /// </summary>
        LongBypassTray,

        /// <summary>
        /// LargeInserter
        /// </summary>
        LargeInserter,

        /// <summary>
        /// A3TrayKit
        /// </summary>
        A3TrayKit,

        /// <summary>
        /// PlockmaticLCT1
        /// </summary>
        PlockmaticLCT1,

        /// <summary>
        /// PlockmaticLCT2
        /// </summary>
        PlockmaticLCT2,

        // Options a GW printer reports over SNMP.
        ExtraTray,
        HCF,
        LongHCF,
        BottomLCT,
        LongBottomLCT,
        TrayHeater,
        TopEmployeeNameTag,
        BottomEmployeeNameTag,
        TopTabBooklet,
        BottomTabBooklet,
        TabBooklet,
        NameTagBooklet,
        NameTagBookletModule,
        FinPunchScanModule
    }
}
