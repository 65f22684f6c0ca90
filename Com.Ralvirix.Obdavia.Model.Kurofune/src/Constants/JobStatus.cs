namespace Com.Ralvirix.Obdavia.Model.Kurofune.Constants
{
    /// <summary>
    /// Status of a job and of the device as the controller reports it in a job status reply.
    /// </summary>
    public class JobStatus : BaseInfos
    {
        public string Status { get; set; }

        public string StatusDetail { get; set; }

        public string DeviceStatus { get; set; }

        public string DeviceStatusDetail { get; set; }

        public double PercentCompleted { get; set; }
    }
}
