/*
 * Lists finisher options as implicitly numbered members counting up from 0. Each value follows
 * from its position, so inserting a member anywhere but the end shifts the numbers of every member
 * after it.
 */
namespace Com.Ralvirix.Obdavia.Model.Machine
{
    /// <summary>
    /// @class      FinisherOption
    /// @Date     	2015/1/5
    /// </summary>
    public enum FinisherOption
    {
        Punch2HoleJapan,
        Punch2and3HoleUS,
        Punch2and4HoleEurope,
        Punch4HoleNorthernEurope,
        PunchGbc,
        RingBindPunch21Hole,
        RingBindPunch23Hole,
        RingUnit50Sheets,
        RingUnit100Sheets,
        MultiFoldingUnit,
        Decurler,
        CoolingDevice,
        CanalOutput,
        Rcbt,

        // Options a GW printer reports over SNMP.
        StaplingFinisher,
        M2ExternalBnS,
        /// <summary>
        /// Puncher, MultiPuncher and InternalFinisher also appear in OutputOption, but the two
        /// enums are separate types with their own numbering.
        /// </summary>
        Puncher,
        MultiPuncher,
        AutoPosition_NW,
        AutoPosition_NE,
        AutoPosition_PW,
        Stacker_AutoTrail,
        InnerSlate,
        M2Advancer_Stacker_AutoTrail,
        InternalFinisher,
        BlankSheetInserter,
        ExternalCoverTray,

        // Hole patterns of a fitted punch unit.
        Punch2HoleLeft,
        Punch2HoleRight,
        Punch2HoleTop,
        Punch3Hole,
        PunchSwedish4Hole,
        PunchSwedish2Hole,
    }
}
