/*
 * Tells apart the two kinds of saved chart a print can use.
 */
namespace Com.Ralvirix.Obdavia.Model.Kurofune.Constants
{
    public enum KurofunePrintKind
    {
        OBDAVIASavedChart,
        DFESavedChart
    }
}
