namespace Com.Ralvirix.Obdavia.Model.Enums
{
    /// <summary>
    /// State reported by the Moses sensor DLL through its progress callback (the int it passes).
    /// </summary>
    public enum MoseCallbackType
    {
        STATE_USB_DISCONNECT = 0,
        STATE_SENSOR_OFF = 1,
        STATE_MEDIA_DETECTED = 2,
        STATE_MISMATCH_ORIGINAL_ERROR = 3,
        NotifyMosesParamSearchOnlyOnePaperInSensor = 4,
        NotifyMosesParamSearchCanceled = 5,
    }
}
