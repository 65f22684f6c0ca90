namespace Com.Ralvirix.Obdavia.Service
{
    /// <summary>
    /// Values of MediaBase.DataChanged: 0 unchanged, 1 changed in the tool, 2 read from the
    /// device.
    /// </summary>
    public static class DataChanged
    {
        public const int IN_CHANGED = 1;
    }
}
