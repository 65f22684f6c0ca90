/*
 * Gives one- or two-sided printing and which way a two-sided sheet opens. Because None has value
 * 3, the default of 0 is OneSided rather than None.
 */
namespace Com.Ralvirix.Obdavia.Model.Machine
{
    /// <summary>
    /// @class      PrintSide
    /// @Date     	2015/1/5
    /// </summary>
    public enum PrintSide
    {
        OneSided,
        TwoSidedOpenToLeftRight,
        TwoSidedOpenToTopBottom,
        None,
    }
}
