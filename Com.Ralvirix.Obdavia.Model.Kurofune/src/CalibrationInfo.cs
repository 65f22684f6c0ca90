namespace Com.Ralvirix.Obdavia.Model.Kurofune
{
    /// <summary>
    /// One calibration of a calibration list reply.
    /// </summary>
    public class CalibrationInfo
    {
        public string ProductID { get; set; }
    }
}
