namespace Com.Ralvirix.Obdavia.Lang.Properties {
    /// <summary>
    ///   厳密に型指定されたリソース クラスです。文字列の検索などを行います。
    /// </summary>
    // このクラスは StronglyTypedResourceBuilder クラスが ResGen
    // または Visual Studio のようなツールを使用して自動生成されました。
    // メンバーを追加または削除するには、.ResX ファイルを編集して、/str オプションと共に
    // ResGen を実行し直すか、または VS プロジェクトをビルドし直します。
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public partial class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   このクラスで使用されているキャッシュされた ResourceManager インスタンスを返します。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Com.Ralvirix.Obdavia.Lang.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   リソースの検索に現在のスレッドの CurrentUICulture プロパティをオーバーライドします。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        public static string AboutThirdPartySoftware {
            get {
                return ResourceManager.GetString("AboutThirdPartySoftware", resourceCulture);
            }
        }
        
        public static string AboutVersionScreenCopyRight {
            get {
                return ResourceManager.GetString("AboutVersionScreenCopyRight", resourceCulture);
            }
        }
        
        public static string AboutVersionScreenTitle {
            get {
                return ResourceManager.GetString("AboutVersionScreenTitle", resourceCulture);
            }
        }
        
        public static string AccessCode {
            get {
                return ResourceManager.GetString("AccessCode", resourceCulture);
            }
        }
        
        public static string AccessCodeInputGuide {
            get {
                return ResourceManager.GetString("AccessCodeInputGuide", resourceCulture);
            }
        }
        
        public static string AccessCodeInputWindowTitle {
            get {
                return ResourceManager.GetString("AccessCodeInputWindowTitle", resourceCulture);
            }
        }
        
        public static string AdjustTimingContactTiming {
            get {
                return ResourceManager.GetString("AdjustTimingContactTiming", resourceCulture);
            }
        }
        
        public static string AdjustTimingContactTimingGapLarge {
            get {
                return ResourceManager.GetString("AdjustTimingContactTimingGapLarge", resourceCulture);
            }
        }
        
        public static string AdjustTimingContactTimingGapSmall {
            get {
                return ResourceManager.GetString("AdjustTimingContactTimingGapSmall", resourceCulture);
            }
        }
        
        public static string AdjustTimingContactTimingGapSmallLarge {
            get {
                return ResourceManager.GetString("AdjustTimingContactTimingGapSmallLarge", resourceCulture);
            }
        }
        
        public static string AdjustTimingDisengageTiming {
            get {
                return ResourceManager.GetString("AdjustTimingDisengageTiming", resourceCulture);
            }
        }
        
        public static string AdjustTimingDisengageTimingGapLarge {
            get {
                return ResourceManager.GetString("AdjustTimingDisengageTimingGapLarge", resourceCulture);
            }
        }
        
        public static string AdjustTimingDisengageTimingGapSmall {
            get {
                return ResourceManager.GetString("AdjustTimingDisengageTimingGapSmall", resourceCulture);
            }
        }
        
        public static string AdjustTimingDisengageTimingGapSmallLarge {
            get {
                return ResourceManager.GetString("AdjustTimingDisengageTimingGapSmallLarge", resourceCulture);
            }
        }
        
        public static string AdjustTimingTitle {
            get {
                return ResourceManager.GetString("AdjustTimingTitle", resourceCulture);
            }
        }
        
        public static string AdjustTonerAdhesionC {
            get {
                return ResourceManager.GetString("AdjustTonerAdhesionC", resourceCulture);
            }
        }
        
        public static string AdjustTonerAdhesionK {
            get {
                return ResourceManager.GetString("AdjustTonerAdhesionK", resourceCulture);
            }
        }
        
        public static string AdjustTonerAdhesionM {
            get {
                return ResourceManager.GetString("AdjustTonerAdhesionM", resourceCulture);
            }
        }
        
        public static string AdjustTonerAdhesionS {
            get {
                return ResourceManager.GetString("AdjustTonerAdhesionS", resourceCulture);
            }
        }
        
        public static string AdjustTonerAdhesionTitle {
            get {
                return ResourceManager.GetString("AdjustTonerAdhesionTitle", resourceCulture);
            }
        }
        
        public static string AdjustTonerAdhesionY {
            get {
                return ResourceManager.GetString("AdjustTonerAdhesionY", resourceCulture);
            }
        }
        
        public static string APP_A2_114_FixingTemSettingBW {
            get {
                return ResourceManager.GetString("APP_A2_114_FixingTemSettingBW", resourceCulture);
            }
        }
        
        public static string APP_A2_116_FixingTemSettingFC {
            get {
                return ResourceManager.GetString("APP_A2_116_FixingTemSettingFC", resourceCulture);
            }
        }
        
        public static string APP_AutoImagePositionAdjustmentGuidance {
            get {
                return ResourceManager.GetString("APP_AutoImagePositionAdjustmentGuidance", resourceCulture);
            }
        }
        
        public static string APP_AutoImagePositionAdjustmentResultConfirmationPrint {
            get {
                return ResourceManager.GetString("APP_AutoImagePositionAdjustmentResultConfirmationPrint", resourceCulture);
            }
        }
        
        public static string APP_AutoImagePositionAdjustmentResultGuidance {
            get {
                return ResourceManager.GetString("APP_AutoImagePositionAdjustmentResultGuidance", resourceCulture);
            }
        }
        
        public static string APP_AutoImagePositionAdjustmentResultTitle {
            get {
                return ResourceManager.GetString("APP_AutoImagePositionAdjustmentResultTitle", resourceCulture);
            }
        }
        
        public static string APP_AutoImagePositionAdjustmentResultValueAfterAdjustment {
            get {
                return ResourceManager.GetString("APP_AutoImagePositionAdjustmentResultValueAfterAdjustment", resourceCulture);
            }
        }
        
        public static string APP_AutoImagePositionAdjustmentResultValueBeforeAdjustment {
            get {
                return ResourceManager.GetString("APP_AutoImagePositionAdjustmentResultValueBeforeAdjustment", resourceCulture);
            }
        }
        
        public static string APP_AutoImagePositionAdjustmentTitle {
            get {
                return ResourceManager.GetString("APP_AutoImagePositionAdjustmentTitle", resourceCulture);
            }
        }
        
        public static string APP_ComparedItemSeparator {
            get {
                return ResourceManager.GetString("APP_ComparedItemSeparator", resourceCulture);
            }
        }
        
        public static string APP_ComparedOthersAreDiff {
            get {
                return ResourceManager.GetString("APP_ComparedOthersAreDiff", resourceCulture);
            }
        }
        
        public static string APP_ComparedOthersAreSame {
            get {
                return ResourceManager.GetString("APP_ComparedOthersAreSame", resourceCulture);
            }
        }
        
        public static string APP_ComparedOthersName {
            get {
                return ResourceManager.GetString("APP_ComparedOthersName", resourceCulture);
            }
        }
        
        public static string APP_ConfirmationPrintFrontSide {
            get {
                return ResourceManager.GetString("APP_ConfirmationPrintFrontSide", resourceCulture);
            }
        }
        
        public static string APP_ConfirmationPrintTwoSided {
            get {
                return ResourceManager.GetString("APP_ConfirmationPrintTwoSided", resourceCulture);
            }
        }
        
        public static string APP_CustomPaperId {
            get {
                return ResourceManager.GetString("APP_CustomPaperId", resourceCulture);
            }
        }
        
        public static string APP_DestinationEurope {
            get {
                return ResourceManager.GetString("APP_DestinationEurope", resourceCulture);
            }
        }
        
        public static string APP_DestinationJapan {
            get {
                return ResourceManager.GetString("APP_DestinationJapan", resourceCulture);
            }
        }
        
        public static string APP_DestinationNorthAmeria {
            get {
                return ResourceManager.GetString("APP_DestinationNorthAmeria", resourceCulture);
            }
        }
        
        public static string APP_DestinationNotSelected {
            get {
                return ResourceManager.GetString("APP_DestinationNotSelected", resourceCulture);
            }
        }
        
        public static string APP_DestinationTitle {
            get {
                return ResourceManager.GetString("APP_DestinationTitle", resourceCulture);
            }
        }
        
        public static string APP_DisplayUnit_gsm {
            get {
                return ResourceManager.GetString("APP_DisplayUnit_gsm", resourceCulture);
            }
        }
        
        public static string APP_DisplayUnitPAGE {
            get {
                return ResourceManager.GetString("APP_DisplayUnitPAGE", resourceCulture);
            }
        }
        
        public static string APP_DisplayUnitSEC {
            get {
                return ResourceManager.GetString("APP_DisplayUnitSEC", resourceCulture);
            }
        }
        
        public static string APP_DisplayUnitSTEP {
            get {
                return ResourceManager.GetString("APP_DisplayUnitSTEP", resourceCulture);
            }
        }
        
        public static string APP_DisplayUnitUM {
            get {
                return ResourceManager.GetString("APP_DisplayUnitUM", resourceCulture);
            }
        }
        
        public static string APP_Execute {
            get {
                return ResourceManager.GetString("APP_Execute", resourceCulture);
            }
        }
        
        public static string APP_ExplanationOfDefaultValue {
            get {
                return ResourceManager.GetString("APP_ExplanationOfDefaultValue", resourceCulture);
            }
        }
        
        public static string APP_FieryPassword {
            get {
                return ResourceManager.GetString("APP_FieryPassword", resourceCulture);
            }
        }
        
        public static string APP_FieryUserName {
            get {
                return ResourceManager.GetString("APP_FieryUserName", resourceCulture);
            }
        }
        
        public static string APP_FrontSideAdjustment {
            get {
                return ResourceManager.GetString("APP_FrontSideAdjustment", resourceCulture);
            }
        }
        
        public static string APP_MachineConnectionType {
            get {
                return ResourceManager.GetString("APP_MachineConnectionType", resourceCulture);
            }
        }
        
        public static string APP_MachineConnectionTypePrinterAndFiery {
            get {
                return ResourceManager.GetString("APP_MachineConnectionTypePrinterAndFiery", resourceCulture);
            }
        }
        
        public static string APP_MachineConnectionTypePrinterAndTotalFlow {
            get {
                return ResourceManager.GetString("APP_MachineConnectionTypePrinterAndTotalFlow", resourceCulture);
            }
        }
        
        public static string APP_MachineConnectionTypePrinterOnly {
            get {
                return ResourceManager.GetString("APP_MachineConnectionTypePrinterOnly", resourceCulture);
            }
        }
        
        public static string APP_MachineIpAddress {
            get {
                return ResourceManager.GetString("APP_MachineIpAddress", resourceCulture);
            }
        }
        
        public static string APP_MakerName {
            get {
                return ResourceManager.GetString("APP_MakerName", resourceCulture);
            }
        }
        
        public static string APP_MqpStatus {
            get {
                return ResourceManager.GetString("APP_MqpStatus", resourceCulture);
            }
        }
        
        public static string APP_MqpStatus_FromMaster {
            get {
                return ResourceManager.GetString("APP_MqpStatus_FromMaster", resourceCulture);
            }
        }
        
        public static string APP_MqpStatus_FromMaster_Edited {
            get {
                return ResourceManager.GetString("APP_MqpStatus_FromMaster_Edited", resourceCulture);
            }
        }
        
        public static string APP_MqpStatus_Master {
            get {
                return ResourceManager.GetString("APP_MqpStatus_Master", resourceCulture);
            }
        }
        
        public static string APP_MqpStatus_UserOriginal {
            get {
                return ResourceManager.GetString("APP_MqpStatus_UserOriginal", resourceCulture);
            }
        }
        
        public static string APP_NoCarbon {
            get {
                return ResourceManager.GetString("APP_NoCarbon", resourceCulture);
            }
        }
        
        public static string APP_PaperSizeCodeType_8point5x13point4SEF {
            get {
                return ResourceManager.GetString("APP_PaperSizeCodeType_8point5x13point4SEF", resourceCulture);
            }
        }
        
        public static string APP_PaperThickness {
            get {
                return ResourceManager.GetString("APP_PaperThickness", resourceCulture);
            }
        }
        
        public static string APP_PaperWeight0CodeType {
            get {
                return ResourceManager.GetString("APP_PaperWeight0CodeType", resourceCulture);
            }
        }
        
        public static string APP_PaperWeight1CodeType {
            get {
                return ResourceManager.GetString("APP_PaperWeight1CodeType", resourceCulture);
            }
        }
        
        public static string APP_PaperWeight2CodeType {
            get {
                return ResourceManager.GetString("APP_PaperWeight2CodeType", resourceCulture);
            }
        }
        
        public static string APP_PaperWeight3CodeType {
            get {
                return ResourceManager.GetString("APP_PaperWeight3CodeType", resourceCulture);
            }
        }
        
        public static string APP_PaperWeight4CodeType {
            get {
                return ResourceManager.GetString("APP_PaperWeight4CodeType", resourceCulture);
            }
        }
        
        public static string APP_PaperWeight5CodeType {
            get {
                return ResourceManager.GetString("APP_PaperWeight5CodeType", resourceCulture);
            }
        }
        
        public static string APP_PaperWeight6CodeType {
            get {
                return ResourceManager.GetString("APP_PaperWeight6CodeType", resourceCulture);
            }
        }
        
        public static string APP_PaperWeight7CodeType {
            get {
                return ResourceManager.GetString("APP_PaperWeight7CodeType", resourceCulture);
            }
        }
        
        public static string APP_PaperWeight8CodeType {
            get {
                return ResourceManager.GetString("APP_PaperWeight8CodeType", resourceCulture);
            }
        }
        
        public static string APP_PaperWeight9CodeType {
            get {
                return ResourceManager.GetString("APP_PaperWeight9CodeType", resourceCulture);
            }
        }
        
        public static string APP_RestartApplication {
            get {
                return ResourceManager.GetString("APP_RestartApplication", resourceCulture);
            }
        }
        
        public static string APP_T3_416_LineSpeedAdjustment {
            get {
                return ResourceManager.GetString("APP_T3_416_LineSpeedAdjustment", resourceCulture);
            }
        }
        
        public static string APP_T3_FixingSettingCommon {
            get {
                return ResourceManager.GetString("APP_T3_FixingSettingCommon", resourceCulture);
            }
        }
        
        public static string APP_T3_FixingSettingHighQuality {
            get {
                return ResourceManager.GetString("APP_T3_FixingSettingHighQuality", resourceCulture);
            }
        }
        
        public static string APP_T3_FixingSettingStandard {
            get {
                return ResourceManager.GetString("APP_T3_FixingSettingStandard", resourceCulture);
            }
        }
        
        public static string APP_TwoSidedAdjustment {
            get {
                return ResourceManager.GetString("APP_TwoSidedAdjustment", resourceCulture);
            }
        }
        
        public static string APP_TypesOfDFE {
            get {
                return ResourceManager.GetString("APP_TypesOfDFE", resourceCulture);
            }
        }
        
        public static string APP_TypesOfDFE_FieryDFE {
            get {
                return ResourceManager.GetString("APP_TypesOfDFE_FieryDFE", resourceCulture);
            }
        }
        
        public static string APP_TypesOfDFE_None {
            get {
                return ResourceManager.GetString("APP_TypesOfDFE_None", resourceCulture);
            }
        }
        
        public static string APP_TypesOfDFE_PrinectDFE {
            get {
                return ResourceManager.GetString("APP_TypesOfDFE_PrinectDFE", resourceCulture);
            }
        }
        
        public static string APP_TypesOfDFE_TotalFlowPrintServer {
            get {
                return ResourceManager.GetString("APP_TypesOfDFE_TotalFlowPrintServer", resourceCulture);
            }
        }
        
        public static string AuthorityAdmin {
            get {
                return ResourceManager.GetString("AuthorityAdmin", resourceCulture);
            }
        }
        
        public static string AuthorityOperator {
            get {
                return ResourceManager.GetString("AuthorityOperator", resourceCulture);
            }
        }
        
        public static string BackupDataWaitingMsg {
            get {
                return ResourceManager.GetString("BackupDataWaitingMsg", resourceCulture);
            }
        }
        
        public static string CancelBtnContent {
            get {
                return ResourceManager.GetString("CancelBtnContent", resourceCulture);
            }
        }
        
        public static string ClearFile {
            get {
                return ResourceManager.GetString("ClearFile", resourceCulture);
            }
        }
        
        public static string Color {
            get {
                return ResourceManager.GetString("Color", resourceCulture);
            }
        }
        
        public static string DataBackupScreenFillter {
            get {
                return ResourceManager.GetString("DataBackupScreenFillter", resourceCulture);
            }
        }
        
        public static string DataBackupScreenTitle {
            get {
                return ResourceManager.GetString("DataBackupScreenTitle", resourceCulture);
            }
        }
        
        public static string DataRestoreScreenFillter {
            get {
                return ResourceManager.GetString("DataRestoreScreenFillter", resourceCulture);
            }
        }
        
        public static string DataRestoreScreenTitle {
            get {
                return ResourceManager.GetString("DataRestoreScreenTitle", resourceCulture);
            }
        }
        
        public static string DataSynchSelectionScreenMachine {
            get {
                return ResourceManager.GetString("DataSynchSelectionScreenMachine", resourceCulture);
            }
        }
        
        public static string DataSynchSelectionScreenMediaDetailDisplay {
            get {
                return ResourceManager.GetString("DataSynchSelectionScreenMediaDetailDisplay", resourceCulture);
            }
        }
        
        public static string DataSynchSelectionScreenMediaGroup {
            get {
                return ResourceManager.GetString("DataSynchSelectionScreenMediaGroup", resourceCulture);
            }
        }
        
        public static string DataSynchSelectionScreenMediaMediaName {
            get {
                return ResourceManager.GetString("DataSynchSelectionScreenMediaMediaName", resourceCulture);
            }
        }
        
        public static string DataSynchSelectionScreenSyncBtnContent {
            get {
                return ResourceManager.GetString("DataSynchSelectionScreenSyncBtnContent", resourceCulture);
            }
        }
        
        public static string DataSynchSelectionScreenTitle {
            get {
                return ResourceManager.GetString("DataSynchSelectionScreenTitle", resourceCulture);
            }
        }
        
        public static string DataSynchSelectionScreenTool {
            get {
                return ResourceManager.GetString("DataSynchSelectionScreenTool", resourceCulture);
            }
        }
        
        public static string DisplayUnitDEG {
            get {
                return ResourceManager.GetString("DisplayUnitDEG", resourceCulture);
            }
        }
        
        public static string DisplayUnitKV {
            get {
                return ResourceManager.GetString("DisplayUnitKV", resourceCulture);
            }
        }
        
        public static string DisplayUnitMA {
            get {
                return ResourceManager.GetString("DisplayUnitMA", resourceCulture);
            }
        }
        
        public static string DisplayUnitMINUS_KV {
            get {
                return ResourceManager.GetString("DisplayUnitMINUS_KV", resourceCulture);
            }
        }
        
        public static string DisplayUnitMM {
            get {
                return ResourceManager.GetString("DisplayUnitMM", resourceCulture);
            }
        }
        
        public static string DisplayUnitMSEC {
            get {
                return ResourceManager.GetString("DisplayUnitMSEC", resourceCulture);
            }
        }
        
        public static string DisplayUnitPACENT {
            get {
                return ResourceManager.GetString("DisplayUnitPACENT", resourceCulture);
            }
        }
        
        public static string DoanloadedItemCount {
            get {
                return ResourceManager.GetString("DoanloadedItemCount", resourceCulture);
            }
        }
        
        public static string EnableSynchronize {
            get {
                return ResourceManager.GetString("EnableSynchronize", resourceCulture);
            }
        }
        
        public static string Envelope {
            get {
                return ResourceManager.GetString("Envelope", resourceCulture);
            }
        }
        
        public static string FilterScreenSearchResultNa {
            get {
                return ResourceManager.GetString("FilterScreenSearchResultNa", resourceCulture);
            }
        }
        
        public static string FoldAdjustmentDoubleParallelFoldFeedDirectionS1 {
            get {
                return ResourceManager.GetString("FoldAdjustmentDoubleParallelFoldFeedDirectionS1", resourceCulture);
            }
        }
        
        public static string FoldAdjustmentDoubleParallelFoldFeedDirectionS2 {
            get {
                return ResourceManager.GetString("FoldAdjustmentDoubleParallelFoldFeedDirectionS2", resourceCulture);
            }
        }
        
        public static string FoldAdjustmentDoubleParallelFoldTitle {
            get {
                return ResourceManager.GetString("FoldAdjustmentDoubleParallelFoldTitle", resourceCulture);
            }
        }
        
        public static string FoldAdjustmentGateFoldFeedDirectionL3 {
            get {
                return ResourceManager.GetString("FoldAdjustmentGateFoldFeedDirectionL3", resourceCulture);
            }
        }
        
        public static string FoldAdjustmentGateFoldFeedDirectionS1 {
            get {
                return ResourceManager.GetString("FoldAdjustmentGateFoldFeedDirectionS1", resourceCulture);
            }
        }
        
        public static string FoldAdjustmentGateFoldFeedDirectionS2 {
            get {
                return ResourceManager.GetString("FoldAdjustmentGateFoldFeedDirectionS2", resourceCulture);
            }
        }
        
        public static string FoldAdjustmentGateFoldTitle {
            get {
                return ResourceManager.GetString("FoldAdjustmentGateFoldTitle", resourceCulture);
            }
        }
        
        public static string FoldAdjustmentHalfFoldFeedDirectionS {
            get {
                return ResourceManager.GetString("FoldAdjustmentHalfFoldFeedDirectionS", resourceCulture);
            }
        }
        
        public static string FoldAdjustmentHalfFoldTitle {
            get {
                return ResourceManager.GetString("FoldAdjustmentHalfFoldTitle", resourceCulture);
            }
        }
        
        public static string FoldAdjustmentLetterFeedDirection1 {
            get {
                return ResourceManager.GetString("FoldAdjustmentLetterFeedDirection1", resourceCulture);
            }
        }
        
        public static string FoldAdjustmentLetterFeedDirection2 {
            get {
                return ResourceManager.GetString("FoldAdjustmentLetterFeedDirection2", resourceCulture);
            }
        }
        
        public static string FoldAdjustmentLetterFoldInTitle {
            get {
                return ResourceManager.GetString("FoldAdjustmentLetterFoldInTitle", resourceCulture);
            }
        }
        
        public static string FoldAdjustmentLetterFoldOutFeedDirection1 {
            get {
                return ResourceManager.GetString("FoldAdjustmentLetterFoldOutFeedDirection1", resourceCulture);
            }
        }
        
        public static string FoldAdjustmentLetterFoldOutFeedDirection2 {
            get {
                return ResourceManager.GetString("FoldAdjustmentLetterFoldOutFeedDirection2", resourceCulture);
            }
        }
        
        public static string FoldAdjustmentLetterFoldOutTitle {
            get {
                return ResourceManager.GetString("FoldAdjustmentLetterFoldOutTitle", resourceCulture);
            }
        }
        
        public static string FoldAdjustmentZFoldFeedDirection1 {
            get {
                return ResourceManager.GetString("FoldAdjustmentZFoldFeedDirection1", resourceCulture);
            }
        }
        
        public static string FoldAdjustmentZFoldFeedDirection2 {
            get {
                return ResourceManager.GetString("FoldAdjustmentZFoldFeedDirection2", resourceCulture);
            }
        }
        
        public static string FoldAdjustmentZFoldTitle {
            get {
                return ResourceManager.GetString("FoldAdjustmentZFoldTitle", resourceCulture);
            }
        }
        
        public static string FusingHeatRollerTempBackAndWhite {
            get {
                return ResourceManager.GetString("FusingHeatRollerTempBackAndWhite", resourceCulture);
            }
        }
        
        public static string FusingHeatRollerTempFullColor {
            get {
                return ResourceManager.GetString("FusingHeatRollerTempFullColor", resourceCulture);
            }
        }
        
        public static string FusingHeatRollerTempHeatRollerBWFC {
            get {
                return ResourceManager.GetString("FusingHeatRollerTempHeatRollerBWFC", resourceCulture);
            }
        }
        
        public static string FusingHeatRollerTempHeatRollerBWFCHQ {
            get {
                return ResourceManager.GetString("FusingHeatRollerTempHeatRollerBWFCHQ", resourceCulture);
            }
        }
        
        public static string FusingHeatRollerTempHeatRollerFCSS {
            get {
                return ResourceManager.GetString("FusingHeatRollerTempHeatRollerFCSS", resourceCulture);
            }
        }
        
        public static string FusingHeatRollerTempHeatRollerFCSSHQ {
            get {
                return ResourceManager.GetString("FusingHeatRollerTempHeatRollerFCSSHQ", resourceCulture);
            }
        }
        
        public static string FusingHeatRollerTempTitle {
            get {
                return ResourceManager.GetString("FusingHeatRollerTempTitle", resourceCulture);
            }
        }
        
        public static string FusingPressureRollerTempBW {
            get {
                return ResourceManager.GetString("FusingPressureRollerTempBW", resourceCulture);
            }
        }
        
        public static string FusingPressureRollerTempBWFC {
            get {
                return ResourceManager.GetString("FusingPressureRollerTempBWFC", resourceCulture);
            }
        }
        
        public static string FusingPressureRollerTempFC {
            get {
                return ResourceManager.GetString("FusingPressureRollerTempFC", resourceCulture);
            }
        }
        
        public static string FusingPressureRollerTempFCSS {
            get {
                return ResourceManager.GetString("FusingPressureRollerTempFCSS", resourceCulture);
            }
        }
        
        public static string FusingPressureRollerTempTitle {
            get {
                return ResourceManager.GetString("FusingPressureRollerTempTitle", resourceCulture);
            }
        }
        
        public static string HalfSize_Hyphen {
            get {
                return ResourceManager.GetString("HalfSize_Hyphen", resourceCulture);
            }
        }
        
        public static string HelpBtnTooltip {
            get {
                return ResourceManager.GetString("HelpBtnTooltip", resourceCulture);
            }
        }
        
        public static string Id {
            get {
                return ResourceManager.GetString("Id", resourceCulture);
            }
        }
        
        public static string ImageMagnificationAdjustmentPrintTestChartsButton {
            get {
                return ResourceManager.GetString("ImageMagnificationAdjustmentPrintTestChartsButton", resourceCulture);
            }
        }
        
        public static string ImageMagnificationAdjustmentSlideA {
            get {
                return ResourceManager.GetString("ImageMagnificationAdjustmentSlideA", resourceCulture);
            }
        }
        
        public static string ImageMagnificationAdjustmentSlideB {
            get {
                return ResourceManager.GetString("ImageMagnificationAdjustmentSlideB", resourceCulture);
            }
        }
        
        public static string ImageMagnificationAdjustmentSlideC {
            get {
                return ResourceManager.GetString("ImageMagnificationAdjustmentSlideC", resourceCulture);
            }
        }
        
        public static string ImageMagnificationAdjustmentSlideD {
            get {
                return ResourceManager.GetString("ImageMagnificationAdjustmentSlideD", resourceCulture);
            }
        }
        
        public static string ImageMagnificationAdjustmentTitle {
            get {
                return ResourceManager.GetString("ImageMagnificationAdjustmentTitle", resourceCulture);
            }
        }
        
        public static string ImageMaskWithAdjustmentEraseMarginLeadingEdgeBwFc {
            get {
                return ResourceManager.GetString("ImageMaskWithAdjustmentEraseMarginLeadingEdgeBwFc", resourceCulture);
            }
        }
        
        public static string ImageMaskWithAdjustmentEraseMarginLeadingEdgeFcsS {
            get {
                return ResourceManager.GetString("ImageMaskWithAdjustmentEraseMarginLeadingEdgeFcsS", resourceCulture);
            }
        }
        
        public static string ImageMaskWithAdjustmentEraseMarginTrailingEdgeBwFc {
            get {
                return ResourceManager.GetString("ImageMaskWithAdjustmentEraseMarginTrailingEdgeBwFc", resourceCulture);
            }
        }
        
        public static string ImageMaskWithAdjustmentEraseMarginTrailingEdgeFcsS {
            get {
                return ResourceManager.GetString("ImageMaskWithAdjustmentEraseMarginTrailingEdgeFcsS", resourceCulture);
            }
        }
        
        public static string ImageMaskWithAdjustmentStringLeadingEdge {
            get {
                return ResourceManager.GetString("ImageMaskWithAdjustmentStringLeadingEdge", resourceCulture);
            }
        }
        
        public static string ImageMaskWithAdjustmentStringTrailingEdge {
            get {
                return ResourceManager.GetString("ImageMaskWithAdjustmentStringTrailingEdge", resourceCulture);
            }
        }
        
        public static string ImageMaskWithAdjustmentTitle {
            get {
                return ResourceManager.GetString("ImageMaskWithAdjustmentTitle", resourceCulture);
            }
        }
        
        public static string ImagePositionAdjustmentPrintTestChartsButton {
            get {
                return ResourceManager.GetString("ImagePositionAdjustmentPrintTestChartsButton", resourceCulture);
            }
        }
        
        public static string ImagePositionAdjustmentSlide1A {
            get {
                return ResourceManager.GetString("ImagePositionAdjustmentSlide1A", resourceCulture);
            }
        }
        
        public static string ImagePositionAdjustmentSlide1B {
            get {
                return ResourceManager.GetString("ImagePositionAdjustmentSlide1B", resourceCulture);
            }
        }
        
        public static string ImagePositionAdjustmentSlide1C {
            get {
                return ResourceManager.GetString("ImagePositionAdjustmentSlide1C", resourceCulture);
            }
        }
        
        public static string ImagePositionAdjustmentSlide1D {
            get {
                return ResourceManager.GetString("ImagePositionAdjustmentSlide1D", resourceCulture);
            }
        }
        
        public static string ImagePositionAdjustmentTitle {
            get {
                return ResourceManager.GetString("ImagePositionAdjustmentTitle", resourceCulture);
            }
        }
        
        public static string ImageQualityAdjustment1AdjustAddingFusingTemperature {
            get {
                return ResourceManager.GetString("ImageQualityAdjustment1AdjustAddingFusingTemperature", resourceCulture);
            }
        }
        
        public static string ImageQualityAdjustment1FisingNipWidthBwFc {
            get {
                return ResourceManager.GetString("ImageQualityAdjustment1FisingNipWidthBwFc", resourceCulture);
            }
        }
        
        public static string ImageQualityAdjustment1FisingNipWidthFcsS {
            get {
                return ResourceManager.GetString("ImageQualityAdjustment1FisingNipWidthFcsS", resourceCulture);
            }
        }
        
        public static string ImageQualityAdjustment1FusingNipWidth {
            get {
                return ResourceManager.GetString("ImageQualityAdjustment1FusingNipWidth", resourceCulture);
            }
        }
        
        public static string ImageQualityAdjustment1PaperTransferSpeed {
            get {
                return ResourceManager.GetString("ImageQualityAdjustment1PaperTransferSpeed", resourceCulture);
            }
        }
        
        public static string ImageQualityAdjustment1Temperature1BwFc {
            get {
                return ResourceManager.GetString("ImageQualityAdjustment1Temperature1BwFc", resourceCulture);
            }
        }
        
        public static string ImageQualityAdjustment1Temperature1BwFcHq {
            get {
                return ResourceManager.GetString("ImageQualityAdjustment1Temperature1BwFcHq", resourceCulture);
            }
        }
        
        public static string ImageQualityAdjustment1Temperature1FcsSHq {
            get {
                return ResourceManager.GetString("ImageQualityAdjustment1Temperature1FcsSHq", resourceCulture);
            }
        }
        
        public static string ImageQualityAdjustment1Temperature1FscS {
            get {
                return ResourceManager.GetString("ImageQualityAdjustment1Temperature1FscS", resourceCulture);
            }
        }
        
        public static string ImageQualityAdjustment1Temperature2BwFc {
            get {
                return ResourceManager.GetString("ImageQualityAdjustment1Temperature2BwFc", resourceCulture);
            }
        }
        
        public static string ImageQualityAdjustment1Temperature2BwFcHq {
            get {
                return ResourceManager.GetString("ImageQualityAdjustment1Temperature2BwFcHq", resourceCulture);
            }
        }
        
        public static string ImageQualityAdjustment1Temperature2FcsSHq {
            get {
                return ResourceManager.GetString("ImageQualityAdjustment1Temperature2FcsSHq", resourceCulture);
            }
        }
        
        public static string ImageQualityAdjustment1Temperature2FscS {
            get {
                return ResourceManager.GetString("ImageQualityAdjustment1Temperature2FscS", resourceCulture);
            }
        }
        
        public static string ImageQualityAdjustment1Title {
            get {
                return ResourceManager.GetString("ImageQualityAdjustment1Title", resourceCulture);
            }
        }
    }
}
