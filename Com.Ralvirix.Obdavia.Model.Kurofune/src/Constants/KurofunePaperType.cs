/*
 * Names paper types as static readonly strings, each equal to its field name, so code can pass a
 * type as text. The empty constructor makes an instance with no state, because every member is
 * static.
 */
namespace Com.Ralvirix.Obdavia.Model.Kurofune.Constants
{
    public class KurofunePaperType
    {
        public KurofunePaperType()
        {
        }

        /// <summary>
        /// Readonly, unlike the output bin names, so these values cannot be reassigned after type
        /// initialization.
        /// </summary>
        public static readonly string Stationery = "Stationery";
        public static readonly string Recycled = "Recycled";
        public static readonly string PrePrinted = "PrePrinted";
        public static readonly string Letterhead = "Letterhead";
        public static readonly string Labels = "Labels";
        public static readonly string TabStock = "TabStock";
        public static readonly string Transparency = "Transparency";
        public static readonly string Translucent = "Translucent";
        public static readonly string Envelope = "Envelope";
        public static readonly string Magnetic = "Magnetic";
        public static readonly string MetallicPearl = "MetallicPearl";
        public static readonly string PlasticFolder = "PlasticFolder";
        public static readonly string Artificial = "Artificial";
        public static readonly string NoCarbonRequired = "NoCarbonRequired";

    }
}
