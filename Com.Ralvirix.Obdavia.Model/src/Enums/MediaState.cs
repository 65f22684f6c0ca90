namespace Com.Ralvirix.Obdavia.Model.Enums
{
    /// <summary>
    /// Values of MediaBase.State: a master from the paper library (also what an MQP file's
    /// standard media get), a registered custom media (1, as MQP files set), and a custom media
    /// still being created in the wizard.
    /// </summary>
    public static class MediaState
    {
        public const int MASTER = 0;
        public const int DRAFT = 2;
    }
}
