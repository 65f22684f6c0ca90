namespace Com.Ralvirix.Obdavia.Service.Net.Device.Kurofune.Response
{
    /// <summary>
    /// Device state in a device or job status reply; anything other than Printing reads as Unknown.
    /// </summary>
    public enum KurofuneDeviceStatus
    {
        Unknown = 0,
        Printing,
    }
}
