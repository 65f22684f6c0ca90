namespace Com.Ralvirix.Obdavia.Service.Net.Device.Kurofune.Response
{
    /// <summary>
    /// Job state in a job status reply; the controller reports the member name. NONE is also what
    /// an unknown or missing state reads as.
    /// </summary>
    public enum KurofuneJobStatus
    {
        NONE = 0,
        QUEUED,
        ACTIVE,
        PRINTING_STOPPED,
        CANCELED,
        FINISHED,
    }
}
