namespace Com.Ralvirix.Obdavia.Model.Kurofune
{
    /// <summary>
    /// One feed tray connected to the device.
    /// </summary>
    public class ConnectedFeedTrayConfigInfo
    {
    }
}
