using Com.Ralvirix.Obdavia.Model.Enums;
using System.Collections.Generic;

namespace Com.Ralvirix.Obdavia.Model.Common
{
    /// <summary>
    /// Paper size ranges, in tenths of a millimetre, that the size classes of engine items stand
    /// for. Width is the length along the feed (main), height the length across it (sub). The
    /// classes follow the length bands of the engine defaults: short up to 147.9 mm, standard
    /// 148.0 to 487.7 mm, long from 487.8 mm.
    /// </summary>
    public static class CustomSizeConvention
    {
        private static readonly Dictionary<CustomSize, CustomSizeDef> _definitions = new Dictionary<CustomSize, CustomSizeDef>
        {
            { (CustomSize)1, Create(double.MinValue, 1479) },
            { (CustomSize)2, Create(1480, 4877) },
            { (CustomSize)3, Create(4878, double.MaxValue) },
        };

        private static CustomSizeDef Create(double minWidth, double maxWidth)
        {
            return new CustomSizeDef
            {
                Width = new MaxMin { Min = minWidth, Max = maxWidth },
                Height = new MaxMin { Min = double.MinValue, Max = double.MaxValue }
            };
        }

        /// <summary>
        /// Range of the given size class; a class without a range (None) covers every size.
        /// </summary>
        public static CustomSizeDef GetCustomSizeDefinition(CustomSize customSize)
        {
            CustomSizeDef definition;
            return _definitions.TryGetValue(customSize, out definition) ? definition : Create(double.MinValue, double.MaxValue);
        }
    }
}
