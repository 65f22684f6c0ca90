using Com.Ralvirix.Obdavia.Model.Enums;

namespace Com.Ralvirix.Obdavia.Model.Common
{
    /// <summary>
    /// Duplexer of the Andromeda P1, whose paper library has no Duplexer object: 100.0 to 330.2 mm
    /// across and 139.7 to 487.7 mm along the feed, all media types except films, labels,
    /// envelopes and magnet sheets.
    /// </summary>
    public class CMDuplexerAndromeda1Factory
    {
        internal static readonly string[] DuplexMediaTypes =
        {
            "plain", "recycled", "black", "color", "letterhead", "prePrinted", "prePunched", "tabstock",
            "glossyPaper", "gloss", "mat", "embossed", "metallicPearl", "synthetic"
        };

        public CMDuplexer Create(Destination destination)
        {
            return new CMDuplexer(destination, 1000, 3302, 1397, 4877, DuplexMediaTypes);
        }
    }
}
