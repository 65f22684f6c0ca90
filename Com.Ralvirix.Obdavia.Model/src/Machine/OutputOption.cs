/*
 * Lists output options as members numbered by position from 0. Adding a member in the middle
 * renumbers the ones after it.
 */
namespace Com.Ralvirix.Obdavia.Model.Machine
{
    /// <summary>
    /// @class      OutputOption
    /// @Date     	2015/1/5
    /// </summary>
    public enum OutputOption
    {
        ColumbiaWithoutStapler,
        ColumbiaWithStapler,
        Bookletmaker,
        Trimmer,
        WrapBinder,
        RingBinder,
        OutputStackerLoire,
        OutputStackerLoire2,
        OutputTray,
        EWireBinder,
        PlockmaticStacker,

        // Options a GW printer reports over SNMP.
        ExtensionTray,
        /// <summary>
        /// InternalFinisher, Puncher and MultiPuncher share names with FinisherOption members, but
        /// the values of the two enums are unrelated.
        /// </summary>
        InternalFinisher,
        SaddlestitchFinisher,
        Crease,
        Puncher,
        MultiPuncher,
        InternalShiftRoller,
        TopFolder,
        BottomFolder,
        InternalFolder,
    }
}
