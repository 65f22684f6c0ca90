/*
 * Color modes a job can request; CMYK is zero, the enum's default value.
 */
namespace Com.Ralvirix.Obdavia.Fiery
{
    public enum FieryEFColorMode
    {
        CMYK = 0,
        Grayscale,
    }
}
