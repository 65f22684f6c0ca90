namespace Com.Ralvirix.Obdavia.Model.Common
{
    /// <summary>
    /// One scan of the Moses sensor with the scoring parameters that came with it.
    /// </summary>
    public class ScanData
    {
        public MOSES_DATA scanData { get; set; }

        public SCORE_PARAM scoreParam { get; set; }
    }
}
