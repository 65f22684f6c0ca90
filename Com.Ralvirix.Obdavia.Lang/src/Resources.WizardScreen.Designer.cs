namespace Com.Ralvirix.Obdavia.Lang.Properties {
    public partial class Resources {
        
        public static string WizardScreenFusingReduceWrikle {
            get {
                return ResourceManager.GetString("WizardScreenFusingReduceWrikle", resourceCulture);
            }
        }
        
        public static string WizardScreenFusingTabTitle {
            get {
                return ResourceManager.GetString("WizardScreenFusingTabTitle", resourceCulture);
            }
        }
        
        public static string WizardScreenFusingUseSameValue {
            get {
                return ResourceManager.GetString("WizardScreenFusingUseSameValue", resourceCulture);
            }
        }
        
        public static string WizardScreenGeneralColor {
            get {
                return ResourceManager.GetString("WizardScreenGeneralColor", resourceCulture);
            }
        }
        
        public static string WizardScreenGeneralPaperSize {
            get {
                return ResourceManager.GetString("WizardScreenGeneralPaperSize", resourceCulture);
            }
        }
        
        public static string WizardScreenGeneralPaperSizeCustomSizeMainScan {
            get {
                return ResourceManager.GetString("WizardScreenGeneralPaperSizeCustomSizeMainScan", resourceCulture);
            }
        }
        
        public static string WizardScreenGeneralPaperSizeCustomSizeSubScan {
            get {
                return ResourceManager.GetString("WizardScreenGeneralPaperSizeCustomSizeSubScan", resourceCulture);
            }
        }
        
        public static string WizardScreenGeneralPaperSizeStandardSize {
            get {
                return ResourceManager.GetString("WizardScreenGeneralPaperSizeStandardSize", resourceCulture);
            }
        }
        
        public static string WizardScreenGeneralPaperTypeType {
            get {
                return ResourceManager.GetString("WizardScreenGeneralPaperTypeType", resourceCulture);
            }
        }
        
        public static string WizardScreenGeneralPaperTypeWeight {
            get {
                return ResourceManager.GetString("WizardScreenGeneralPaperTypeWeight", resourceCulture);
            }
        }
        
        public static string WizardScreenGeneralTabTitle {
            get {
                return ResourceManager.GetString("WizardScreenGeneralTabTitle", resourceCulture);
            }
        }
        
        public static string WizardScreenGeneralTextured {
            get {
                return ResourceManager.GetString("WizardScreenGeneralTextured", resourceCulture);
            }
        }
        
        public static string WizardScreenGeneralUserMediaName {
            get {
                return ResourceManager.GetString("WizardScreenGeneralUserMediaName", resourceCulture);
            }
        }
        
        public static string WizardScreenGuidline {
            get {
                return ResourceManager.GetString("WizardScreenGuidline", resourceCulture);
            }
        }
        
        public static string WizardScreenImageAdjustmentCalc {
            get {
                return ResourceManager.GetString("WizardScreenImageAdjustmentCalc", resourceCulture);
            }
        }
        
        public static string WizardScreenImageAdjustmentCaution1 {
            get {
                return ResourceManager.GetString("WizardScreenImageAdjustmentCaution1", resourceCulture);
            }
        }
        
        public static string WizardScreenImageAdjustmentCaution2 {
            get {
                return ResourceManager.GetString("WizardScreenImageAdjustmentCaution2", resourceCulture);
            }
        }
        
        public static string WizardScreenImageAdjustmentCaution3 {
            get {
                return ResourceManager.GetString("WizardScreenImageAdjustmentCaution3", resourceCulture);
            }
        }
        
        public static string WizardScreenImageAdjustmentDifferentialMode {
            get {
                return ResourceManager.GetString("WizardScreenImageAdjustmentDifferentialMode", resourceCulture);
            }
        }
        
        public static string WizardScreenImageAdjustmentGuide1 {
            get {
                return ResourceManager.GetString("WizardScreenImageAdjustmentGuide1", resourceCulture);
            }
        }
        
        public static string WizardScreenImageAdjustmentGuide2 {
            get {
                return ResourceManager.GetString("WizardScreenImageAdjustmentGuide2", resourceCulture);
            }
        }
        
        public static string WizardScreenImageAdjustmentGuide3 {
            get {
                return ResourceManager.GetString("WizardScreenImageAdjustmentGuide3", resourceCulture);
            }
        }
        
        public static string WizardScreenImageAdjustmentImagePosition {
            get {
                return ResourceManager.GetString("WizardScreenImageAdjustmentImagePosition", resourceCulture);
            }
        }
        
        public static string WizardScreenImageAdjustmentInputData {
            get {
                return ResourceManager.GetString("WizardScreenImageAdjustmentInputData", resourceCulture);
            }
        }
        
        public static string WizardScreenImageAdjustmentMeasurePointSetting {
            get {
                return ResourceManager.GetString("WizardScreenImageAdjustmentMeasurePointSetting", resourceCulture);
            }
        }
        
        public static string WizardScreenImageAdjustmentMediaLength {
            get {
                return ResourceManager.GetString("WizardScreenImageAdjustmentMediaLength", resourceCulture);
            }
        }
        
        public static string WizardScreenImageAdjustmentOriginalSize {
            get {
                return ResourceManager.GetString("WizardScreenImageAdjustmentOriginalSize", resourceCulture);
            }
        }
        
        public static string WizardScreenImageAdjustmentRestoreSetting {
            get {
                return ResourceManager.GetString("WizardScreenImageAdjustmentRestoreSetting", resourceCulture);
            }
        }
        
        public static string WizardScreenImageAdjustmentUnit {
            get {
                return ResourceManager.GetString("WizardScreenImageAdjustmentUnit", resourceCulture);
            }
        }
        
        public static string WizardScreenJamReductionPrintTestChartsBtnContent {
            get {
                return ResourceManager.GetString("WizardScreenJamReductionPrintTestChartsBtnContent", resourceCulture);
            }
        }
        
        public static string WizardScreenJamReductionTabTitle {
            get {
                return ResourceManager.GetString("WizardScreenJamReductionTabTitle", resourceCulture);
            }
        }
        
        public static string WizardScreenMagnificationFeedDirection {
            get {
                return ResourceManager.GetString("WizardScreenMagnificationFeedDirection", resourceCulture);
            }
        }
        
        public static string WizardScreenMagnificationPrintTestBtnContent {
            get {
                return ResourceManager.GetString("WizardScreenMagnificationPrintTestBtnContent", resourceCulture);
            }
        }
        
        public static string WizardScreenMagnificationSide1 {
            get {
                return ResourceManager.GetString("WizardScreenMagnificationSide1", resourceCulture);
            }
        }
        
        public static string WizardScreenMagnificationSide2 {
            get {
                return ResourceManager.GetString("WizardScreenMagnificationSide2", resourceCulture);
            }
        }
        
        public static string WizardScreenNextBtnContent {
            get {
                return ResourceManager.GetString("WizardScreenNextBtnContent", resourceCulture);
            }
        }
        
        public static string WizardScreenQuickCheckTabTitle {
            get {
                return ResourceManager.GetString("WizardScreenQuickCheckTabTitle", resourceCulture);
            }
        }
        
        public static string WizardScreenRegistrationImageMagnificationAdjustmentSlideA {
            get {
                return ResourceManager.GetString("WizardScreenRegistrationImageMagnificationAdjustmentSlideA", resourceCulture);
            }
        }
        
        public static string WizardScreenRegistrationImageMagnificationAdjustmentSlideB {
            get {
                return ResourceManager.GetString("WizardScreenRegistrationImageMagnificationAdjustmentSlideB", resourceCulture);
            }
        }
        
        public static string WizardScreenRegistrationImageMagnificationAdjustmentSlideC {
            get {
                return ResourceManager.GetString("WizardScreenRegistrationImageMagnificationAdjustmentSlideC", resourceCulture);
            }
        }
        
        public static string WizardScreenRegistrationImageMagnificationAdjustmentSlideD {
            get {
                return ResourceManager.GetString("WizardScreenRegistrationImageMagnificationAdjustmentSlideD", resourceCulture);
            }
        }
        
        public static string WizardScreenRegistrationImagePositionAdjustmentSlide1A {
            get {
                return ResourceManager.GetString("WizardScreenRegistrationImagePositionAdjustmentSlide1A", resourceCulture);
            }
        }
        
        public static string WizardScreenRegistrationImagePositionAdjustmentSlide1B {
            get {
                return ResourceManager.GetString("WizardScreenRegistrationImagePositionAdjustmentSlide1B", resourceCulture);
            }
        }
        
        public static string WizardScreenRegistrationImagePositionAdjustmentSlide1C {
            get {
                return ResourceManager.GetString("WizardScreenRegistrationImagePositionAdjustmentSlide1C", resourceCulture);
            }
        }
        
        public static string WizardScreenRegistrationImagePositionAdjustmentSlide1D {
            get {
                return ResourceManager.GetString("WizardScreenRegistrationImagePositionAdjustmentSlide1D", resourceCulture);
            }
        }
        
        public static string WizardScreenRegistrationPrintTestBtnContent {
            get {
                return ResourceManager.GetString("WizardScreenRegistrationPrintTestBtnContent", resourceCulture);
            }
        }
        
        public static string WizardScreenRegistrationTabTitle {
            get {
                return ResourceManager.GetString("WizardScreenRegistrationTabTitle", resourceCulture);
            }
        }
        
        public static string WizardScreenTitle {
            get {
                return ResourceManager.GetString("WizardScreenTitle", resourceCulture);
            }
        }
    }
}
