using Com.Ralvirix.Obdavia.Utility;

namespace Com.Ralvirix.Obdavia.Wizard.ImagePosition
{
    /// <summary>
    /// The corrections the magnification page computes from the distances measured on a printed
    /// chart and the ideal distances of the measure point setting.
    /// </summary>
    public static class MagnificationCalculation
    {
        public static double GetRegistAdj(double measured, double ideal)
        {
            // The position correction is ideal minus measured, rounded to 3 decimals. Example:
            // ideal 10, measured 10.4 gives -0.4, so a positive result means the mark was printed
            // short of its ideal point.
            return MathUtils.Round((ideal - measured), 3);
        }

        public static double GetMagnificationAdj(double measured, double ideal)
        {
            var step = 0.025;
            // Converts a measured distance into a magnification correction in percent, snapped to
            // 0.025 steps and rounded to 3 decimals. Example: ideal 200, measured 199 gives
            // 100*(1-199/200)=0.5, 0.5/0.025=20, plus 0.0125 rounds to 20, times 0.025 is 0.5. The
            // ratio is taken in float, so an ideal of zero yields infinity or NaN rather than an
            // exception, and the range check in OnCalculationCommand decides what happens next.
            return MathUtils.Round(MathUtils.Round((double)((float)((100 * (1 - (float)measured / (float)ideal)) / step) + (float)(step / 2)), 0) * step, 3);
        }
    }
}
