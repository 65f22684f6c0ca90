namespace Com.Ralvirix.Obdavia.Model.Common
{
    /// <summary>
    /// An inclusive value range.
    /// </summary>
    public class MaxMin
    {
        public double Min { get; set; }

        public double Max { get; set; }
    }
}
