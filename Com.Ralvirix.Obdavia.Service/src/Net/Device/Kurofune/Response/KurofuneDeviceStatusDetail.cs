namespace Com.Ralvirix.Obdavia.Service.Net.Device.Kurofune.Response
{
    /// <summary>
    /// Detail of the device state while it is Printing; the controller reports the member name.
    /// </summary>
    public enum KurofuneDeviceStatusDetail
    {
        Unknown = 0,
        Printing,
        ColorCalibAccess,
        PrintReady,
        PrintIpp,
        PrintBlueSky,
        PrintCkDisplayEnquiryClickType,
        JobExecSendingCancel,
        SheetFeeding,
        Drying,
        Draining,
        Circulation,
        TempStopping,
        DrainingEnd,
        DrainEndClickTypePrinting,
        Area1DotCorrection,
        Area2DotCorrection,
        PrintAutoDensityDotScanBeforeScanning,
    }
}
