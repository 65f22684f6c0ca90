/*
 * Exposes the minimum and maximum X and Y paper sizes, and whether custom sizes are supported.
 */
namespace Com.Ralvirix.Obdavia.Model.Paper
{
    public interface IPaperSizeLimit
    {
        int MinXSize { get; }
        int MaxXSize { get; }
        int MinYSize { get; }
        int MaxYSize { get; }
        bool IsCustomSizeSupported { get; }
    }
}
