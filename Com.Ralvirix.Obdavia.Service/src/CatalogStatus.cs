namespace Com.Ralvirix.Obdavia.Service
{
    /// <summary>
    /// Values of MediaBase.State for custom media (Model.Enums.MediaState has the others).
    /// </summary>
    public static class CatalogStatus
    {
        /// <summary>A registered custom media, the state MQP files give their custom media.</summary>
        public const int ACTIVE = 1;
    }
}
