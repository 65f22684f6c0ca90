namespace Com.Ralvirix.Obdavia.Service.Net.Device.Kurofune.Response
{
    /// <summary>
    /// Detail of the job state. PRINTING_BEGUN with PRINTING_STOPPED means the job stopped after
    /// sheets were already printed.
    /// </summary>
    public enum KurofuneJobStatusDetail
    {
        NONE = 0,
        PRINTING_BEGUN,
    }
}
