/*
 * States of a print job; Completed is zero, so an unset value reads as Completed.
 */
namespace Com.Ralvirix.Obdavia.Fiery
{
    public enum FieryPrintState
    {
        Completed = 0,
        Errored,
        Canceled,
        Printing
    }
}
