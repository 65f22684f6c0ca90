namespace Com.Ralvirix.Obdavia.Lang.Properties {
    public partial class Resources {

        public static string PaperTransferTexturedPaperVoltageFCSide2 {
            get {
                return ResourceManager.GetString("PaperTransferTexturedPaperVoltageFCSide2", resourceCulture);
            }
        }
        
        public static string PaperTransferTexturedPaperVoltageSSide1 {
            get {
                return ResourceManager.GetString("PaperTransferTexturedPaperVoltageSSide1", resourceCulture);
            }
        }
        
        public static string PaperTransferTexturedPaperVoltageSSide2 {
            get {
                return ResourceManager.GetString("PaperTransferTexturedPaperVoltageSSide2", resourceCulture);
            }
        }
        
        public static string PaperTransferTexturedPaperVoltageTitle {
            get {
                return ResourceManager.GetString("PaperTransferTexturedPaperVoltageTitle", resourceCulture);
            }
        }
        
        public static string PaperType {
            get {
                return ResourceManager.GetString("PaperType", resourceCulture);
            }
        }
        
        public static string PaperWeight {
            get {
                return ResourceManager.GetString("PaperWeight", resourceCulture);
            }
        }
        
        public static string PaperWeight1CodeType {
            get {
                return ResourceManager.GetString("PaperWeight1CodeType", resourceCulture);
            }
        }
        
        public static string PaperWeight2CodeType {
            get {
                return ResourceManager.GetString("PaperWeight2CodeType", resourceCulture);
            }
        }
        
        public static string PaperWeight3CodeType {
            get {
                return ResourceManager.GetString("PaperWeight3CodeType", resourceCulture);
            }
        }
        
        public static string PaperWeight4CodeType {
            get {
                return ResourceManager.GetString("PaperWeight4CodeType", resourceCulture);
            }
        }
        
        public static string PaperWeight5CodeType {
            get {
                return ResourceManager.GetString("PaperWeight5CodeType", resourceCulture);
            }
        }
        
        public static string PaperWeight6CodeType {
            get {
                return ResourceManager.GetString("PaperWeight6CodeType", resourceCulture);
            }
        }
        
        public static string PaperWeight7CodeType {
            get {
                return ResourceManager.GetString("PaperWeight7CodeType", resourceCulture);
            }
        }
        
        public static string PaperWeight8CodeType {
            get {
                return ResourceManager.GetString("PaperWeight8CodeType", resourceCulture);
            }
        }
        
        public static string PaperWeight9CodeType {
            get {
                return ResourceManager.GetString("PaperWeight9CodeType", resourceCulture);
            }
        }
        
        public static string PasswordChangeScreenChangeBtnContent {
            get {
                return ResourceManager.GetString("PasswordChangeScreenChangeBtnContent", resourceCulture);
            }
        }
        
        public static string PasswordChangeScreenNewPassword {
            get {
                return ResourceManager.GetString("PasswordChangeScreenNewPassword", resourceCulture);
            }
        }
        
        public static string PasswordChangeScreenNewPasswordForConfirm {
            get {
                return ResourceManager.GetString("PasswordChangeScreenNewPasswordForConfirm", resourceCulture);
            }
        }
        
        public static string PasswordChangeScreenOldPassword {
            get {
                return ResourceManager.GetString("PasswordChangeScreenOldPassword", resourceCulture);
            }
        }
        
        public static string PasswordChangeScreenTitle {
            get {
                return ResourceManager.GetString("PasswordChangeScreenTitle", resourceCulture);
            }
        }
        
        public static string PasswordChangeScreenUserName {
            get {
                return ResourceManager.GetString("PasswordChangeScreenUserName", resourceCulture);
            }
        }
        
        public static string Plain {
            get {
                return ResourceManager.GetString("Plain", resourceCulture);
            }
        }
        
        public static string Portrait {
            get {
                return ResourceManager.GetString("Portrait", resourceCulture);
            }
        }
        
        public static string Prepunched {
            get {
                return ResourceManager.GetString("Prepunched", resourceCulture);
            }
        }
        
        public static string PrintedPaper {
            get {
                return ResourceManager.GetString("PrintedPaper", resourceCulture);
            }
        }
        
        public static string PrintTestPreviewImageAddScreenAddBtnContent {
            get {
                return ResourceManager.GetString("PrintTestPreviewImageAddScreenAddBtnContent", resourceCulture);
            }
        }
        
        public static string PrintTestPreviewImageAddScreenPrintTestName {
            get {
                return ResourceManager.GetString("PrintTestPreviewImageAddScreenPrintTestName", resourceCulture);
            }
        }
        
        public static string PrintTestPreviewImageAddScreenSelectionBtnContent {
            get {
                return ResourceManager.GetString("PrintTestPreviewImageAddScreenSelectionBtnContent", resourceCulture);
            }
        }
        
        public static string PrintTestPreviewImageAddScreenSelectionFile {
            get {
                return ResourceManager.GetString("PrintTestPreviewImageAddScreenSelectionFile", resourceCulture);
            }
        }
        
        public static string PrintTestPreviewImageAddScreenTitle {
            get {
                return ResourceManager.GetString("PrintTestPreviewImageAddScreenTitle", resourceCulture);
            }
        }
        
        public static string PrintTestPreviewImageChangeScreenTitle {
            get {
                return ResourceManager.GetString("PrintTestPreviewImageChangeScreenTitle", resourceCulture);
            }
        }
        
        public static string PrintTestPreviewScreenSelectedChart {
            get {
                return ResourceManager.GetString("PrintTestPreviewScreenSelectedChart", resourceCulture);
            }
        }
        
        public static string PrintTestPreviewScreenSelectPreviewImageBtnContent {
            get {
                return ResourceManager.GetString("PrintTestPreviewScreenSelectPreviewImageBtnContent", resourceCulture);
            }
        }
        
        public static string PrintTestPreviewScreenUseDFEChart {
            get {
                return ResourceManager.GetString("PrintTestPreviewScreenUseDFEChart", resourceCulture);
            }
        }
        
        public static string PrintTestPreviewScreenUsePDF {
            get {
                return ResourceManager.GetString("PrintTestPreviewScreenUsePDF", resourceCulture);
            }
        }
        
        public static string PrintTestSettingScreenAddBtnTooltip {
            get {
                return ResourceManager.GetString("PrintTestSettingScreenAddBtnTooltip", resourceCulture);
            }
        }
        
        public static string PrintTestSettingScreenChangeBtnTooltip {
            get {
                return ResourceManager.GetString("PrintTestSettingScreenChangeBtnTooltip", resourceCulture);
            }
        }
        
        public static string PrintTestSettingScreenDeleteBtnTooltip {
            get {
                return ResourceManager.GetString("PrintTestSettingScreenDeleteBtnTooltip", resourceCulture);
            }
        }
        
        public static string PrintTestSettingScreenPage {
            get {
                return ResourceManager.GetString("PrintTestSettingScreenPage", resourceCulture);
            }
        }
        
        public static string PrintTestSettingScreenSize {
            get {
                return ResourceManager.GetString("PrintTestSettingScreenSize", resourceCulture);
            }
        }
        
        public static string PrintTestSettingScreenTestChartName {
            get {
                return ResourceManager.GetString("PrintTestSettingScreenTestChartName", resourceCulture);
            }
        }
        
        public static string PrintTestSettingScreenTitle {
            get {
                return ResourceManager.GetString("PrintTestSettingScreenTitle", resourceCulture);
            }
        }
        
        public static string PrintTestSettingScreenType {
            get {
                return ResourceManager.GetString("PrintTestSettingScreenType", resourceCulture);
            }
        }
        
        public static string PrintTestSettingScreenTypePreset {
            get {
                return ResourceManager.GetString("PrintTestSettingScreenTypePreset", resourceCulture);
            }
        }
        
        public static string PrintTestSettingScreenTypeUserSetting {
            get {
                return ResourceManager.GetString("PrintTestSettingScreenTypeUserSetting", resourceCulture);
            }
        }
        
        public static string ProductionName {
            get {
                return ResourceManager.GetString("ProductionName", resourceCulture);
            }
        }
        
        public static string ProductivityInitialCPMSettingBWFC {
            get {
                return ResourceManager.GetString("ProductivityInitialCPMSettingBWFC", resourceCulture);
            }
        }
        
        public static string ProductivityInitialCPMSettingBWFCHQ {
            get {
                return ResourceManager.GetString("ProductivityInitialCPMSettingBWFCHQ", resourceCulture);
            }
        }
        
        public static string ProductivityInitialCPMSettingFCSS {
            get {
                return ResourceManager.GetString("ProductivityInitialCPMSettingFCSS", resourceCulture);
            }
        }
        
        public static string ProductivityInitialCPMSettingFCSSHQ {
            get {
                return ResourceManager.GetString("ProductivityInitialCPMSettingFCSSHQ", resourceCulture);
            }
        }
        
        public static string ProductivityInitialCPMSettingLowTempBWFC {
            get {
                return ResourceManager.GetString("ProductivityInitialCPMSettingLowTempBWFC", resourceCulture);
            }
        }
        
        public static string ProductivityInitialCPMSettingLowTempBWFCHQ {
            get {
                return ResourceManager.GetString("ProductivityInitialCPMSettingLowTempBWFCHQ", resourceCulture);
            }
        }
        
        public static string ProductivityInitialCPMSettingLowTempFCSS {
            get {
                return ResourceManager.GetString("ProductivityInitialCPMSettingLowTempFCSS", resourceCulture);
            }
        }
        
        public static string ProductivityInitialCPMSettingLowTempFCSSHQ {
            get {
                return ResourceManager.GetString("ProductivityInitialCPMSettingLowTempFCSSHQ", resourceCulture);
            }
        }
        
        public static string ProductivityInitialCPMSettingLowTempSide1 {
            get {
                return ResourceManager.GetString("ProductivityInitialCPMSettingLowTempSide1", resourceCulture);
            }
        }
        
        public static string ProductivityInitialCPMSettingLowTempSide2 {
            get {
                return ResourceManager.GetString("ProductivityInitialCPMSettingLowTempSide2", resourceCulture);
            }
        }
        
        public static string ProductivityInitialCPMSettingReduceInitialCpmDownLevel1 {
            get {
                return ResourceManager.GetString("ProductivityInitialCPMSettingReduceInitialCpmDownLevel1", resourceCulture);
            }
        }
        
        public static string ProductivityInitialCPMSettingReduceInitialCpmDownLevel2 {
            get {
                return ResourceManager.GetString("ProductivityInitialCPMSettingReduceInitialCpmDownLevel2", resourceCulture);
            }
        }
        
        public static string ProductivityInitialCPMSettingReduceInitialCpmDownLevel3 {
            get {
                return ResourceManager.GetString("ProductivityInitialCPMSettingReduceInitialCpmDownLevel3", resourceCulture);
            }
        }
        
        public static string ProductivityInitialCPMSettingReduceInitialCpmNotImplemented {
            get {
                return ResourceManager.GetString("ProductivityInitialCPMSettingReduceInitialCpmNotImplemented", resourceCulture);
            }
        }
        
        public static string ProductivityInitialCPMSettingSide1 {
            get {
                return ResourceManager.GetString("ProductivityInitialCPMSettingSide1", resourceCulture);
            }
        }
        
        public static string ProductivityInitialCPMSettingSide2 {
            get {
                return ResourceManager.GetString("ProductivityInitialCPMSettingSide2", resourceCulture);
            }
        }
        
        public static string ProductivityInitialCPMSettingTitle {
            get {
                return ResourceManager.GetString("ProductivityInitialCPMSettingTitle", resourceCulture);
            }
        }
        
        public static string ProductivityPaperFeedIntervalSettingBWFC {
            get {
                return ResourceManager.GetString("ProductivityPaperFeedIntervalSettingBWFC", resourceCulture);
            }
        }
        
        public static string ProductivityPaperFeedIntervalSettingFCSS {
            get {
                return ResourceManager.GetString("ProductivityPaperFeedIntervalSettingFCSS", resourceCulture);
            }
        }
        
        public static string ProductivityProcessSpeedSettingBWFC {
            get {
                return ResourceManager.GetString("ProductivityProcessSpeedSettingBWFC", resourceCulture);
            }
        }
        
        public static string ProductivityProcessSpeedSettingBWFCHQ {
            get {
                return ResourceManager.GetString("ProductivityProcessSpeedSettingBWFCHQ", resourceCulture);
            }
        }
        
        public static string ProductivityProcessSpeedSettingFCSS {
            get {
                return ResourceManager.GetString("ProductivityProcessSpeedSettingFCSS", resourceCulture);
            }
        }
        
        public static string ProductivityProcessSpeedSettingFCSSHQ {
            get {
                return ResourceManager.GetString("ProductivityProcessSpeedSettingFCSSHQ", resourceCulture);
            }
        }
        
        public static string ProductivityProcessSpeedSettingLow {
            get {
                return ResourceManager.GetString("ProductivityProcessSpeedSettingLow", resourceCulture);
            }
        }
        
        public static string ProductivityProcessSpeedSettingMiddle {
            get {
                return ResourceManager.GetString("ProductivityProcessSpeedSettingMiddle", resourceCulture);
            }
        }
        
        public static string ProductivityProcessSpeedSettingStandard {
            get {
                return ResourceManager.GetString("ProductivityProcessSpeedSettingStandard", resourceCulture);
            }
        }
        
        public static string ProductivityTitle {
            get {
                return ResourceManager.GetString("ProductivityTitle", resourceCulture);
            }
        }
        
        public static string RecycledPaper {
            get {
                return ResourceManager.GetString("RecycledPaper", resourceCulture);
            }
        }
        
        public static string RegistrationAdjustmentAcrossFeed {
            get {
                return ResourceManager.GetString("RegistrationAdjustmentAcrossFeed", resourceCulture);
            }
        }
        
        public static string RegistrationAdjustmentAcrossFeedOff {
            get {
                return ResourceManager.GetString("RegistrationAdjustmentAcrossFeedOff", resourceCulture);
            }
        }
        
        public static string RegistrationAdjustmentAcrossFeedOn {
            get {
                return ResourceManager.GetString("RegistrationAdjustmentAcrossFeedOn", resourceCulture);
            }
        }
        
        public static string RegistrationAdjustmentTitle {
            get {
                return ResourceManager.GetString("RegistrationAdjustmentTitle", resourceCulture);
            }
        }
        
        public static string RestoreDataWaitingMsg {
            get {
                return ResourceManager.GetString("RestoreDataWaitingMsg", resourceCulture);
            }
        }

        public static string Right_parenthesis {
            get {
                return ResourceManager.GetString("Right_parenthesis", resourceCulture);
            }
        }
        
        public static string SelectMachineModelScreenMachineName {
            get {
                return ResourceManager.GetString("SelectMachineModelScreenMachineName", resourceCulture);
            }
        }
        
        public static string SelectMachineModelScreenMessageDisplay {
            get {
                return ResourceManager.GetString("SelectMachineModelScreenMessageDisplay", resourceCulture);
            }
        }
        
        public static string SelectMachineModeScreenlTitle {
            get {
                return ResourceManager.GetString("SelectMachineModeScreenlTitle", resourceCulture);
            }
        }
        
        public static string ShortEdgeFeed {
            get {
                return ResourceManager.GetString("ShortEdgeFeed", resourceCulture);
            }
        }
        
        public static string SkewDetectionDisplayName {
            get {
                return ResourceManager.GetString("SkewDetectionDisplayName", resourceCulture);
            }
        }
        
        public static string SkewDetectionRadioButton1DisplayName {
            get {
                return ResourceManager.GetString("SkewDetectionRadioButton1DisplayName", resourceCulture);
            }
        }
        
        public static string SkewDetectionRadioButton2DisplayName {
            get {
                return ResourceManager.GetString("SkewDetectionRadioButton2DisplayName", resourceCulture);
            }
        }
        
        public static string SkewDetectionTitle {
            get {
                return ResourceManager.GetString("SkewDetectionTitle", resourceCulture);
            }
        }
        
        public static string SRA3 {
            get {
                return ResourceManager.GetString("SRA3", resourceCulture);
            }
        }
        
        public static string State {
            get {
                return ResourceManager.GetString("State", resourceCulture);
            }
        }
        
        public static string SynchStatus {
            get {
                return ResourceManager.GetString("SynchStatus", resourceCulture);
            }
        }
        
        public static string SyncSetting {
            get {
                return ResourceManager.GetString("SyncSetting", resourceCulture);
            }
        }
        
        public static string SyncWaitingMsg {
            get {
                return ResourceManager.GetString("SyncWaitingMsg", resourceCulture);
            }
        }
        
        public static string SyntheticPaper {
            get {
                return ResourceManager.GetString("SyntheticPaper", resourceCulture);
            }
        }
        
        public static string TestChartNoSelectedLblContent {
            get {
                return ResourceManager.GetString("TestChartNoSelectedLblContent", resourceCulture);
            }
        }
        
        public static string TestChartPdfFileFilter {
            get {
                return ResourceManager.GetString("TestChartPdfFileFilter", resourceCulture);
            }
        }
        
        public static string TestPrintPreviewScreenBothSideLeft {
            get {
                return ResourceManager.GetString("TestPrintPreviewScreenBothSideLeft", resourceCulture);
            }
        }
        
        public static string TestPrintPreviewScreenBothSideTop {
            get {
                return ResourceManager.GetString("TestPrintPreviewScreenBothSideTop", resourceCulture);
            }
        }
        
        public static string TestPrintPreviewScreenColorSettingColor {
            get {
                return ResourceManager.GetString("TestPrintPreviewScreenColorSettingColor", resourceCulture);
            }
        }
        
        public static string TestPrintPreviewScreenColorSettingLblContent {
            get {
                return ResourceManager.GetString("TestPrintPreviewScreenColorSettingLblContent", resourceCulture);
            }
        }
        
        public static string TestPrintPreviewScreenColorSettingWhiteBlack {
            get {
                return ResourceManager.GetString("TestPrintPreviewScreenColorSettingWhiteBlack", resourceCulture);
            }
        }
        
        public static string TestPrintPreviewScreenFuserHighQuality {
            get {
                return ResourceManager.GetString("TestPrintPreviewScreenFuserHighQuality", resourceCulture);
            }
        }
        
        public static string TestPrintPreviewScreenFuserSettingLblContent {
            get {
                return ResourceManager.GetString("TestPrintPreviewScreenFuserSettingLblContent", resourceCulture);
            }
        }
        
        public static string TestPrintPreviewScreenFuserStandard {
            get {
                return ResourceManager.GetString("TestPrintPreviewScreenFuserStandard", resourceCulture);
            }
        }
        
        public static string TestPrintPreviewScreenNumberOfCopies {
            get {
                return ResourceManager.GetString("TestPrintPreviewScreenNumberOfCopies", resourceCulture);
            }
        }
        
        public static string TestPrintPreviewScreenOutputBinExtendedOptionTray {
            get {
                return ResourceManager.GetString("TestPrintPreviewScreenOutputBinExtendedOptionTray", resourceCulture);
            }
        }
        
        public static string TestPrintPreviewScreenOutputBinFinisherShiftTray {
            get {
                return ResourceManager.GetString("TestPrintPreviewScreenOutputBinFinisherShiftTray", resourceCulture);
            }
        }
        
        public static string TestPrintPreviewScreenOutputBinFinisherShiftTray1 {
            get {
                return ResourceManager.GetString("TestPrintPreviewScreenOutputBinFinisherShiftTray1", resourceCulture);
            }
        }
        
        public static string TestPrintPreviewScreenOutputBinFinisherShiftTray2 {
            get {
                return ResourceManager.GetString("TestPrintPreviewScreenOutputBinFinisherShiftTray2", resourceCulture);
            }
        }
        
        public static string TestPrintPreviewScreenOutputBinFinisherUpperTray {
            get {
                return ResourceManager.GetString("TestPrintPreviewScreenOutputBinFinisherUpperTray", resourceCulture);
            }
        }
        
        public static string TestPrintPreviewScreenOutputBinLeftTray {
            get {
                return ResourceManager.GetString("TestPrintPreviewScreenOutputBinLeftTray", resourceCulture);
            }
        }
        
        public static string TestPrintPreviewScreenOutputBinName {
            get {
                return ResourceManager.GetString("TestPrintPreviewScreenOutputBinName", resourceCulture);
            }
        }
        
        public static string TestPrintPreviewScreenOutputBinSecondStackerTray {
            get {
                return ResourceManager.GetString("TestPrintPreviewScreenOutputBinSecondStackerTray", resourceCulture);
            }
        }
        
        public static string TestPrintPreviewScreenOutputBinSecondStackerUpperTray {
            get {
                return ResourceManager.GetString("TestPrintPreviewScreenOutputBinSecondStackerUpperTray", resourceCulture);
            }
        }
        
        public static string TestPrintPreviewScreenOutputBinShiftTray {
            get {
                return ResourceManager.GetString("TestPrintPreviewScreenOutputBinShiftTray", resourceCulture);
            }
        }
        
        public static string TestPrintPreviewScreenOutputBinStackerTray {
            get {
                return ResourceManager.GetString("TestPrintPreviewScreenOutputBinStackerTray", resourceCulture);
            }
        }
        
        public static string TestPrintPreviewScreenOutputBinStackerUpperTray {
            get {
                return ResourceManager.GetString("TestPrintPreviewScreenOutputBinStackerUpperTray", resourceCulture);
            }
        }
        
        public static string TestPrintPreviewScreenPrintBtnContent {
            get {
                return ResourceManager.GetString("TestPrintPreviewScreenPrintBtnContent", resourceCulture);
            }
        }
        
        public static string TestPrintPreviewScreenProgressBarDisplay {
            get {
                return ResourceManager.GetString("TestPrintPreviewScreenProgressBarDisplay", resourceCulture);
            }
        }
        
        public static string TestPrintPreviewScreenSingleSide {
            get {
                return ResourceManager.GetString("TestPrintPreviewScreenSingleSide", resourceCulture);
            }
        }
        
        public static string TestPrintPreviewScreenSingleSideBothSideLblContent {
            get {
                return ResourceManager.GetString("TestPrintPreviewScreenSingleSideBothSideLblContent", resourceCulture);
            }
        }
        
        public static string TestPrintPreviewScreenTitle {
            get {
                return ResourceManager.GetString("TestPrintPreviewScreenTitle", resourceCulture);
            }
        }
        
        public static string TestPrintPreviewScreenType {
            get {
                return ResourceManager.GetString("TestPrintPreviewScreenType", resourceCulture);
            }
        }
        
        public static string Textured {
            get {
                return ResourceManager.GetString("Textured", resourceCulture);
            }
        }
        
        public static string TexturedPaperMode {
            get {
                return ResourceManager.GetString("TexturedPaperMode", resourceCulture);
            }
        }
        
        public static string TexturedPaperModeOff {
            get {
                return ResourceManager.GetString("TexturedPaperModeOff", resourceCulture);
            }
        }
        
        public static string TexturedPaperModeOn {
            get {
                return ResourceManager.GetString("TexturedPaperModeOn", resourceCulture);
            }
        }
        
        public static string TexturedPaperModeTitle {
            get {
                return ResourceManager.GetString("TexturedPaperModeTitle", resourceCulture);
            }
        }
        
        public static string TracingPaper {
            get {
                return ResourceManager.GetString("TracingPaper", resourceCulture);
            }
        }
        
        public static string TransparentSheet {
            get {
                return ResourceManager.GetString("TransparentSheet", resourceCulture);
            }
        }
        
        public static string Tray {
            get {
                return ResourceManager.GetString("Tray", resourceCulture);
            }
        }
        
        public static string TrayAssignPartSeleceManchine {
            get {
                return ResourceManager.GetString("TrayAssignPartSeleceManchine", resourceCulture);
            }
        }
        
        public static string TrayAssignPartTrayStringName {
            get {
                return ResourceManager.GetString("TrayAssignPartTrayStringName", resourceCulture);
            }
        }
        
        public static string TrayAssignScreenTitle {
            get {
                return ResourceManager.GetString("TrayAssignScreenTitle", resourceCulture);
            }
        }
        
        public static string TrayUnselectedError {
            get {
                return ResourceManager.GetString("TrayUnselectedError", resourceCulture);
            }
        }
        
        public static string TreeNodeInforDropExistedMedia {
            get {
                return ResourceManager.GetString("TreeNodeInforDropExistedMedia", resourceCulture);
            }
        }
        
        public static string TreeViewAllNodeContent {
            get {
                return ResourceManager.GetString("TreeViewAllNodeContent", resourceCulture);
            }
        }
        
        public static string TreeViewCustomNodeContent {
            get {
                return ResourceManager.GetString("TreeViewCustomNodeContent", resourceCulture);
            }
        }
        
        public static string TreeViewMasterNodeContent {
            get {
                return ResourceManager.GetString("TreeViewMasterNodeContent", resourceCulture);
            }
        }
        
        public static string UpdateSettingScreenMachineSyncSettingGroup {
            get {
                return ResourceManager.GetString("UpdateSettingScreenMachineSyncSettingGroup", resourceCulture);
            }
        }
        
        public static string UpdateSettingScreenMachineSyncSettingMachinePriority {
            get {
                return ResourceManager.GetString("UpdateSettingScreenMachineSyncSettingMachinePriority", resourceCulture);
            }
        }
        
        public static string UpdateSettingScreenMachineSyncSettingOBDAVIAPriority {
            get {
                return ResourceManager.GetString("UpdateSettingScreenMachineSyncSettingOBDAVIAPriority", resourceCulture);
            }
        }
        
        public static string UpdateSettingScreenMachineSyncSettingUserSelect {
            get {
                return ResourceManager.GetString("UpdateSettingScreenMachineSyncSettingUserSelect", resourceCulture);
            }
        }
        
        public static string UpdateSettingScreenTitle {
            get {
                return ResourceManager.GetString("UpdateSettingScreenTitle", resourceCulture);
            }
        }
        
        public static string UserAuthSettingScreenAuthMethodLDAPAuth {
            get {
                return ResourceManager.GetString("UserAuthSettingScreenAuthMethodLDAPAuth", resourceCulture);
            }
        }
        
        public static string UserAuthSettingScreenAuthMethodLDAPAuthBaseDN {
            get {
                return ResourceManager.GetString("UserAuthSettingScreenAuthMethodLDAPAuthBaseDN", resourceCulture);
            }
        }
        
        public static string UserAuthSettingScreenAuthMethodLDAPAuthDirectoryReadAcccount {
            get {
                return ResourceManager.GetString("UserAuthSettingScreenAuthMethodLDAPAuthDirectoryReadAcccount", resourceCulture);
            }
        }
        
        public static string UserAuthSettingScreenAuthMethodLDAPAuthDomainName {
            get {
                return ResourceManager.GetString("UserAuthSettingScreenAuthMethodLDAPAuthDomainName", resourceCulture);
            }
        }
        
        public static string UserAuthSettingScreenAuthMethodLDAPAuthFollowReferrals {
            get {
                return ResourceManager.GetString("UserAuthSettingScreenAuthMethodLDAPAuthFollowReferrals", resourceCulture);
            }
        }
        
        public static string UserAuthSettingScreenAuthMethodLdapAuthFollowReferralsOff {
            get {
                return ResourceManager.GetString("UserAuthSettingScreenAuthMethodLdapAuthFollowReferralsOff", resourceCulture);
            }
        }
        
        public static string UserAuthSettingScreenAuthMethodLdapAuthFollowReferralsOn {
            get {
                return ResourceManager.GetString("UserAuthSettingScreenAuthMethodLdapAuthFollowReferralsOn", resourceCulture);
            }
        }
        
        public static string UserAuthSettingScreenAuthMethodLDAPAuthLDAPFilter {
            get {
                return ResourceManager.GetString("UserAuthSettingScreenAuthMethodLDAPAuthLDAPFilter", resourceCulture);
            }
        }
        
        public static string UserAuthSettingScreenAuthMethodLDAPAuthLoginAttribute {
            get {
                return ResourceManager.GetString("UserAuthSettingScreenAuthMethodLDAPAuthLoginAttribute", resourceCulture);
            }
        }
        
        public static string UserAuthSettingScreenAuthMethodLDAPAuthPassword {
            get {
                return ResourceManager.GetString("UserAuthSettingScreenAuthMethodLDAPAuthPassword", resourceCulture);
            }
        }
        
        public static string UserAuthSettingScreenAuthMethodLDAPAuthPortNumber {
            get {
                return ResourceManager.GetString("UserAuthSettingScreenAuthMethodLDAPAuthPortNumber", resourceCulture);
            }
        }
        
        public static string UserAuthSettingScreenAuthMethodLDAPAuthServerName {
            get {
                return ResourceManager.GetString("UserAuthSettingScreenAuthMethodLDAPAuthServerName", resourceCulture);
            }
        }
        
        public static string UserAuthSettingScreenAuthMethodLDAPAuthUserName {
            get {
                return ResourceManager.GetString("UserAuthSettingScreenAuthMethodLDAPAuthUserName", resourceCulture);
            }
        }
        
        public static string UserAuthSettingScreenAuthMethodLDAPAuthUseSecureConnection {
            get {
                return ResourceManager.GetString("UserAuthSettingScreenAuthMethodLDAPAuthUseSecureConnection", resourceCulture);
            }
        }
        
        public static string UserAuthSettingScreenAuthMethodLDAPAuthUseSecureConnectionOff {
            get {
                return ResourceManager.GetString("UserAuthSettingScreenAuthMethodLDAPAuthUseSecureConnectionOff", resourceCulture);
            }
        }
        
        public static string UserAuthSettingScreenAuthMethodLDAPAuthUseSecureConnectionOn {
            get {
                return ResourceManager.GetString("UserAuthSettingScreenAuthMethodLDAPAuthUseSecureConnectionOn", resourceCulture);
            }
        }
        
        public static string UserAuthSettingScreenAuthMethodLocalAuth {
            get {
                return ResourceManager.GetString("UserAuthSettingScreenAuthMethodLocalAuth", resourceCulture);
            }
        }
        
        public static string UserAuthSettingScreenAuthMethodNotAuth {
            get {
                return ResourceManager.GetString("UserAuthSettingScreenAuthMethodNotAuth", resourceCulture);
            }
        }
        
        public static string UserAuthSettingScreenTitle {
            get {
                return ResourceManager.GetString("UserAuthSettingScreenTitle", resourceCulture);
            }
        }
        
        public static string UserAuthSettingScreenUserMngBtnContent {
            get {
                return ResourceManager.GetString("UserAuthSettingScreenUserMngBtnContent", resourceCulture);
            }
        }
        
        public static string UserManagementNumberOfUser {
            get {
                return ResourceManager.GetString("UserManagementNumberOfUser", resourceCulture);
            }
        }
        
        public static string UserRegisName {
            get {
                return ResourceManager.GetString("UserRegisName", resourceCulture);
            }
        }
        
        public static string UserSpecific1 {
            get {
                return ResourceManager.GetString("UserSpecific1", resourceCulture);
            }
        }
        
        public static string UserSpecific2 {
            get {
                return ResourceManager.GetString("UserSpecific2", resourceCulture);
            }
        }
        
        public static string Vendor {
            get {
                return ResourceManager.GetString("Vendor", resourceCulture);
            }
        }

        public static string WizardScreenAdvancedDisplayBtnContent {
            get {
                return ResourceManager.GetString("WizardScreenAdvancedDisplayBtnContent", resourceCulture);
            }
        }

        public static string WizardScreenAdvancedTabTitle {
            get {
                return ResourceManager.GetString("WizardScreenAdvancedTabTitle", resourceCulture);
            }
        }
        
        public static string WizardScreenBackBtnContent {
            get {
                return ResourceManager.GetString("WizardScreenBackBtnContent", resourceCulture);
            }
        }
        
        public static string WizardScreenCommitmentCheckBtnContent {
            get {
                return ResourceManager.GetString("WizardScreenCommitmentCheckBtnContent", resourceCulture);
            }
        }
        
        public static string WizardScreenCommitmentUnCheckBtnContent {
            get {
                return ResourceManager.GetString("WizardScreenCommitmentUnCheckBtnContent", resourceCulture);
            }
        }
        
        public static string WizardScreenFusingGuide1 {
            get {
                return ResourceManager.GetString("WizardScreenFusingGuide1", resourceCulture);
            }
        }
        
        public static string WizardScreenFusingGuide2_A {
            get {
                return ResourceManager.GetString("WizardScreenFusingGuide2_A", resourceCulture);
            }
        }
        
        public static string WizardScreenFusingGuide2_T {
            get {
                return ResourceManager.GetString("WizardScreenFusingGuide2_T", resourceCulture);
            }
        }
        
        public static string WizardScreenFusingImproveFixability {
            get {
                return ResourceManager.GetString("WizardScreenFusingImproveFixability", resourceCulture);
            }
        }
        
        public static string WizardScreenFusingPrintTestBtnContent {
            get {
                return ResourceManager.GetString("WizardScreenFusingPrintTestBtnContent", resourceCulture);
            }
        }
    }
}
