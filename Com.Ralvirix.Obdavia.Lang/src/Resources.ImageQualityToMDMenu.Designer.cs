namespace Com.Ralvirix.Obdavia.Lang.Properties {
    
    public partial class Resources {
        
        public static string ImageQualityAdjustment1TransferTimingRollerFeedSpeed {
            get {
                return ResourceManager.GetString("ImageQualityAdjustment1TransferTimingRollerFeedSpeed", resourceCulture);
            }
        }
        
        public static string ImageQualityAdjustment2AdjustmentContactFrequencyOfFusingBeltSmoothRoller {
            get {
                return ResourceManager.GetString("ImageQualityAdjustment2AdjustmentContactFrequencyOfFusingBeltSmoothRoller", resourceCulture);
            }
        }
        
        public static string ImageQualityAdjustment2AndromediaFusingTempToFeedPpr {
            get {
                return ResourceManager.GetString("ImageQualityAdjustment2AndromediaFusingTempToFeedPpr", resourceCulture);
            }
        }
        
        public static string ImageQualityAdjustment2FusingNipWidthAdjustmentForEnvelope {
            get {
                return ResourceManager.GetString("ImageQualityAdjustment2FusingNipWidthAdjustmentForEnvelope", resourceCulture);
            }
        }
        
        public static string ImageQualityAdjustment2PressureRoller {
            get {
                return ResourceManager.GetString("ImageQualityAdjustment2PressureRoller", resourceCulture);
            }
        }
        
        public static string ImageQualityAdjustment2Title {
            get {
                return ResourceManager.GetString("ImageQualityAdjustment2Title", resourceCulture);
            }
        }
        
        public static string ImageQualityAdjustment3DesingPosition {
            get {
                return ResourceManager.GetString("ImageQualityAdjustment3DesingPosition", resourceCulture);
            }
        }

        public static string ImageQualityAdjustment3Disengage {
            get {
                return ResourceManager.GetString("ImageQualityAdjustment3Disengage", resourceCulture);
            }
        }
        
        public static string ImageQualityAdjustment3DisengageRadioButton1DisplayName {
            get {
                return ResourceManager.GetString("ImageQualityAdjustment3DisengageRadioButton1DisplayName", resourceCulture);
            }
        }
        
        public static string ImageQualityAdjustment3DisengageRadioButton2DisplayName {
            get {
                return ResourceManager.GetString("ImageQualityAdjustment3DisengageRadioButton2DisplayName", resourceCulture);
            }
        }
        
        public static string ImageQualityAdjustment3FuserCleaningUnit {
            get {
                return ResourceManager.GetString("ImageQualityAdjustment3FuserCleaningUnit", resourceCulture);
            }
        }
        
        public static string ImageQualityAdjustment3FuserCleaningUnitRotationIntervalBwFc {
            get {
                return ResourceManager.GetString("ImageQualityAdjustment3FuserCleaningUnitRotationIntervalBwFc", resourceCulture);
            }
        }
        
        public static string ImageQualityAdjustment3FuserCleaningUnitRotationIntervalFcsS {
            get {
                return ResourceManager.GetString("ImageQualityAdjustment3FuserCleaningUnitRotationIntervalFcsS", resourceCulture);
            }
        }
        
        public static string ImageQualityAdjustment3FusingBeltSmoothingPattern {
            get {
                return ResourceManager.GetString("ImageQualityAdjustment3FusingBeltSmoothingPattern", resourceCulture);
            }
        }
        
        public static string ImageQualityAdjustment3FusingBeltSmoothingPatternOff {
            get {
                return ResourceManager.GetString("ImageQualityAdjustment3FusingBeltSmoothingPatternOff", resourceCulture);
            }
        }
        
        public static string ImageQualityAdjustment3FusingBeltSmoothingPatternPlaneEdgeMode {
            get {
                return ResourceManager.GetString("ImageQualityAdjustment3FusingBeltSmoothingPatternPlaneEdgeMode", resourceCulture);
            }
        }
        
        public static string ImageQualityAdjustment3FusingBeltSmoothingPatternPlaneEdgeModeCustom {
            get {
                return ResourceManager.GetString("ImageQualityAdjustment3FusingBeltSmoothingPatternPlaneEdgeModeCustom", resourceCulture);
            }
        }
        
        public static string ImageQualityAdjustment3FusingBeltSmoothingPatternPlanePaperMode {
            get {
                return ResourceManager.GetString("ImageQualityAdjustment3FusingBeltSmoothingPatternPlanePaperMode", resourceCulture);
            }
        }
        
        public static string ImageQualityAdjustment3FusingTemptoFeedPaper {
            get {
                return ResourceManager.GetString("ImageQualityAdjustment3FusingTemptoFeedPaper", resourceCulture);
            }
        }
        
        public static string ImageQualityAdjustment3FusingTemptoFeedPaperBwFc {
            get {
                return ResourceManager.GetString("ImageQualityAdjustment3FusingTemptoFeedPaperBwFc", resourceCulture);
            }
        }
        
        public static string ImageQualityAdjustment3FusingTemptoFeedPaperBwFcHq {
            get {
                return ResourceManager.GetString("ImageQualityAdjustment3FusingTemptoFeedPaperBwFcHq", resourceCulture);
            }
        }
        
        public static string ImageQualityAdjustment3FusingTemptoFeedPaperBwFcProd {
            get {
                return ResourceManager.GetString("ImageQualityAdjustment3FusingTemptoFeedPaperBwFcProd", resourceCulture);
            }
        }
        
        public static string ImageQualityAdjustment3FusingTemptoFeedPaperFcsS {
            get {
                return ResourceManager.GetString("ImageQualityAdjustment3FusingTemptoFeedPaperFcsS", resourceCulture);
            }
        }
        
        public static string ImageQualityAdjustment3FusingTemptoFeedPaperFcsSHq {
            get {
                return ResourceManager.GetString("ImageQualityAdjustment3FusingTemptoFeedPaperFcsSHq", resourceCulture);
            }
        }
        
        public static string ImageQualityAdjustment3FusingTemptoFeedPaperFcsSProd {
            get {
                return ResourceManager.GetString("ImageQualityAdjustment3FusingTemptoFeedPaperFcsSProd", resourceCulture);
            }
        }
        
        public static string ImageQualityAdjustment3PressureRollerCoolingFanSetting {
            get {
                return ResourceManager.GetString("ImageQualityAdjustment3PressureRollerCoolingFanSetting", resourceCulture);
            }
        }
        
        public static string ImageQualityAdjustment3PressureRollerCoolingFanSettingFixedMode {
            get {
                return ResourceManager.GetString("ImageQualityAdjustment3PressureRollerCoolingFanSettingFixedMode", resourceCulture);
            }
        }
        
        public static string ImageQualityAdjustment3PressureRollerCoolingFanSettingOff {
            get {
                return ResourceManager.GetString("ImageQualityAdjustment3PressureRollerCoolingFanSettingOff", resourceCulture);
            }
        }
        
        public static string ImageQualityAdjustment3PressureRollerCoolingFanSettingVariationMode {
            get {
                return ResourceManager.GetString("ImageQualityAdjustment3PressureRollerCoolingFanSettingVariationMode", resourceCulture);
            }
        }
        
        public static string ImageQualityAdjustment3RotationInterval {
            get {
                return ResourceManager.GetString("ImageQualityAdjustment3RotationInterval", resourceCulture);
            }
        }
        
        public static string ImageQualityAdjustment3SmoothRoller {
            get {
                return ResourceManager.GetString("ImageQualityAdjustment3SmoothRoller", resourceCulture);
            }
        }
        
        public static string ImageQualityAdjustment3SmoothRollerRotationIntervalBwFc {
            get {
                return ResourceManager.GetString("ImageQualityAdjustment3SmoothRollerRotationIntervalBwFc", resourceCulture);
            }
        }
        
        public static string ImageQualityAdjustment3SmoothRollerRotationIntervalFcsS {
            get {
                return ResourceManager.GetString("ImageQualityAdjustment3SmoothRollerRotationIntervalFcsS", resourceCulture);
            }
        }
        
        public static string ImageQualityAdjustment3StartingTimeOfPuttingPressureBeforeFusing {
            get {
                return ResourceManager.GetString("ImageQualityAdjustment3StartingTimeOfPuttingPressureBeforeFusing", resourceCulture);
            }
        }
        
        public static string ImageQualityAdjustment3StartingTimeOfPuttingPressureBeforeFusingOff {
            get {
                return ResourceManager.GetString("ImageQualityAdjustment3StartingTimeOfPuttingPressureBeforeFusingOff", resourceCulture);
            }
        }
        
        public static string ImageQualityAdjustment3StartingTimeOfPuttingPressureBeforeFusingOn {
            get {
                return ResourceManager.GetString("ImageQualityAdjustment3StartingTimeOfPuttingPressureBeforeFusingOn", resourceCulture);
            }
        }
        
        public static string ImageQualityAdjustment3Title {
            get {
                return ResourceManager.GetString("ImageQualityAdjustment3Title", resourceCulture);
            }
        }

        public static string ImageTransferCurrentFcS {
            get {
                return ResourceManager.GetString("ImageTransferCurrentFcS", resourceCulture);
            }
        }
        
        public static string ImageTransferCurrentS {
            get {
                return ResourceManager.GetString("ImageTransferCurrentS", resourceCulture);
            }
        }
        
        public static string ImageTransferCurrentSettingBW {
            get {
                return ResourceManager.GetString("ImageTransferCurrentSettingBW", resourceCulture);
            }
        }
        
        public static string ImageTransferCurrentSettingC {
            get {
                return ResourceManager.GetString("ImageTransferCurrentSettingC", resourceCulture);
            }
        }
        
        public static string ImageTransferCurrentSettingK {
            get {
                return ResourceManager.GetString("ImageTransferCurrentSettingK", resourceCulture);
            }
        }
        
        public static string ImageTransferCurrentSettingM {
            get {
                return ResourceManager.GetString("ImageTransferCurrentSettingM", resourceCulture);
            }
        }
        
        public static string ImageTransferCurrentSettingTitle {
            get {
                return ResourceManager.GetString("ImageTransferCurrentSettingTitle", resourceCulture);
            }
        }

        public static string ImageTransferCurrentSettingY {
            get {
                return ResourceManager.GetString("ImageTransferCurrentSettingY", resourceCulture);
            }
        }
        
        public static string ImageTransferLeadEdgeLengthBW {
            get {
                return ResourceManager.GetString("ImageTransferLeadEdgeLengthBW", resourceCulture);
            }
        }
        
        public static string ImageTransferLeadEdgeLengthC {
            get {
                return ResourceManager.GetString("ImageTransferLeadEdgeLengthC", resourceCulture);
            }
        }
        
        public static string ImageTransferLeadEdgeLengthK {
            get {
                return ResourceManager.GetString("ImageTransferLeadEdgeLengthK", resourceCulture);
            }
        }
        
        public static string ImageTransferLeadEdgeLengthM {
            get {
                return ResourceManager.GetString("ImageTransferLeadEdgeLengthM", resourceCulture);
            }
        }
        
        public static string ImageTransferLeadEdgeLengthTitle {
            get {
                return ResourceManager.GetString("ImageTransferLeadEdgeLengthTitle", resourceCulture);
            }
        }
        
        public static string ImageTransferLeadEdgeLengthY {
            get {
                return ResourceManager.GetString("ImageTransferLeadEdgeLengthY", resourceCulture);
            }
        }
        
        public static string ImageTransferLeadEdgeSettingBW {
            get {
                return ResourceManager.GetString("ImageTransferLeadEdgeSettingBW", resourceCulture);
            }
        }
        
        public static string ImageTransferLeadEdgeSettingC {
            get {
                return ResourceManager.GetString("ImageTransferLeadEdgeSettingC", resourceCulture);
            }
        }
        
        public static string ImageTransferLeadEdgeSettingK {
            get {
                return ResourceManager.GetString("ImageTransferLeadEdgeSettingK", resourceCulture);
            }
        }
        
        public static string ImageTransferLeadEdgeSettingM {
            get {
                return ResourceManager.GetString("ImageTransferLeadEdgeSettingM", resourceCulture);
            }
        }
        
        public static string ImageTransferLeadEdgeSettingTitle {
            get {
                return ResourceManager.GetString("ImageTransferLeadEdgeSettingTitle", resourceCulture);
            }
        }

        public static string ImageTransferLeadEdgeSettingY {
            get {
                return ResourceManager.GetString("ImageTransferLeadEdgeSettingY", resourceCulture);
            }
        }
        
        public static string ImageTrapezoidAdjustmentPrintTestChartsButton
        {
            get
            {
                return ResourceManager.GetString("ImageTrapezoidAdjustmentPrintTestChartsButton", resourceCulture);
            }
        }

        public static string ImageTrapezoidAdjustmentSlide1A
        {
            get
            {
                return ResourceManager.GetString("ImageTrapezoidAdjustmentSlide1A", resourceCulture);
            }
        }

        public static string ImageTrapezoidAdjustmentSlide1B
        {
            get
            {
                return ResourceManager.GetString("ImageTrapezoidAdjustmentSlide1B", resourceCulture);
            }
        }

        public static string ImageTrapezoidAdjustmentSlide2C
        {
            get
            {
                return ResourceManager.GetString("ImageTrapezoidAdjustmentSlide2C", resourceCulture);
            }
        }

        public static string ImageTrapezoidAdjustmentSlide2D
        {
            get
            {
                return ResourceManager.GetString("ImageTrapezoidAdjustmentSlide2D", resourceCulture);
            }
        }

        public static string ImageTrapezoidAdjustmentTitle
        {
            get
            {
                return ResourceManager.GetString("ImageTrapezoidAdjustmentTitle", resourceCulture);
            }
        }

        public static string IndexSheet
        {
            get
            {
                return ResourceManager.GetString("IndexSheet", resourceCulture);
            }
        }

        public static string InputTrayName_InsertTray1_S
        {
            get
            {
                return ResourceManager.GetString("InputTrayName_InsertTray1_S", resourceCulture);
            }
        }

        public static string InputTrayName_InsertTray2_S
        {
            get
            {
                return ResourceManager.GetString("InputTrayName_InsertTray2_S", resourceCulture);
            }
        }

        public static string InputTrayName_PostMarkerInserterBottom_S
        {
            get
            {
                return ResourceManager.GetString("InputTrayName_PostMarkerInserterBottom_S", resourceCulture);
            }
        }

        public static string InputTrayName_PostMarkerInserterTop_S
        {
            get
            {
                return ResourceManager.GetString("InputTrayName_PostMarkerInserterTop_S", resourceCulture);
            }
        }

        public static string InputTrayName_Tray
        {
            get
            {
                return ResourceManager.GetString("InputTrayName_Tray", resourceCulture);
            }
        }

        public static string LabelPaper
        {
            get
            {
                return ResourceManager.GetString("LabelPaper", resourceCulture);
            }
        }

        public static string Landscape
        {
            get
            {
                return ResourceManager.GetString("Landscape", resourceCulture);
            }
        }

        public static string Left_parenthesis
        {
            get
            {
                return ResourceManager.GetString("Left_parenthesis", resourceCulture);
            }
        }

        public static string Letterhead
        {
            get
            {
                return ResourceManager.GetString("Letterhead", resourceCulture);
            }
        }

        public static string LocalUserAddingScreenAddBtnContent
        {
            get
            {
                return ResourceManager.GetString("LocalUserAddingScreenAddBtnContent", resourceCulture);
            }
        }

        public static string LocalUserAddingScreenAuthority
        {
            get
            {
                return ResourceManager.GetString("LocalUserAddingScreenAuthority", resourceCulture);
            }
        }

        public static string LocalUserAddingScreenPassword
        {
            get
            {
                return ResourceManager.GetString("LocalUserAddingScreenPassword", resourceCulture);
            }
        }

        public static string LocalUserAddingScreenTitle
        {
            get
            {
                return ResourceManager.GetString("LocalUserAddingScreenTitle", resourceCulture);
            }
        }

        public static string LocalUserInfoChangeScreenPasswordForConfirm
        {
            get
            {
                return ResourceManager.GetString("LocalUserInfoChangeScreenPasswordForConfirm", resourceCulture);
            }
        }

        public static string LocalUserInfoChangeScreenTitle
        {
            get
            {
                return ResourceManager.GetString("LocalUserInfoChangeScreenTitle", resourceCulture);
            }
        }

        public static string LocalUserInfoChangeScreenUserName
        {
            get
            {
                return ResourceManager.GetString("LocalUserInfoChangeScreenUserName", resourceCulture);
            }
        }

        public static string LocalUserMngScreenAddTooltip
        {
            get
            {
                return ResourceManager.GetString("LocalUserMngScreenAddTooltip", resourceCulture);
            }
        }

        public static string LocalUserMngScreenDeleteTooltip
        {
            get
            {
                return ResourceManager.GetString("LocalUserMngScreenDeleteTooltip", resourceCulture);
            }
        }

        public static string LocalUserMngScreenEditTooltip
        {
            get
            {
                return ResourceManager.GetString("LocalUserMngScreenEditTooltip", resourceCulture);
            }
        }

        public static string LocalUserMngScreenTitle
        {
            get
            {
                return ResourceManager.GetString("LocalUserMngScreenTitle", resourceCulture);
            }
        }

        public static string LocalUserMngScreenUserListHeaderAuthority
        {
            get
            {
                return ResourceManager.GetString("LocalUserMngScreenUserListHeaderAuthority", resourceCulture);
            }
        }

        public static string LocalUserMngScreenUserListHeaderUserName
        {
            get
            {
                return ResourceManager.GetString("LocalUserMngScreenUserListHeaderUserName", resourceCulture);
            }
        }

        public static string LoginScreenLoginBtnContent
        {
            get
            {
                return ResourceManager.GetString("LoginScreenLoginBtnContent", resourceCulture);
            }
        }

        public static string LoginScreenPassword
        {
            get
            {
                return ResourceManager.GetString("LoginScreenPassword", resourceCulture);
            }
        }

        public static string LoginScreenTitle
        {
            get
            {
                return ResourceManager.GetString("LoginScreenTitle", resourceCulture);
            }
        }

        public static string LoginScreenUserName
        {
            get
            {
                return ResourceManager.GetString("LoginScreenUserName", resourceCulture);
            }
        }

        public static string LongEdgeFeed
        {
            get
            {
                return ResourceManager.GetString("LongEdgeFeed", resourceCulture);
            }
        }

        public static string MachineConnectionEditScreenApplyBtnContent
        {
            get
            {
                return ResourceManager.GetString("MachineConnectionEditScreenApplyBtnContent", resourceCulture);
            }
        }

        public static string MachineConnectionEditScreenProductionName
        {
            get
            {
                return ResourceManager.GetString("MachineConnectionEditScreenProductionName", resourceCulture);
            }
        }

        public static string MachineConnectionEditScreenTitle
        {
            get
            {
                return ResourceManager.GetString("MachineConnectionEditScreenTitle", resourceCulture);
            }
        }

        public static string MachineConnectionExternalIpAddress
        {
            get
            {
                return ResourceManager.GetString("MachineConnectionExternalIpAddress", resourceCulture);
            }
        }

        public static string MachineConnectionMngScreenMachineName
        {
            get
            {
                return ResourceManager.GetString("MachineConnectionMngScreenMachineName", resourceCulture);
            }
        }

        public static string MachineConnectionMngScreenProductionName
        {
            get
            {
                return ResourceManager.GetString("MachineConnectionMngScreenProductionName", resourceCulture);
            }
        }

        public static string MachineConnectionMngScreenTitle
        {
            get
            {
                return ResourceManager.GetString("MachineConnectionMngScreenTitle", resourceCulture);
            }
        }

        public static string MachineConnectionMngScreenToolBarDeleteTooltip
        {
            get
            {
                return ResourceManager.GetString("MachineConnectionMngScreenToolBarDeleteTooltip", resourceCulture);
            }
        }

        public static string MachineConnectionMngScreenToolBarEditTooltip
        {
            get
            {
                return ResourceManager.GetString("MachineConnectionMngScreenToolBarEditTooltip", resourceCulture);
            }
        }

        public static string MachineConnectionMngScreenToolBarRegistTooltip
        {
            get
            {
                return ResourceManager.GetString("MachineConnectionMngScreenToolBarRegistTooltip", resourceCulture);
            }
        }

        public static string MachineConnectionRegistScreenBaseMachineGroup
        {
            get
            {
                return ResourceManager.GetString("MachineConnectionRegistScreenBaseMachineGroup", resourceCulture);
            }
        }

        public static string MachineConnectionRegistScreenBaseMachineGroupIpAddress
        {
            get
            {
                return ResourceManager.GetString("MachineConnectionRegistScreenBaseMachineGroupIpAddress", resourceCulture);
            }
        }

        public static string MachineConnectionRegistScreenBaseMachineGroupPassword
        {
            get
            {
                return ResourceManager.GetString("MachineConnectionRegistScreenBaseMachineGroupPassword", resourceCulture);
            }
        }

        public static string MachineConnectionRegistScreenBaseMachineGroupUserName
        {
            get
            {
                return ResourceManager.GetString("MachineConnectionRegistScreenBaseMachineGroupUserName", resourceCulture);
            }
        }

        public static string MachineConnectionRegistScreenExMachineGroup
        {
            get
            {
                return ResourceManager.GetString("MachineConnectionRegistScreenExMachineGroup", resourceCulture);
            }
        }

        public static string MachineConnectionRegistScreenExMachineGroupIpAddress
        {
            get
            {
                return ResourceManager.GetString("MachineConnectionRegistScreenExMachineGroupIpAddress", resourceCulture);
            }
        }

        public static string MachineConnectionRegistScreenExternalIpAddress
        {
            get
            {
                return ResourceManager.GetString("MachineConnectionRegistScreenExternalIpAddress", resourceCulture);
            }
        }

        public static string MachineConnectionRegistScreenMachineName
        {
            get
            {
                return ResourceManager.GetString("MachineConnectionRegistScreenMachineName", resourceCulture);
            }
        }

        public static string MachineConnectionRegistScreenRegistBtnContent
        {
            get
            {
                return ResourceManager.GetString("MachineConnectionRegistScreenRegistBtnContent", resourceCulture);
            }
        }

        public static string MachineConnectionRegistScreenTitle
        {
            get
            {
                return ResourceManager.GetString("MachineConnectionRegistScreenTitle", resourceCulture);
            }
        }

        public static string MachineName
        {
            get
            {
                return ResourceManager.GetString("MachineName", resourceCulture);
            }
        }

        public static string MagnetPaper
        {
            get
            {
                return ResourceManager.GetString("MagnetPaper", resourceCulture);
            }
        }

        public static string MainScreenAssignedTrayListMachineName
        {
            get
            {
                return ResourceManager.GetString("MainScreenAssignedTrayListMachineName", resourceCulture);
            }
        }

        public static string MainScreenAssignedTrayListToolBarReloadBtnContent
        {
            get
            {
                return ResourceManager.GetString("MainScreenAssignedTrayListToolBarReloadBtnContent", resourceCulture);
            }
        }

        public static string MainScreenCustomerVendorName
        {
            get
            {
                return ResourceManager.GetString("MainScreenCustomerVendorName", resourceCulture);
            }
        }

        public static string MainScreenMediaListHeaderMenuOtherSetting
        {
            get
            {
                return ResourceManager.GetString("MainScreenMediaListHeaderMenuOtherSetting", resourceCulture);
            }
        }

        public static string MainScreenMediaListRightMenuCopyMedia
        {
            get
            {
                return ResourceManager.GetString("MainScreenMediaListRightMenuCopyMedia", resourceCulture);
            }
        }

        public static string MainScreenMediaListRightMenuCustomizebyWizard
        {
            get
            {
                return ResourceManager.GetString("MainScreenMediaListRightMenuCustomizebyWizard", resourceCulture);
            }
        }

        public static string MainScreenMediaListRightMenuEditMediabyWizard
        {
            get
            {
                return ResourceManager.GetString("MainScreenMediaListRightMenuEditMediabyWizard", resourceCulture);
            }
        }

        public static string MainScreenMediaListRightMenuMediaDetail
        {
            get
            {
                return ResourceManager.GetString("MainScreenMediaListRightMenuMediaDetail", resourceCulture);
            }
        }

        public static string MainScreenMediaListRightMenuTrayAssign
        {
            get
            {
                return ResourceManager.GetString("MainScreenMediaListRightMenuTrayAssign", resourceCulture);
            }
        }

        public static string MainScreenMenuBarDisplay
        {
            get
            {
                return ResourceManager.GetString("MainScreenMenuBarDisplay", resourceCulture);
            }
        }

        public static string MainScreenMenuBarDisplayMenuResetView
        {
            get
            {
                return ResourceManager.GetString("MainScreenMenuBarDisplayMenuResetView", resourceCulture);
            }
        }

        public static string MainScreenMenuBarFile
        {
            get
            {
                return ResourceManager.GetString("MainScreenMenuBarFile", resourceCulture);
            }
        }

        public static string MainScreenMenuBarFileMenuBackup
        {
            get
            {
                return ResourceManager.GetString("MainScreenMenuBarFileMenuBackup", resourceCulture);
            }
        }

        public static string MainScreenMenuBarFileMenuExitApp
        {
            get
            {
                return ResourceManager.GetString("MainScreenMenuBarFileMenuExitApp", resourceCulture);
            }
        }

        public static string MainScreenMenuBarFileMenuRestore
        {
            get
            {
                return ResourceManager.GetString("MainScreenMenuBarFileMenuRestore", resourceCulture);
            }
        }

        public static string MainScreenMenuBarHelp
        {
            get
            {
                return ResourceManager.GetString("MainScreenMenuBarHelp", resourceCulture);
            }
        }

        public static string MainScreenMenuBarHelpMenuVersionInfo
        {
            get
            {
                return ResourceManager.GetString("MainScreenMenuBarHelpMenuVersionInfo", resourceCulture);
            }
        }

        public static string MainScreenMenuBarTool
        {
            get
            {
                return ResourceManager.GetString("MainScreenMenuBarTool", resourceCulture);
            }
        }

        public static string MainScreenMenuBarToolMenuPasswordChange
        {
            get
            {
                return ResourceManager.GetString("MainScreenMenuBarToolMenuPasswordChange", resourceCulture);
            }
        }

        public static string MainScreenMenuBarToolMenuSettingMenuMachineConnection
        {
            get
            {
                return ResourceManager.GetString("MainScreenMenuBarToolMenuSettingMenuMachineConnection", resourceCulture);
            }
        }

        public static string MainScreenMenuBarToolMenuSettingMenuUpdate
        {
            get
            {
                return ResourceManager.GetString("MainScreenMenuBarToolMenuSettingMenuUpdate", resourceCulture);
            }
        }

        public static string MainScreenMenuBarToolMenuSettingMenuUserAuth
        {
            get
            {
                return ResourceManager.GetString("MainScreenMenuBarToolMenuSettingMenuUserAuth", resourceCulture);
            }
        }

        public static string MainScreenTitle
        {
            get
            {
                return ResourceManager.GetString("MainScreenTitle", resourceCulture);
            }
        }

        public static string MainScreenToolBarCategory
        {
            get
            {
                return ResourceManager.GetString("MainScreenToolBarCategory", resourceCulture);
            }
        }

        public static string MainScreenToolBarCategoryTypeFolder
        {
            get
            {
                return ResourceManager.GetString("MainScreenToolBarCategoryTypeFolder", resourceCulture);
            }
        }

        public static string MainScreenToolBarCategoryTypeMachine
        {
            get
            {
                return ResourceManager.GetString("MainScreenToolBarCategoryTypeMachine", resourceCulture);
            }
        }

        public static string MainScreenToolBarCategoryTypeMedia
        {
            get
            {
                return ResourceManager.GetString("MainScreenToolBarCategoryTypeMedia", resourceCulture);
            }
        }

        public static string MainScreenToolBarCreateNewMediaBtnTooltip
        {
            get
            {
                return ResourceManager.GetString("MainScreenToolBarCreateNewMediaBtnTooltip", resourceCulture);
            }
        }

        public static string MainScreenToolBarDeleteMediaBtnTooltip
        {
            get
            {
                return ResourceManager.GetString("MainScreenToolBarDeleteMediaBtnTooltip", resourceCulture);
            }
        }

        public static string MainScreenToolBarExportMediaBtnTooltip
        {
            get
            {
                return ResourceManager.GetString("MainScreenToolBarExportMediaBtnTooltip", resourceCulture);
            }
        }

        public static string MainScreenToolBarImportMediaBtnTooltip
        {
            get
            {
                return ResourceManager.GetString("MainScreenToolBarImportMediaBtnTooltip", resourceCulture);
            }
        }

        public static string MainScreenToolBarMediaClearSearchContentBtnTooltip
        {
            get
            {
                return ResourceManager.GetString("MainScreenToolBarMediaClearSearchContentBtnTooltip", resourceCulture);
            }
        }

        public static string MainScreenToolBarMediaSearchBtnToolTip
        {
            get
            {
                return ResourceManager.GetString("MainScreenToolBarMediaSearchBtnToolTip", resourceCulture);
            }
        }

        public static string MainScreenToolBarMediaSearchOptionBtnToolTip
        {
            get
            {
                return ResourceManager.GetString("MainScreenToolBarMediaSearchOptionBtnToolTip", resourceCulture);
            }
        }

        public static string MainScreenToolBarMediaSearchTextBoxDisplayContent
        {
            get
            {
                return ResourceManager.GetString("MainScreenToolBarMediaSearchTextBoxDisplayContent", resourceCulture);
            }
        }

        public static string MainScreenToolBarMosesSearchBtnToolTip
        {
            get
            {
                return ResourceManager.GetString("MainScreenToolBarMosesSearchBtnToolTip", resourceCulture);
            }
        }

        public static string MainScreenToolBarSynchDisableBtnTooltip
        {
            get
            {
                return ResourceManager.GetString("MainScreenToolBarSynchDisableBtnTooltip", resourceCulture);
            }
        }

        public static string MainScreenToolBarSynchEnableBtnTooltip
        {
            get
            {
                return ResourceManager.GetString("MainScreenToolBarSynchEnableBtnTooltip", resourceCulture);
            }
        }

        public static string MainScreenTreeViewRightMenuAddNewFolder
        {
            get
            {
                return ResourceManager.GetString("MainScreenTreeViewRightMenuAddNewFolder", resourceCulture);
            }
        }

        public static string MainScreenTreeViewRightMenuDeleteFolder
        {
            get
            {
                return ResourceManager.GetString("MainScreenTreeViewRightMenuDeleteFolder", resourceCulture);
            }
        }

        public static string MainScreenTreeViewRightMenuNewFolderName
        {
            get
            {
                return ResourceManager.GetString("MainScreenTreeViewRightMenuNewFolderName", resourceCulture);
            }
        }

        public static string MainScreenTreeViewRightMenuRenameFolder {
            get {
                return ResourceManager.GetString("MainScreenTreeViewRightMenuRenameFolder", resourceCulture);
            }
        }

        public static string MaximumImageDensityC
        {
            get
            {
                return ResourceManager.GetString("MaximumImageDensityC", resourceCulture);
            }
        }

        public static string MaximumImageDensityK
        {
            get
            {
                return ResourceManager.GetString("MaximumImageDensityK", resourceCulture);
            }
        }

        public static string MaximumImageDensityM
        {
            get
            {
                return ResourceManager.GetString("MaximumImageDensityM", resourceCulture);
            }
        }

        public static string MaximumImageDensityY
        {
            get
            {
                return ResourceManager.GetString("MaximumImageDensityY", resourceCulture);
            }
        }

        public static string MDMenuFoldAdjustment
        {
            get
            {
                return ResourceManager.GetString("MDMenuFoldAdjustment", resourceCulture);
            }
        }

        public static string MDMenuFoldAdjustmentDoubleParallelFoldPosition
        {
            get
            {
                return ResourceManager.GetString("MDMenuFoldAdjustmentDoubleParallelFoldPosition", resourceCulture);
            }
        }

        public static string MDMenuFoldAdjustmentGateFoldPosition
        {
            get
            {
                return ResourceManager.GetString("MDMenuFoldAdjustmentGateFoldPosition", resourceCulture);
            }
        }

        public static string MDMenuFoldAdjustmentHalfFoldPosition
        {
            get
            {
                return ResourceManager.GetString("MDMenuFoldAdjustmentHalfFoldPosition", resourceCulture);
            }
        }

        public static string MDMenuFoldAdjustmentLetterFoldinPosition
        {
            get
            {
                return ResourceManager.GetString("MDMenuFoldAdjustmentLetterFoldinPosition", resourceCulture);
            }
        }

        public static string MDMenuFoldAdjustmentLetterFoldoutPosition
        {
            get
            {
                return ResourceManager.GetString("MDMenuFoldAdjustmentLetterFoldoutPosition", resourceCulture);
            }
        }

        public static string MDMenuFoldAdjustmentZFoldPosition
        {
            get
            {
                return ResourceManager.GetString("MDMenuFoldAdjustmentZFoldPosition", resourceCulture);
            }
        }

        public static string MDMenuImageQualityAdjustment
        {
            get
            {
                return ResourceManager.GetString("MDMenuImageQualityAdjustment", resourceCulture);
            }
        }

        public static string MDMenuImageQualityAdjustment1
        {
            get
            {
                return ResourceManager.GetString("MDMenuImageQualityAdjustment1", resourceCulture);
            }
        }
    }
}
