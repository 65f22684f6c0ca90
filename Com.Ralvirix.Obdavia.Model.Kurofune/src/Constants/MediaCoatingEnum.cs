/*
 * Media coating kinds; MA_NOT_SET is first, so it is the default value 0.
 */
namespace Com.Ralvirix.Obdavia.Model.Kurofune.Constants
{
    public enum MediaCoatingEnum
    {
        MA_NOT_SET,
        MA_NONE,
        MA_COATED,
        MA_GLOSSY,
        MA_HIGH_GLOSS,
        MA_MATTE,
        MA_POLYMER,
        MA_SATIN,
        MA_SEMIGLOSS,
        MA_SILVER,           
    }
}
