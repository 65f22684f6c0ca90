/*
 * Print side choices; the default value 0 is OneSide, not NotSet.
 */
namespace Com.Ralvirix.Obdavia.Model.Kurofune.Constants
{
    public enum PrintSideMode
    {
        OneSide,
        OpenToLeft,
        OpenToTop,
        NotSet
    }
}
