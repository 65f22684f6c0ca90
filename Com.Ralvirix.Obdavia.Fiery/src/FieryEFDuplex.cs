/*
 * Duplex choices for a job; False is zero, the enum's default value.
 */
namespace Com.Ralvirix.Obdavia.Fiery
{
    public enum FieryEFDuplex
    {
        False = 0,
        TopBottom,
        TopTop,
    }
}
