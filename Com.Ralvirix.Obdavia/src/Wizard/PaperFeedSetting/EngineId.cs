namespace Com.Ralvirix.Obdavia.Wizard.PaperFeedSetting
{
    /// <summary>
    /// Engine item ids of the T2 jam reduction page. They are int constants because they key the
    /// page's Dictionary&lt;int, string&gt;; the T2 detail items 116 to 122 are watched next to them,
    /// so none of these may take one of those numbers.
    /// </summary>
    public static class EngineId
    {
        public const int SkewDetectionDisplayName = 15;
        public const int PaperFeedOutputSwitchPaperLoadUpperLimit = 108;
        public const int PaperFeedOutputTwoTrayLCTPaperFeedMode = 109;
        public const int PaperFeedOutputDoubleFeedDetect = 110;
        public const int PaperFeedOutputPprEdgeDetectionSensingDuration = 111;
        public const int PaperFeedOutputPprEdgeDetectionSensitivity = 112;
        public const int PaperFeedOutputRegistJamDetectionWithFeedDirection = 113;
        public const int PaperFeedOutputRegistrationAdjustmentAcrossFeed = 114;
    }
}
