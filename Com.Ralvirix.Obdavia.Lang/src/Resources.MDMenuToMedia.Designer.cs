namespace Com.Ralvirix.Obdavia.Lang.Properties {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    public partial class Resources {
        
        public static string MDMenuImageQualityAdjustment2 {
            get {
                return ResourceManager.GetString("MDMenuImageQualityAdjustment2", resourceCulture);
            }
        }
        
        public static string MDMenuImageQualityAdjustment3 {
            get {
                return ResourceManager.GetString("MDMenuImageQualityAdjustment3", resourceCulture);
            }
        }
        
        public static string MDMenuImageQualityAdjustmentAdjustTonerAdhesion {
            get {
                return ResourceManager.GetString("MDMenuImageQualityAdjustmentAdjustTonerAdhesion", resourceCulture);
            }
        }
        
        public static string MDMenuImageQualityAdjustmentFusingHeatRollerTemp {
            get {
                return ResourceManager.GetString("MDMenuImageQualityAdjustmentFusingHeatRollerTemp", resourceCulture);
            }
        }
        
        public static string MDMenuImageQualityAdjustmentFusingPressureRollerTemp {
            get {
                return ResourceManager.GetString("MDMenuImageQualityAdjustmentFusingPressureRollerTemp", resourceCulture);
            }
        }
        
        public static string MDMenuImageQualityAdjustmentImageTransfer {
            get {
                return ResourceManager.GetString("MDMenuImageQualityAdjustmentImageTransfer", resourceCulture);
            }
        }
        
        public static string MDMenuImageQualityAdjustmentImageTransferCurrent {
            get {
                return ResourceManager.GetString("MDMenuImageQualityAdjustmentImageTransferCurrent", resourceCulture);
            }
        }
        
        public static string MDMenuImageQualityAdjustmentImageTransferLE {
            get {
                return ResourceManager.GetString("MDMenuImageQualityAdjustmentImageTransferLE", resourceCulture);
            }
        }
        
        public static string MDMenuImageQualityAdjustmentImageTransferLEL {
            get {
                return ResourceManager.GetString("MDMenuImageQualityAdjustmentImageTransferLEL", resourceCulture);
            }
        }
        
        public static string MDMenuImageQualityAdjustmentPaperTransfer {
            get {
                return ResourceManager.GetString("MDMenuImageQualityAdjustmentPaperTransfer", resourceCulture);
            }
        }
        
        public static string MDMenuImageQualityAdjustmentPaperTransferAC {
            get {
                return ResourceManager.GetString("MDMenuImageQualityAdjustmentPaperTransferAC", resourceCulture);
            }
        }
        
        public static string MDMenuImageQualityAdjustmentPaperTransferACACVoltage {
            get {
                return ResourceManager.GetString("MDMenuImageQualityAdjustmentPaperTransferACACVoltage", resourceCulture);
            }
        }
        
        public static string MDMenuImageQualityAdjustmentPaperTransferACCMode {
            get {
                return ResourceManager.GetString("MDMenuImageQualityAdjustmentPaperTransferACCMode", resourceCulture);
            }
        }
        
        public static string MDMenuImageQualityAdjustmentPaperTransferACDCCurrent {
            get {
                return ResourceManager.GetString("MDMenuImageQualityAdjustmentPaperTransferACDCCurrent", resourceCulture);
            }
        }
        
        public static string MDMenuImageQualityAdjustmentPaperTransferACDutyCycle {
            get {
                return ResourceManager.GetString("MDMenuImageQualityAdjustmentPaperTransferACDutyCycle", resourceCulture);
            }
        }
        
        public static string MDMenuImageQualityAdjustmentPaperTransferACLE {
            get {
                return ResourceManager.GetString("MDMenuImageQualityAdjustmentPaperTransferACLE", resourceCulture);
            }
        }
        
        public static string MDMenuImageQualityAdjustmentPaperTransferACLEL {
            get {
                return ResourceManager.GetString("MDMenuImageQualityAdjustmentPaperTransferACLEL", resourceCulture);
            }
        }
        
        public static string MDMenuImageQualityAdjustmentPaperTransferACTE {
            get {
                return ResourceManager.GetString("MDMenuImageQualityAdjustmentPaperTransferACTE", resourceCulture);
            }
        }
        
        public static string MDMenuImageQualityAdjustmentPaperTransferACTEL {
            get {
                return ResourceManager.GetString("MDMenuImageQualityAdjustmentPaperTransferACTEL", resourceCulture);
            }
        }
        
        public static string MDMenuImageQualityAdjustmentPaperTransferAdjustTiming {
            get {
                return ResourceManager.GetString("MDMenuImageQualityAdjustmentPaperTransferAdjustTiming", resourceCulture);
            }
        }
        
        public static string MDMenuImageQualityAdjustmentPaperTransferCurrent {
            get {
                return ResourceManager.GetString("MDMenuImageQualityAdjustmentPaperTransferCurrent", resourceCulture);
            }
        }
        
        public static string MDMenuImageQualityAdjustmentPaperTransferCV {
            get {
                return ResourceManager.GetString("MDMenuImageQualityAdjustmentPaperTransferCV", resourceCulture);
            }
        }
        
        public static string MDMenuImageQualityAdjustmentPaperTransferCVDuration {
            get {
                return ResourceManager.GetString("MDMenuImageQualityAdjustmentPaperTransferCVDuration", resourceCulture);
            }
        }
        
        public static string MDMenuImageQualityAdjustmentPaperTransferCVStartTiming {
            get {
                return ResourceManager.GetString("MDMenuImageQualityAdjustmentPaperTransferCVStartTiming", resourceCulture);
            }
        }
        
        public static string MDMenuImageQualityAdjustmentPaperTransferCVVoltage {
            get {
                return ResourceManager.GetString("MDMenuImageQualityAdjustmentPaperTransferCVVoltage", resourceCulture);
            }
        }
        
        public static string MDMenuImageQualityAdjustmentPaperTransferLE {
            get {
                return ResourceManager.GetString("MDMenuImageQualityAdjustmentPaperTransferLE", resourceCulture);
            }
        }
        
        public static string MDMenuImageQualityAdjustmentPaperTransferLEL {
            get {
                return ResourceManager.GetString("MDMenuImageQualityAdjustmentPaperTransferLEL", resourceCulture);
            }
        }
        
        public static string MDMenuImageQualityAdjustmentPaperTransferOthers {
            get {
                return ResourceManager.GetString("MDMenuImageQualityAdjustmentPaperTransferOthers", resourceCulture);
            }
        }
        
        public static string MDMenuImageQualityAdjustmentPaperTransferTE {
            get {
                return ResourceManager.GetString("MDMenuImageQualityAdjustmentPaperTransferTE", resourceCulture);
            }
        }
        
        public static string MDMenuImageQualityAdjustmentPaperTransferTEL {
            get {
                return ResourceManager.GetString("MDMenuImageQualityAdjustmentPaperTransferTEL", resourceCulture);
            }
        }
        
        public static string MDMenuImageQualityAdjustmentPaperTransferTexturedPaperVoltage {
            get {
                return ResourceManager.GetString("MDMenuImageQualityAdjustmentPaperTransferTexturedPaperVoltage", resourceCulture);
            }
        }
        
        public static string MDMenuImageQualityAdjustmentPaperTrnasferTextured {
            get {
                return ResourceManager.GetString("MDMenuImageQualityAdjustmentPaperTrnasferTextured", resourceCulture);
            }
        }
        
        public static string MDMenuMediaCatalogInformation {
            get {
                return ResourceManager.GetString("MDMenuMediaCatalogInformation", resourceCulture);
            }
        }
        
        public static string MDMenuPaperFeedOutputPaperFeedOutput {
            get {
                return ResourceManager.GetString("MDMenuPaperFeedOutputPaperFeedOutput", resourceCulture);
            }
        }
        
        public static string MDMenuPrintAdjustment {
            get {
                return ResourceManager.GetString("MDMenuPrintAdjustment", resourceCulture);
            }
        }
        
        public static string MDMenuPrintAdjustmentEraseMarginAdjustment {
            get {
                return ResourceManager.GetString("MDMenuPrintAdjustmentEraseMarginAdjustment", resourceCulture);
            }
        }
        
        public static string MDMenuPrintAdjustmentImageMagnificationAdjustment {
            get {
                return ResourceManager.GetString("MDMenuPrintAdjustmentImageMagnificationAdjustment", resourceCulture);
            }
        }
        
        public static string MDMenuPrintAdjustmentImagePositionAdjustment {
            get {
                return ResourceManager.GetString("MDMenuPrintAdjustmentImagePositionAdjustment", resourceCulture);
            }
        }
        
        public static string MDMenuPrintAdjustmentImageTrapezoidAdjustment {
            get {
                return ResourceManager.GetString("MDMenuPrintAdjustmentImageTrapezoidAdjustment", resourceCulture);
            }
        }
        
        public static string MDMenuPrintAdjustmentRegistrationAdjustment {
            get {
                return ResourceManager.GetString("MDMenuPrintAdjustmentRegistrationAdjustment", resourceCulture);
            }
        }
        
        public static string MDMenuPrintAdjustmentSkewDetection {
            get {
                return ResourceManager.GetString("MDMenuPrintAdjustmentSkewDetection", resourceCulture);
            }
        }
        
        public static string MDMenuProductivityAdjustment {
            get {
                return ResourceManager.GetString("MDMenuProductivityAdjustment", resourceCulture);
            }
        }
        
        public static string MDMenuProductivityAdjustmentProductivityAdjustment {
            get {
                return ResourceManager.GetString("MDMenuProductivityAdjustmentProductivityAdjustment", resourceCulture);
            }
        }
        
        public static string MDMenuProductivityAdjustmentReduceInitialCPM {
            get {
                return ResourceManager.GetString("MDMenuProductivityAdjustmentReduceInitialCPM", resourceCulture);
            }
        }
        
        public static string MediaCompareScreenDiffListHeaderItemName {
            get {
                return ResourceManager.GetString("MediaCompareScreenDiffListHeaderItemName", resourceCulture);
            }
        }
        
        public static string MediaCompareScreenDiffListHeaderMachine {
            get {
                return ResourceManager.GetString("MediaCompareScreenDiffListHeaderMachine", resourceCulture);
            }
        }
        
        public static string MediaCompareScreenDiffListHeaderObdavia {
            get {
                return ResourceManager.GetString("MediaCompareScreenDiffListHeaderObdavia", resourceCulture);
            }
        }
        
        public static string MediaCompareScreenDisplayType {
            get {
                return ResourceManager.GetString("MediaCompareScreenDisplayType", resourceCulture);
            }
        }
        
        public static string MediaCompareScreenDisplayTypeAll {
            get {
                return ResourceManager.GetString("MediaCompareScreenDisplayTypeAll", resourceCulture);
            }
        }
        
        public static string MediaCompareScreenDisplayTypeDiffOnly {
            get {
                return ResourceManager.GetString("MediaCompareScreenDisplayTypeDiffOnly", resourceCulture);
            }
        }
        
        public static string MediaCompareScreenTitle {
            get {
                return ResourceManager.GetString("MediaCompareScreenTitle", resourceCulture);
            }
        }
        
        public static string MediaDetailClearSearchContentTooltip {
            get {
                return ResourceManager.GetString("MediaDetailClearSearchContentTooltip", resourceCulture);
            }
        }
        
        public static string MediaDetailClearSearchTooltip {
            get {
                return ResourceManager.GetString("MediaDetailClearSearchTooltip", resourceCulture);
            }
        }
        
        public static string MediaDetailExControlAdvanced {
            get {
                return ResourceManager.GetString("MediaDetailExControlAdvanced", resourceCulture);
            }
        }
        
        public static string MediaDetailExControlAdvancedCalibrationType {
            get {
                return ResourceManager.GetString("MediaDetailExControlAdvancedCalibrationType", resourceCulture);
            }
        }
        
        public static string MediaDetailExControlAdvancedCalibrationTypeBlackPaperPrintingWhiteFirst {
            get {
                return ResourceManager.GetString("MediaDetailExControlAdvancedCalibrationTypeBlackPaperPrintingWhiteFirst", resourceCulture);
            }
        }
        
        public static string MediaDetailExControlAdvancedCalibrationTypeGlossyPaper {
            get {
                return ResourceManager.GetString("MediaDetailExControlAdvancedCalibrationTypeGlossyPaper", resourceCulture);
            }
        }
        
        public static string MediaDetailExControlAdvancedCalibrationTypeGlossyPaperJapan {
            get {
                return ResourceManager.GetString("MediaDetailExControlAdvancedCalibrationTypeGlossyPaperJapan", resourceCulture);
            }
        }
        
        public static string MediaDetailExControlAdvancedCalibrationTypeMattePaper {
            get {
                return ResourceManager.GetString("MediaDetailExControlAdvancedCalibrationTypeMattePaper", resourceCulture);
            }
        }
        
        public static string MediaDetailExControlAdvancedCalibrationTypeMattePaperJapan {
            get {
                return ResourceManager.GetString("MediaDetailExControlAdvancedCalibrationTypeMattePaperJapan", resourceCulture);
            }
        }
        
        public static string MediaDetailExControlAdvancedCalibrationTypeMetallicPaperPrintingWhiteFirst {
            get {
                return ResourceManager.GetString("MediaDetailExControlAdvancedCalibrationTypeMetallicPaperPrintingWhiteFirst", resourceCulture);
            }
        }
        
        public static string MediaDetailExControlAdvancedCalibrationTypePlainPaper {
            get {
                return ResourceManager.GetString("MediaDetailExControlAdvancedCalibrationTypePlainPaper", resourceCulture);
            }
        }
        
        public static string MediaDetailExControlAdvancedCalibrationTypePlainPaperJapan {
            get {
                return ResourceManager.GetString("MediaDetailExControlAdvancedCalibrationTypePlainPaperJapan", resourceCulture);
            }
        }
        
        public static string MediaDetailExControlAdvancedCalibrationTypeTransparencyPrintingWhiteFirst {
            get {
                return ResourceManager.GetString("MediaDetailExControlAdvancedCalibrationTypeTransparencyPrintingWhiteFirst", resourceCulture);
            }
        }
        
        public static string MediaDetailExControlAdvancedEdgeSensitive {
            get {
                return ResourceManager.GetString("MediaDetailExControlAdvancedEdgeSensitive", resourceCulture);
            }
        }
        
        /// <summary>
        ///   取 MediaDetailExControlAdvancedSensitiveNo 的本地化字符串。
        /// </summary>
        public static string MediaDetailExControlAdvancedSensitiveNo {
            get {
                return ResourceManager.GetString("MediaDetailExControlAdvancedSensitiveNo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   取 MediaDetailExControlAdvancedSensitiveYes 的本地化字符串。
        /// </summary>
        public static string MediaDetailExControlAdvancedSensitiveYes {
            get {
                return ResourceManager.GetString("MediaDetailExControlAdvancedSensitiveYes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   取 MediaDetailExControlAdvancedSideSensitive 的本地化字符串。
        /// </summary>
        public static string MediaDetailExControlAdvancedSideSensitive {
            get {
                return ResourceManager.GetString("MediaDetailExControlAdvancedSideSensitive", resourceCulture);
            }
        }
        
        /// <summary>
        ///   取 MediaDetailExControlDescription 的本地化字符串。
        /// </summary>
        public static string MediaDetailExControlDescription {
            get {
                return ResourceManager.GetString("MediaDetailExControlDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   取 MediaDetailExControlPrinterProfile 的本地化字符串。
        /// </summary>
        public static string MediaDetailExControlPrinterProfile {
            get {
                return ResourceManager.GetString("MediaDetailExControlPrinterProfile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   取 MediaDetailExControlPrinterProfileBackSide 的本地化字符串。
        /// </summary>
        public static string MediaDetailExControlPrinterProfileBackSide {
            get {
                return ResourceManager.GetString("MediaDetailExControlPrinterProfileBackSide", resourceCulture);
            }
        }
        
        /// <summary>
        ///   取 MediaDetailExControlPrinterProfileFrontSide 的本地化字符串。
        /// </summary>
        public static string MediaDetailExControlPrinterProfileFrontSide {
            get {
                return ResourceManager.GetString("MediaDetailExControlPrinterProfileFrontSide", resourceCulture);
            }
        }
        
        /// <summary>
        ///   取 MediaDetailExControlPrinterProfileImages 的本地化字符串。
        /// </summary>
        public static string MediaDetailExControlPrinterProfileImages {
            get {
                return ResourceManager.GetString("MediaDetailExControlPrinterProfileImages", resourceCulture);
            }
        }
        
        /// <summary>
        ///   取 MediaDetailExControlPrinterProfileLineArt 的本地化字符串。
        /// </summary>
        public static string MediaDetailExControlPrinterProfileLineArt {
            get {
                return ResourceManager.GetString("MediaDetailExControlPrinterProfileLineArt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   取 MediaDetailExControlPrinterProfileSmoothShades 的本地化字符串。
        /// </summary>
        public static string MediaDetailExControlPrinterProfileSmoothShades {
            get {
                return ResourceManager.GetString("MediaDetailExControlPrinterProfileSmoothShades", resourceCulture);
            }
        }
        
        /// <summary>
        ///   取 MediaDetailExControlPrinterProfileText 的本地化字符串。
        /// </summary>
        public static string MediaDetailExControlPrinterProfileText {
            get {
                return ResourceManager.GetString("MediaDetailExControlPrinterProfileText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   取 MediaDetailExControlPrintRegistration 的本地化字符串。
        /// </summary>
        public static string MediaDetailExControlPrintRegistration {
            get {
                return ResourceManager.GetString("MediaDetailExControlPrintRegistration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   取 MediaDetailExControlPrintRegistration1SideAcrossPaperFeed 的本地化字符串。
        /// </summary>
        public static string MediaDetailExControlPrintRegistration1SideAcrossPaperFeed {
            get {
                return ResourceManager.GetString("MediaDetailExControlPrintRegistration1SideAcrossPaperFeed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   取 MediaDetailExControlPrintRegistration1SidePaperFeed 的本地化字符串。
        /// </summary>
        public static string MediaDetailExControlPrintRegistration1SidePaperFeed {
            get {
                return ResourceManager.GetString("MediaDetailExControlPrintRegistration1SidePaperFeed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   取 MediaDetailExControlPrintRegistrationBackSideAcrossFeedDirection 的本地化字符串。
        /// </summary>
        public static string MediaDetailExControlPrintRegistrationBackSideAcrossFeedDirection {
            get {
                return ResourceManager.GetString("MediaDetailExControlPrintRegistrationBackSideAcrossFeedDirection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   取 MediaDetailExControlPrintRegistrationBackSideFeedDirection 的本地化字符串。
        /// </summary>
        public static string MediaDetailExControlPrintRegistrationBackSideFeedDirection {
            get {
                return ResourceManager.GetString("MediaDetailExControlPrintRegistrationBackSideFeedDirection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   取 MediaDetailExControlPrintRegistrationFrontSideAcrossFeedDirection 的本地化字符串。
        /// </summary>
        public static string MediaDetailExControlPrintRegistrationFrontSideAcrossFeedDirection {
            get {
                return ResourceManager.GetString("MediaDetailExControlPrintRegistrationFrontSideAcrossFeedDirection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   取 MediaDetailExControlPrintRegistrationFrontSideFeedDirection 的本地化字符串。
        /// </summary>
        public static string MediaDetailExControlPrintRegistrationFrontSideFeedDirection {
            get {
                return ResourceManager.GetString("MediaDetailExControlPrintRegistrationFrontSideFeedDirection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   取 MediaDetailExControlPrintRegistrationLongDdgeBackSideFeedAcross 的本地化字符串。
        /// </summary>
        public static string MediaDetailExControlPrintRegistrationLongDdgeBackSideFeedAcross {
            get {
                return ResourceManager.GetString("MediaDetailExControlPrintRegistrationLongDdgeBackSideFeedAcross", resourceCulture);
            }
        }
        
        /// <summary>
        ///   取 MediaDetailExControlPrintRegistrationLongEdgeBindBackSideFeed 的本地化字符串。
        /// </summary>
        public static string MediaDetailExControlPrintRegistrationLongEdgeBindBackSideFeed {
            get {
                return ResourceManager.GetString("MediaDetailExControlPrintRegistrationLongEdgeBindBackSideFeed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   取 MediaDetailExControlPrintRegistrationLongEdgeFrontSideFeed 的本地化字符串。
        /// </summary>
        public static string MediaDetailExControlPrintRegistrationLongEdgeFrontSideFeed {
            get {
                return ResourceManager.GetString("MediaDetailExControlPrintRegistrationLongEdgeFrontSideFeed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   取 MediaDetailExControlPrintRegistrationLongEdgeFrontSideFeedAcross 的本地化字符串。
        /// </summary>
        public static string MediaDetailExControlPrintRegistrationLongEdgeFrontSideFeedAcross {
            get {
                return ResourceManager.GetString("MediaDetailExControlPrintRegistrationLongEdgeFrontSideFeedAcross", resourceCulture);
            }
        }
        
        /// <summary>
        ///   取 MediaDetailExControlPrintRegistrationPaperFeedInc 的本地化字符串。
        /// </summary>
        public static string MediaDetailExControlPrintRegistrationPaperFeedInc {
            get {
                return ResourceManager.GetString("MediaDetailExControlPrintRegistrationPaperFeedInc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   取 MediaDetailExControlPrintRegistrationPaperFeedMm 的本地化字符串。
        /// </summary>
        public static string MediaDetailExControlPrintRegistrationPaperFeedMm {
            get {
                return ResourceManager.GetString("MediaDetailExControlPrintRegistrationPaperFeedMm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   取 MediaDetailExControlPrintRegistrationShortEdgeBackSideFeed 的本地化字符串。
        /// </summary>
        public static string MediaDetailExControlPrintRegistrationShortEdgeBackSideFeed {
            get {
                return ResourceManager.GetString("MediaDetailExControlPrintRegistrationShortEdgeBackSideFeed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   取 MediaDetailExControlPrintRegistrationShortEdgeBackSideFeedAcross 的本地化字符串。
        /// </summary>
        public static string MediaDetailExControlPrintRegistrationShortEdgeBackSideFeedAcross {
            get {
                return ResourceManager.GetString("MediaDetailExControlPrintRegistrationShortEdgeBackSideFeedAcross", resourceCulture);
            }
        }
        
        /// <summary>
        ///   取 MediaDetailExControlPrintRegistrationShortEdgeBindFrontSideFeedAcross 的本地化字符串。
        /// </summary>
        public static string MediaDetailExControlPrintRegistrationShortEdgeBindFrontSideFeedAcross {
            get {
                return ResourceManager.GetString("MediaDetailExControlPrintRegistrationShortEdgeBindFrontSideFeedAcross", resourceCulture);
            }
        }
        
        /// <summary>
        ///   取 MediaDetailExControlPrintRegistratioShortEdgeFrontSideFeed 的本地化字符串。
        /// </summary>
        public static string MediaDetailExControlPrintRegistratioShortEdgeFrontSideFeed {
            get {
                return ResourceManager.GetString("MediaDetailExControlPrintRegistratioShortEdgeFrontSideFeed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   取 MediaDetailExControlTitle 的本地化字符串。
        /// </summary>
        public static string MediaDetailExControlTitle {
            get {
                return ResourceManager.GetString("MediaDetailExControlTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   取 MediaDetailInfoEditBtnContent 的本地化字符串。
        /// </summary>
        public static string MediaDetailInfoEditBtnContent {
            get {
                return ResourceManager.GetString("MediaDetailInfoEditBtnContent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   取 MediaDetailMediaCatalogApplyAutoPaperSelect 的本地化字符串。
        /// </summary>
        public static string MediaDetailMediaCatalogApplyAutoPaperSelect {
            get {
                return ResourceManager.GetString("MediaDetailMediaCatalogApplyAutoPaperSelect", resourceCulture);
            }
        }
        
        /// <summary>
        ///   取 MediaDetailMediaCatalogApplyAutoPaperSelectOff 的本地化字符串。
        /// </summary>
        public static string MediaDetailMediaCatalogApplyAutoPaperSelectOff {
            get {
                return ResourceManager.GetString("MediaDetailMediaCatalogApplyAutoPaperSelectOff", resourceCulture);
            }
        }
        
        /// <summary>
        ///   取 MediaDetailMediaCatalogApplyAutoPaperSelectOn 的本地化字符串。
        /// </summary>
        public static string MediaDetailMediaCatalogApplyAutoPaperSelectOn {
            get {
                return ResourceManager.GetString("MediaDetailMediaCatalogApplyAutoPaperSelectOn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   取 MediaDetailMediaCatalogApplyDuplex 的本地化字符串。
        /// </summary>
        public static string MediaDetailMediaCatalogApplyDuplex {
            get {
                return ResourceManager.GetString("MediaDetailMediaCatalogApplyDuplex", resourceCulture);
            }
        }
        
        /// <summary>
        ///   取 MediaDetailMediaCatalogApplyDuplexNo 的本地化字符串。
        /// </summary>
        public static string MediaDetailMediaCatalogApplyDuplexNo {
            get {
                return ResourceManager.GetString("MediaDetailMediaCatalogApplyDuplexNo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   取 MediaDetailMediaCatalogApplyDuplexYes 的本地化字符串。
        /// </summary>
        public static string MediaDetailMediaCatalogApplyDuplexYes {
            get {
                return ResourceManager.GetString("MediaDetailMediaCatalogApplyDuplexYes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   取 MediaDetailMediaCatalogCoatedPaperGloss 的本地化字符串。
        /// </summary>
        public static string MediaDetailMediaCatalogCoatedPaperGloss {
            get {
                return ResourceManager.GetString("MediaDetailMediaCatalogCoatedPaperGloss", resourceCulture);
            }
        }
        
        /// <summary>
        ///   取 MediaDetailMediaCatalogCoatedPaperMatt 的本地化字符串。
        /// </summary>
        public static string MediaDetailMediaCatalogCoatedPaperMatt {
            get {
                return ResourceManager.GetString("MediaDetailMediaCatalogCoatedPaperMatt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   取 MediaDetailMediaCatalogCoatedPaperNone 的本地化字符串。
        /// </summary>
        public static string MediaDetailMediaCatalogCoatedPaperNone {
            get {
                return ResourceManager.GetString("MediaDetailMediaCatalogCoatedPaperNone", resourceCulture);
            }
        }
        
        /// <summary>
        ///   取 MediaDetailMediaCatalogCoatedPaperStrong 的本地化字符串。
        /// </summary>
        public static string MediaDetailMediaCatalogCoatedPaperStrong {
            get {
                return ResourceManager.GetString("MediaDetailMediaCatalogCoatedPaperStrong", resourceCulture);
            }
        }
        
        /// <summary>
        ///   取 MediaDetailMediaCatalogCoatedPaperType 的本地化字符串。
        /// </summary>
        public static string MediaDetailMediaCatalogCoatedPaperType {
            get {
                return ResourceManager.GetString("MediaDetailMediaCatalogCoatedPaperType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   取 MediaDetailMediaCatalogColorLabel 的本地化字符串。
        /// </summary>
        public static string MediaDetailMediaCatalogColorLabel {
            get {
                return ResourceManager.GetString("MediaDetailMediaCatalogColorLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   取 MediaDetailMediaCatalogCustomSizeAcrossFeedDirection 的本地化字符串。
        /// </summary>
        public static string MediaDetailMediaCatalogCustomSizeAcrossFeedDirection {
            get {
                return ResourceManager.GetString("MediaDetailMediaCatalogCustomSizeAcrossFeedDirection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   取 MediaDetailMediaCatalogCustomSizeFeedDirection 的本地化字符串。
        /// </summary>
        public static string MediaDetailMediaCatalogCustomSizeFeedDirection {
            get {
                return ResourceManager.GetString("MediaDetailMediaCatalogCustomSizeFeedDirection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   取 MediaDetailMediaCatalogImagePositionHorizontal 的本地化字符串。
        /// </summary>
        public static string MediaDetailMediaCatalogImagePositionHorizontal {
            get {
                return ResourceManager.GetString("MediaDetailMediaCatalogImagePositionHorizontal", resourceCulture);
            }
        }
        
        /// <summary>
        ///   取 MediaDetailMediaCatalogImagePositionSide1 的本地化字符串。
        /// </summary>
        public static string MediaDetailMediaCatalogImagePositionSide1 {
            get {
                return ResourceManager.GetString("MediaDetailMediaCatalogImagePositionSide1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   取 MediaDetailMediaCatalogImagePositionVertical 的本地化字符串。
        /// </summary>
        public static string MediaDetailMediaCatalogImagePositionVertical {
            get {
                return ResourceManager.GetString("MediaDetailMediaCatalogImagePositionVertical", resourceCulture);
            }
        }
        
        /// <summary>
        ///   取 MediaDetailMediaCatalogMasterMediaName 的本地化字符串。
        /// </summary>
        public static string MediaDetailMediaCatalogMasterMediaName {
            get {
                return ResourceManager.GetString("MediaDetailMediaCatalogMasterMediaName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   取 MediaDetailMediaCatalogPapersBrandSerialNumber 的本地化字符串。
        /// </summary>
        public static string MediaDetailMediaCatalogPapersBrandSerialNumber {
            get {
                return ResourceManager.GetString("MediaDetailMediaCatalogPapersBrandSerialNumber", resourceCulture);
            }
        }
        
        /// <summary>
        ///   取 MediaDetailMediaCatalogPaperSize 的本地化字符串。
        /// </summary>
        public static string MediaDetailMediaCatalogPaperSize {
            get {
                return ResourceManager.GetString("MediaDetailMediaCatalogPaperSize", resourceCulture);
            }
        }
        
        /// <summary>
        ///   取 MediaDetailMediaCatalogPaperType 的本地化字符串。
        /// </summary>
        public static string MediaDetailMediaCatalogPaperType {
            get {
                return ResourceManager.GetString("MediaDetailMediaCatalogPaperType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   取 MediaDetailMediaCatalogPaperTypeNumberOfTabs 的本地化字符串。
        /// </summary>
        public static string MediaDetailMediaCatalogPaperTypeNumberOfTabs {
            get {
                return ResourceManager.GetString("MediaDetailMediaCatalogPaperTypeNumberOfTabs", resourceCulture);
            }
        }
        
        /// <summary>
        ///   取 MediaDetailMediaCatalogPaperTypeTabPosisionShift 的本地化字符串。
        /// </summary>
        public static string MediaDetailMediaCatalogPaperTypeTabPosisionShift {
            get {
                return ResourceManager.GetString("MediaDetailMediaCatalogPaperTypeTabPosisionShift", resourceCulture);
            }
        }
        
        /// <summary>
        ///   取 MediaDetailMediaCatalogPaperWeight 的本地化字符串。
        /// </summary>
        public static string MediaDetailMediaCatalogPaperWeight {
            get {
                return ResourceManager.GetString("MediaDetailMediaCatalogPaperWeight", resourceCulture);
            }
        }
        
        /// <summary>
        ///   取 MediaDetailMediaCatalogPrepunched 的本地化字符串。
        /// </summary>
        public static string MediaDetailMediaCatalogPrepunched {
            get {
                return ResourceManager.GetString("MediaDetailMediaCatalogPrepunched", resourceCulture);
            }
        }
        
        /// <summary>
        ///   取 MediaDetailMediaCatalogPrepunchedOff 的本地化字符串。
        /// </summary>
        public static string MediaDetailMediaCatalogPrepunchedOff {
            get {
                return ResourceManager.GetString("MediaDetailMediaCatalogPrepunchedOff", resourceCulture);
            }
        }
        
        /// <summary>
        ///   取 MediaDetailMediaCatalogPrepunchedOn 的本地化字符串。
        /// </summary>
        public static string MediaDetailMediaCatalogPrepunchedOn {
            get {
                return ResourceManager.GetString("MediaDetailMediaCatalogPrepunchedOn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   取 MediaDetailMediaCatalogTabPrintingMethod 的本地化字符串。
        /// </summary>
        public static string MediaDetailMediaCatalogTabPrintingMethod {
            get {
                return ResourceManager.GetString("MediaDetailMediaCatalogTabPrintingMethod", resourceCulture);
            }
        }
        
        /// <summary>
        ///   取 MediaDetailMediaCatalogTabPrintingMethodNone 的本地化字符串。
        /// </summary>
        public static string MediaDetailMediaCatalogTabPrintingMethodNone {
            get {
                return ResourceManager.GetString("MediaDetailMediaCatalogTabPrintingMethodNone", resourceCulture);
            }
        }
        
        /// <summary>
        ///   取 MediaDetailMediaCatalogTabPrintingMethodShift 的本地化字符串。
        /// </summary>
        public static string MediaDetailMediaCatalogTabPrintingMethodShift {
            get {
                return ResourceManager.GetString("MediaDetailMediaCatalogTabPrintingMethodShift", resourceCulture);
            }
        }
        
        /// <summary>
        ///   取 MediaDetailMediaCatalogTabPrintingMethodTextOnTab 的本地化字符串。
        /// </summary>
        public static string MediaDetailMediaCatalogTabPrintingMethodTextOnTab {
            get {
                return ResourceManager.GetString("MediaDetailMediaCatalogTabPrintingMethodTextOnTab", resourceCulture);
            }
        }
        
        /// <summary>
        ///   取 MediaDetailMediaCatalogTabPrintingMethodTextOnTabTabHeight 的本地化字符串。
        /// </summary>
        public static string MediaDetailMediaCatalogTabPrintingMethodTextOnTabTabHeight {
            get {
                return ResourceManager.GetString("MediaDetailMediaCatalogTabPrintingMethodTextOnTabTabHeight", resourceCulture);
            }
        }
        
        /// <summary>
        ///   取 MediaDetailMediaCatalogTabPrintingMethodTextOnTabTabWidth 的本地化字符串。
        /// </summary>
        public static string MediaDetailMediaCatalogTabPrintingMethodTextOnTabTabWidth {
            get {
                return ResourceManager.GetString("MediaDetailMediaCatalogTabPrintingMethodTextOnTabTabWidth", resourceCulture);
            }
        }
        
        /// <summary>
        ///   取 MediaDetailMediaCatalogTabPrintingMethodTextOnTabTopMargin 的本地化字符串。
        /// </summary>
        public static string MediaDetailMediaCatalogTabPrintingMethodTextOnTabTopMargin {
            get {
                return ResourceManager.GetString("MediaDetailMediaCatalogTabPrintingMethodTextOnTabTopMargin", resourceCulture);
            }
        }
        
        /// <summary>
        ///   取 MediaDetailMediaCatalogTexturedOrNot 的本地化字符串。
        /// </summary>
        public static string MediaDetailMediaCatalogTexturedOrNot {
            get {
                return ResourceManager.GetString("MediaDetailMediaCatalogTexturedOrNot", resourceCulture);
            }
        }
        
        /// <summary>
        ///   取 MediaDetailMediaCatalogTextureOff 的本地化字符串。
        /// </summary>
        public static string MediaDetailMediaCatalogTextureOff {
            get {
                return ResourceManager.GetString("MediaDetailMediaCatalogTextureOff", resourceCulture);
            }
        }
        
        /// <summary>
        ///   取 MediaDetailMediaCatalogTextureOn 的本地化字符串。
        /// </summary>
        public static string MediaDetailMediaCatalogTextureOn {
            get {
                return ResourceManager.GetString("MediaDetailMediaCatalogTextureOn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   取 MediaDetailMediaCatalogTitle 的本地化字符串。
        /// </summary>
        public static string MediaDetailMediaCatalogTitle {
            get {
                return ResourceManager.GetString("MediaDetailMediaCatalogTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   取 MediaDetailMediaCatalogUserMediaName 的本地化字符串。
        /// </summary>
        public static string MediaDetailMediaCatalogUserMediaName {
            get {
                return ResourceManager.GetString("MediaDetailMediaCatalogUserMediaName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   取 MediaDetailMediaCatalogUserSpecific1 的本地化字符串。
        /// </summary>
        public static string MediaDetailMediaCatalogUserSpecific1 {
            get {
                return ResourceManager.GetString("MediaDetailMediaCatalogUserSpecific1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   取 MediaDetailMediaCatalogUserSpecific2 的本地化字符串。
        /// </summary>
        public static string MediaDetailMediaCatalogUserSpecific2 {
            get {
                return ResourceManager.GetString("MediaDetailMediaCatalogUserSpecific2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   取 MediaDetailSearch 的本地化字符串。
        /// </summary>
        public static string MediaDetailSearch {
            get {
                return ResourceManager.GetString("MediaDetailSearch", resourceCulture);
            }
        }
        
        /// <summary>
        ///   取 MediaDetailTitle 的本地化字符串。
        /// </summary>
        public static string MediaDetailTitle {
            get {
                return ResourceManager.GetString("MediaDetailTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   取 MediaDisplaySettingScreenCheckAllCbbContent 的本地化字符串。
        /// </summary>
        public static string MediaDisplaySettingScreenCheckAllCbbContent {
            get {
                return ResourceManager.GetString("MediaDisplaySettingScreenCheckAllCbbContent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   取 MediaDisplaySettingScreenMessage 的本地化字符串。
        /// </summary>
        public static string MediaDisplaySettingScreenMessage {
            get {
                return ResourceManager.GetString("MediaDisplaySettingScreenMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   取 MediaDisplaySettingScreenTitle 的本地化字符串。
        /// </summary>
        public static string MediaDisplaySettingScreenTitle {
            get {
                return ResourceManager.GetString("MediaDisplaySettingScreenTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   取 MediaDownLoadScreenCategory 的本地化字符串。
        /// </summary>
        public static string MediaDownLoadScreenCategory {
            get {
                return ResourceManager.GetString("MediaDownLoadScreenCategory", resourceCulture);
            }
        }
        
        /// <summary>
        ///   取 MediaDownLoadScreenSearch 的本地化字符串。
        /// </summary>
        public static string MediaDownLoadScreenSearch {
            get {
                return ResourceManager.GetString("MediaDownLoadScreenSearch", resourceCulture);
            }
        }
        
        /// <summary>
        ///   取 MediaExportScreenExportFileFilter 的本地化字符串。
        /// </summary>
        public static string MediaExportScreenExportFileFilter {
            get {
                return ResourceManager.GetString("MediaExportScreenExportFileFilter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   取 MediaExportScreenTitle 的本地化字符串。
        /// </summary>
        public static string MediaExportScreenTitle {
            get {
                return ResourceManager.GetString("MediaExportScreenTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   取 MediaImportScreenImportFileFilter 的本地化字符串。
        /// </summary>
        public static string MediaImportScreenImportFileFilter {
            get {
                return ResourceManager.GetString("MediaImportScreenImportFileFilter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   取 MediaImportScreenTitle 的本地化字符串。
        /// </summary>
        public static string MediaImportScreenTitle {
            get {
                return ResourceManager.GetString("MediaImportScreenTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   取 MediaName 的本地化字符串。
        /// </summary>
        public static string MediaName {
            get {
                return ResourceManager.GetString("MediaName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   取 MediaSearchOptionScreenMessage 的本地化字符串。
        /// </summary>
        public static string MediaSearchOptionScreenMessage {
            get {
                return ResourceManager.GetString("MediaSearchOptionScreenMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   取 MediaSearchOptionScreenTitle 的本地化字符串。
        /// </summary>
        public static string MediaSearchOptionScreenTitle {
            get {
                return ResourceManager.GetString("MediaSearchOptionScreenTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   取 MediaStateCertified 的本地化字符串。
        /// </summary>
        public static string MediaStateCertified {
            get {
                return ResourceManager.GetString("MediaStateCertified", resourceCulture);
            }
        }
        
        /// <summary>
        ///   取 MediaStateInitialized 的本地化字符串。
        /// </summary>
        public static string MediaStateInitialized {
            get {
                return ResourceManager.GetString("MediaStateInitialized", resourceCulture);
            }
        }
        
        /// <summary>
        ///   取 MediaStateReleased 的本地化字符串。
        /// </summary>
        public static string MediaStateReleased {
            get {
                return ResourceManager.GetString("MediaStateReleased", resourceCulture);
            }
        }
        
        /// <summary>
        ///   取 MediaStateTesting 的本地化字符串。
        /// </summary>
        public static string MediaStateTesting {
            get {
                return ResourceManager.GetString("MediaStateTesting", resourceCulture);
            }
        }
        
        /// <summary>
        ///   取 Metallic 的本地化字符串。
        /// </summary>
        public static string Metallic {
            get {
                return ResourceManager.GetString("Metallic", resourceCulture);
            }
        }
        
        /// <summary>
        ///   取 obdavia_advanced_setting_first_0001 的本地化字符串。
        /// </summary>
        public static string obdavia_advanced_setting_first_0001 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_first_0001", resourceCulture);
            }
        }
        
        /// <summary>
        ///   取 obdavia_advanced_setting_first_0002 的本地化字符串。
        /// </summary>
        public static string obdavia_advanced_setting_first_0002 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_first_0002", resourceCulture);
            }
        }
        
        /// <summary>
        ///   取 obdavia_advanced_setting_first_0003 的本地化字符串。
        /// </summary>
        public static string obdavia_advanced_setting_first_0003 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_first_0003", resourceCulture);
            }
        }
        
        /// <summary>
        ///   取 obdavia_advanced_setting_guidance_0001 的本地化字符串。
        /// </summary>
        public static string obdavia_advanced_setting_guidance_0001 {
            get {
                return ResourceManager.GetString("obdavia_advanced_setting_guidance_0001", resourceCulture);
            }
        }
    }
}
