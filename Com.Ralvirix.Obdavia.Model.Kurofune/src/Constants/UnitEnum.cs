/*
 * Length units numbered from 1, so the default value 0 names no member.
 */
namespace Com.Ralvirix.Obdavia.Model.Kurofune.Constants
{
    public enum UnitEnum
    {
        Millimeter = 1,
        Inch = 2,
        Point = 3
    }
}
