/*
 * Tab handling choices; None is last, so the default value 0 is Shift.
 */
namespace Com.Ralvirix.Obdavia.Model.Kurofune.Constants
{
    public enum TabMethodEnum
    {
        Shift,
        TextOnTab,
        None
    }
}
