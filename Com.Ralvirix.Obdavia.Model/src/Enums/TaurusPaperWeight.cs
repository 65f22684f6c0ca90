/*
 * Names eight paper weight levels valued 1 to 8, so a default of 0 matches none.
 */
namespace Com.Ralvirix.Obdavia.Model.Enums
{
    public enum TaurusPaperWeight
    {
        Weight1 = 1,
        Weight2,
        Weight3,
        Weight4,
        Weight5,
        Weight6,
        Weight7,
        Weight8,
    }
}
