/*
 * Estimates a print-test timeout from the configured per-copy, per-page and warm-up seconds.
 */
using System;

using Com.Ralvirix.Obdavia.Common;

namespace Com.Ralvirix.Obdavia.Common
{
    public class PrintTimeout
    {
        public static TimeSpan CalcTimeout(int NumberOfCopies,int NumberOfPages )
        {
            // With 30 s per copy, 10 s per page, 3 pages, 2 copies and 60 s warm-up, this gives
            // (30+30)*2+60 = 180 s.
            return TimeSpan.FromSeconds((ParameterDefine.PrintTimeoutCopySeconds + ParameterDefine.PrintTimeoutPageSeconds * NumberOfPages) * NumberOfCopies + ParameterDefine.PrintWarmUpSeconds);
        }
    }
}
