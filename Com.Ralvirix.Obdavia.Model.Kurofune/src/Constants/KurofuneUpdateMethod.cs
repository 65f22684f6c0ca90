/*
 * Update operation kinds, with Unknown declared last as a fallback.
 */
namespace Com.Ralvirix.Obdavia.Model.Kurofune.Constants
{
    public enum KurofuneUpdateMethod
    {
        Complete,
        Incremental,
        Remove,
        Unknown
    }
}
