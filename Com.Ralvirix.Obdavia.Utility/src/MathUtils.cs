using System;

namespace Com.Ralvirix.Obdavia.Utility
{
    /// <summary>
    /// Rounding and unit conversions between millimetres, inches, points (1/72 in) and the
    /// tool size unit (0.1 mm). Work is done in decimal so that e.g. 21.59 mm gives 215.9 exactly.
    /// </summary>
    public static class MathUtils
    {
        private const decimal MmPerInch = 25.4m;
        private const decimal PointsPerInch = 72m;
        private const decimal ToolSizePerMm = 10m;

        /// <summary>Rounds to the given number of decimals; Round rounds halves away from zero.</summary>
        public static double Round(double value, int digits, RoundMode mode = RoundMode.Round)
        {
            if (double.IsNaN(value) || double.IsInfinity(value))
            {
                return value;
            }
            return (double)Round((decimal)value, digits, mode);
        }

        private static decimal Round(decimal value, int digits, RoundMode mode)
        {
            decimal scale = 1m;
            for (int i = 0; i < digits; i++)
            {
                scale *= 10m;
            }
            decimal scaled = value * scale;
            switch (mode)
            {
                case RoundMode.Up:
                    scaled = Math.Sign(scaled) * Math.Ceiling(Math.Abs(scaled));
                    break;
                case RoundMode.Down:
                    scaled = decimal.Truncate(scaled);
                    break;
                case RoundMode.Ceiling:
                    scaled = Math.Ceiling(scaled);
                    break;
                case RoundMode.Floor:
                    scaled = Math.Floor(scaled);
                    break;
                default:
                    scaled = Math.Round(scaled, MidpointRounding.AwayFromZero);
                    break;
            }
            return scaled / scale;
        }

        /// <summary>mm to inch, rounded to 0.01 in (the inch display step).</summary>
        public static double ToInchFromMm(this double mm, RoundMode mode = RoundMode.Round)
        {
            return (double)Round((decimal)mm / MmPerInch, 2, mode);
        }

        /// <summary>inch to mm, rounded to 0.1 mm.</summary>
        public static double ToMmFromInch(this double inch)
        {
            return (double)Round((decimal)inch * MmPerInch, 1, RoundMode.Round);
        }

        /// <summary>
        /// inch to mm for a paper size: the inch value is cut to 1/64 in and the result cut to
        /// 0.1 mm, so that <see cref="ToInchFromMm"/> gives the entered inch value back.
        /// </summary>
        public static double ToMmFromInchInChangePaperSize(this double inch)
        {
            decimal inch64 = Math.Floor((decimal)inch * 64m) / 64m;
            return (double)Round(inch64 * MmPerInch, 1, RoundMode.Floor);
        }

        public static double ToPointFromMm(this double mm)
        {
            return (double)((decimal)mm / MmPerInch * PointsPerInch);
        }

        /// <summary>point to mm, rounded to 0.1 mm.</summary>
        public static double ToMmFromPoint(this double point)
        {
            return (double)Round((decimal)point * MmPerInch / PointsPerInch, 1, RoundMode.Round);
        }

        public static double ToPointFromToolSize(this double toolSize)
        {
            return (double)((decimal)toolSize / ToolSizePerMm / MmPerInch * PointsPerInch);
        }

        /// <summary>point to tool size, rounded to 0.1 of the unit.</summary>
        public static double ToToolSizeFromPoint(this double point)
        {
            return (double)Round((decimal)point * MmPerInch * ToolSizePerMm / PointsPerInch, 1, RoundMode.Round);
        }

        public static double ToMillFromToolSize(this double toolSize)
        {
            return (double)((decimal)toolSize / ToolSizePerMm);
        }

        public static double ToToolSizeFromMilli(this double mm)
        {
            return (double)((decimal)mm * ToolSizePerMm);
        }
    }
}
