namespace Com.Ralvirix.Obdavia.Lang.Properties
{
    public partial class Resources
    {
        public static string MSG_0078_TestPrint_ConfirmDelete
        {
            get
            {
                return ResourceManager.GetString("MSG_0078_TestPrint_ConfirmDelete", resourceCulture);
            }
        }

        public static string MSG_0079_TestPrint_DeleteFailed
        {
            get
            {
                return ResourceManager.GetString("MSG_0079_TestPrint_DeleteFailed", resourceCulture);
            }
        }

        public static string MSG_0080_MosesSeachSettingPaperIntoSensor
        {
            get
            {
                return ResourceManager.GetString("MSG_0080_MosesSeachSettingPaperIntoSensor", resourceCulture);
            }
        }

        public static string MSG_0081_MosesSearchMediaNotFound
        {
            get
            {
                return ResourceManager.GetString("MSG_0081_MosesSearchMediaNotFound", resourceCulture);
            }
        }

        public static string MSG_0082_GetPageMosesParamInfoFailed
        {
            get
            {
                return ResourceManager.GetString("MSG_0082_GetPageMosesParamInfoFailed", resourceCulture);
            }
        }

        public static string MSG_0083_BackupDataSuccess
        {
            get
            {
                return ResourceManager.GetString("MSG_0083_BackupDataSuccess", resourceCulture);
            }
        }

        public static string MSG_0084_BackupDataError
        {
            get
            {
                return ResourceManager.GetString("MSG_0084_BackupDataError", resourceCulture);
            }
        }

        public static string MSG_0085_FolderORFileNotAccess
        {
            get
            {
                return ResourceManager.GetString("MSG_0085_FolderORFileNotAccess", resourceCulture);
            }
        }

        public static string MSG_0086_RestoreDataConfirm
        {
            get
            {
                return ResourceManager.GetString("MSG_0086_RestoreDataConfirm", resourceCulture);
            }
        }

        public static string MSG_0087_RestoreDataSuccess
        {
            get
            {
                return ResourceManager.GetString("MSG_0087_RestoreDataSuccess", resourceCulture);
            }
        }

        public static string MSG_0088_RestoreDataError
        {
            get
            {
                return ResourceManager.GetString("MSG_0088_RestoreDataError", resourceCulture);
            }
        }

        public static string MSG_0089_InvalidExportFiled
        {
            get
            {
                return ResourceManager.GetString("MSG_0089_InvalidExportFiled", resourceCulture);
            }
        }

        public static string MSG_0090_ImpotMediaCatalogNotFound
        {
            get
            {
                return ResourceManager.GetString("MSG_0090_ImpotMediaCatalogNotFound", resourceCulture);
            }
        }

        public static string MSG_0091_MediaExportSuccess
        {
            get
            {
                return ResourceManager.GetString("MSG_0091_MediaExportSuccess", resourceCulture);
            }
        }

        public static string MSG_0092_MediaExportFailed
        {
            get
            {
                return ResourceManager.GetString("MSG_0092_MediaExportFailed", resourceCulture);
            }
        }

        public static string MSG_0099_CurentPasswordNotMatch
        {
            get
            {
                return ResourceManager.GetString("MSG_0099_CurentPasswordNotMatch", resourceCulture);
            }
        }

        public static string MSG_0100_NewPasswordNotMatch
        {
            get
            {
                return ResourceManager.GetString("MSG_0100_NewPasswordNotMatch", resourceCulture);
            }
        }

        public static string MSG_0101_PasswordChangeSuccess
        {
            get
            {
                return ResourceManager.GetString("MSG_0101_PasswordChangeSuccess", resourceCulture);
            }
        }

        public static string MSG_0102_PasswordChangeFailed
        {
            get
            {
                return ResourceManager.GetString("MSG_0102_PasswordChangeFailed", resourceCulture);
            }
        }

        public static string MSG_0103_MachineConnectFailed_AuthFailed
        {
            get
            {
                return ResourceManager.GetString("MSG_0103_MachineConnectFailed_AuthFailed", resourceCulture);
            }
        }

        public static string MSG_0104_MachineConnectFailed_NotAllow
        {
            get
            {
                return ResourceManager.GetString("MSG_0104_MachineConnectFailed_NotAllow", resourceCulture);
            }
        }

        public static string MSG_0106_MachineAddCatalogFailed_NotAllow
        {
            get
            {
                return ResourceManager.GetString("MSG_0106_MachineAddCatalogFailed_NotAllow", resourceCulture);
            }
        }

        public static string MSG_0107_MachineAddCatalogFailed_OfflineFailed
        {
            get
            {
                return ResourceManager.GetString("MSG_0107_MachineAddCatalogFailed_OfflineFailed", resourceCulture);
            }
        }

        public static string MSG_0108_MachineUpdateCatalogFailed_NotAllow
        {
            get
            {
                return ResourceManager.GetString("MSG_0108_MachineUpdateCatalogFailed_NotAllow", resourceCulture);
            }
        }

        public static string MSG_0109_MachineUpdateCatalogFailed_OfflineFailed
        {
            get
            {
                return ResourceManager.GetString("MSG_0109_MachineUpdateCatalogFailed_OfflineFailed", resourceCulture);
            }
        }

        public static string MSG_0110_MachineDeleteCatalogFailed_NotAllow
        {
            get
            {
                return ResourceManager.GetString("MSG_0110_MachineDeleteCatalogFailed_NotAllow", resourceCulture);
            }
        }

        public static string MSG_0111_MachineDeleteCatalogFailed_OfflicneFailed
        {
            get
            {
                return ResourceManager.GetString("MSG_0111_MachineDeleteCatalogFailed_OfflicneFailed", resourceCulture);
            }
        }

        public static string MSG_0112_MachineDeleteCatalogFailed_TrayAssigned
        {
            get
            {
                return ResourceManager.GetString("MSG_0112_MachineDeleteCatalogFailed_TrayAssigned", resourceCulture);
            }
        }

        public static string MSG_0113_MachineAddCatalogFailed_NotAllow
        {
            get
            {
                return ResourceManager.GetString("MSG_0113_MachineAddCatalogFailed_NotAllow", resourceCulture);
            }
        }

        public static string MSG_0114_MachineAddCatalogFailed_OfflineFailed
        {
            get
            {
                return ResourceManager.GetString("MSG_0114_MachineAddCatalogFailed_OfflineFailed", resourceCulture);
            }
        }

        public static string MSG_0115_TestPrint_Failed_AuthFailed
        {
            get
            {
                return ResourceManager.GetString("MSG_0115_TestPrint_Failed_AuthFailed", resourceCulture);
            }
        }

        public static string MSG_0116_TestPrint_Failed_NotAllowed
        {
            get
            {
                return ResourceManager.GetString("MSG_0116_TestPrint_Failed_NotAllowed", resourceCulture);
            }
        }

        public static string MSG_0126_ConfirmToChangeTrayAndResetPaperSetting
        {
            get
            {
                return ResourceManager.GetString("MSG_0126_ConfirmToChangeTrayAndResetPaperSetting", resourceCulture);
            }
        }

        public static string MSG_0127_TreeNodeViewModelFolderExistedMsg
        {
            get
            {
                return ResourceManager.GetString("MSG_0127_TreeNodeViewModelFolderExistedMsg", resourceCulture);
            }
        }

        public static string MSG_0128_ConfirmDeleteItem
        {
            get
            {
                return ResourceManager.GetString("MSG_0128_ConfirmDeleteItem", resourceCulture);
            }
        }

        public static string MSG_0130_SystemError
        {
            get
            {
                return ResourceManager.GetString("MSG_0130_SystemError", resourceCulture);
            }
        }

        public static string MSG_0132_ConfirmToChangeTrayAndChangePaperSetting
        {
            get
            {
                return ResourceManager.GetString("MSG_0132_ConfirmToChangeTrayAndChangePaperSetting", resourceCulture);
            }
        }

        public static string MSG_0133_ConfirmToRestoreAdjustment
        {
            get
            {
                return ResourceManager.GetString("MSG_0133_ConfirmToRestoreAdjustment", resourceCulture);
            }
        }

        public static string MSG_0134_DoneToRestoreAdjustment
        {
            get
            {
                return ResourceManager.GetString("MSG_0134_DoneToRestoreAdjustment", resourceCulture);
            }
        }

        public static string MSG_0135_ConfirmToCalculateAdjustment
        {
            get
            {
                return ResourceManager.GetString("MSG_0135_ConfirmToCalculateAdjustment", resourceCulture);
            }
        }

        public static string MSG_0136_DoneToCalculateAdjustment
        {
            get
            {
                return ResourceManager.GetString("MSG_0136_DoneToCalculateAdjustment", resourceCulture);
            }
        }

        public static string MSG_0137_UrgeToCalculateAdjustment
        {
            get
            {
                return ResourceManager.GetString("MSG_0137_UrgeToCalculateAdjustment", resourceCulture);
            }
        }

        public static string MSG_0138_ProcessingPleaseWait
        {
            get
            {
                return ResourceManager.GetString("MSG_0138_ProcessingPleaseWait", resourceCulture);
            }
        }

        public static string MSG_0139_FailedToCalculateAdjustment
        {
            get
            {
                return ResourceManager.GetString("MSG_0139_FailedToCalculateAdjustment", resourceCulture);
            }
        }

        public static string MSG_0140_TrayNotSelected
        {
            get
            {
                return ResourceManager.GetString("MSG_0140_TrayNotSelected", resourceCulture);
            }
        }

        public static string MSG_0141_ConfirmOverwriteSameUserRegisName
        {
            get
            {
                return ResourceManager.GetString("MSG_0141_ConfirmOverwriteSameUserRegisName", resourceCulture);
            }
        }

        public static string MSG_0145_CurrentLoginUserAlreadyRemoved
        {
            get
            {
                return ResourceManager.GetString("MSG_0145_CurrentLoginUserAlreadyRemoved", resourceCulture);
            }
        }

        public static string MSG_0145_OverwriteMasterMediaConfirm
        {
            get
            {
                return ResourceManager.GetString("MSG_0145_OverwriteMasterMediaConfirm", resourceCulture);
            }
        }

        public static string MSG_0146_LocalAdminNotExistConfirm
        {
            get
            {
                return ResourceManager.GetString("MSG_0146_LocalAdminNotExistConfirm", resourceCulture);
            }
        }

        public static string MSG_0147_LdapAdminNotExistConfirm
        {
            get
            {
                return ResourceManager.GetString("MSG_0147_LdapAdminNotExistConfirm", resourceCulture);
            }
        }

        public static string MSG_0147_SyncMediaStateChanged
        {
            get
            {
                return ResourceManager.GetString("MSG_0147_SyncMediaStateChanged", resourceCulture);
            }
        }

        public static string MSG_0148_ConfirmInitPrintProperties
        {
            get
            {
                return ResourceManager.GetString("MSG_0148_ConfirmInitPrintProperties", resourceCulture);
            }
        }

        public static string MSG_0148_InputLoginAttributeName
        {
            get
            {
                return ResourceManager.GetString("MSG_0148_InputLoginAttributeName", resourceCulture);
            }
        }

        public static string MSG_0153_NoMoreImportMedia
        {
            get
            {
                return ResourceManager.GetString("MSG_0153_NoMoreImportMedia", resourceCulture);
            }
        }

        public static string MSG_0154_MediaParameterInitialized
        {
            get
            {
                return ResourceManager.GetString("MSG_0154_MediaParameterInitialized", resourceCulture);
            }
        }

        public static string MSG_129_ConfirmImportSelectedMedia
        {
            get
            {
                return ResourceManager.GetString("MSG_129_ConfirmImportSelectedMedia", resourceCulture);
            }
        }

        public static string MSG_155_UnsupportMachineVersion
        {
            get
            {
                return ResourceManager.GetString("MSG_155_UnsupportMachineVersion", resourceCulture);
            }
        }

        public static string MSG_157_AutoImagePositionAdjustmentFailed
        {
            get
            {
                return ResourceManager.GetString("MSG_157_AutoImagePositionAdjustmentFailed", resourceCulture);
            }
        }

        public static string MSG_158_AutoImagePositionAdjustmentOfflineFailed
        {
            get
            {
                return ResourceManager.GetString("MSG_158_AutoImagePositionAdjustmentOfflineFailed", resourceCulture);
            }
        }

        public static string MSG_159_AutoImagePositionAdjustmentProcessing
        {
            get
            {
                return ResourceManager.GetString("MSG_159_AutoImagePositionAdjustmentProcessing", resourceCulture);
            }
        }

        public static string MSG_160_AutoImagePositionAdjustmentNoPaper
        {
            get
            {
                return ResourceManager.GetString("MSG_160_AutoImagePositionAdjustmentNoPaper", resourceCulture);
            }
        }

        public static string MSG_161_RestoreFailedNeedUpdate
        {
            get
            {
                return ResourceManager.GetString("MSG_161_RestoreFailedNeedUpdate", resourceCulture);
            }
        }

        public static string MSG_162_ImportFailedNeedUpdate
        {
            get
            {
                return ResourceManager.GetString("MSG_162_ImportFailedNeedUpdate", resourceCulture);
            }
        }

        public static string MSG_163_SyncFailedForMediaLimit
        {
            get
            {
                return ResourceManager.GetString("MSG_163_SyncFailedForMediaLimit", resourceCulture);
            }
        }

        public static string MSG_164_AutoImagePositionAdjustmentConfirmExecution
        {
            get
            {
                return ResourceManager.GetString("MSG_164_AutoImagePositionAdjustmentConfirmExecution", resourceCulture);
            }
        }

        public static string MSG_165_ConflictsWithRegisteredDevices
        {
            get
            {
                return ResourceManager.GetString("MSG_165_ConflictsWithRegisteredDevices", resourceCulture);
            }
        }

        public static string MSG_166_PdfPrintNotSupport
        {
            get
            {
                return ResourceManager.GetString("MSG_166_PdfPrintNotSupport", resourceCulture);
            }
        }

        public static string MSG_167_UnsupportedCharCode
        {
            get
            {
                return ResourceManager.GetString("MSG_167_UnsupportedCharCode", resourceCulture);
            }
        }

        public static string MSG_168_TestChartSuccessSendPrintJob
        {
            get
            {
                return ResourceManager.GetString("MSG_168_TestChartSuccessSendPrintJob", resourceCulture);
            }
        }

        public static string MSG_169_TestChartFailedSendPrintJob
        {
            get
            {
                return ResourceManager.GetString("MSG_169_TestChartFailedSendPrintJob", resourceCulture);
            }
        }

        public static string MSG_170_ConfirmPrintStart
        {
            get
            {
                return ResourceManager.GetString("MSG_170_ConfirmPrintStart", resourceCulture);
            }
        }

        public static string MSG_171_ConfirmUnassignedMultiTrays
        {
            get
            {
                return ResourceManager.GetString("MSG_171_ConfirmUnassignedMultiTrays", resourceCulture);
            }
        }

        public static string MSG_172_FailedToRegisterCustomPaperToMachine_UnsupportedChar
        {
            get
            {
                return ResourceManager.GetString("MSG_172_FailedToRegisterCustomPaperToMachine_UnsupportedChar", resourceCulture);
            }
        }

        public static string MSG_173_ConfirmAutoImagePositionAdjustmentStart
        {
            get
            {
                return ResourceManager.GetString("MSG_173_ConfirmAutoImagePositionAdjustmentStart", resourceCulture);
            }
        }

        public static string MSG_174_FailedToUpdateToMachine_CountOver
        {
            get
            {
                return ResourceManager.GetString("MSG_174_FailedToUpdateToMachine_CountOver", resourceCulture);
            }
        }

        public static string MSG_175_FailedToUpdateToMachine_Printing
        {
            get
            {
                return ResourceManager.GetString("MSG_175_FailedToUpdateToMachine_Printing", resourceCulture);
            }
        }

        public static string MSG_176_CancelingAppliedContentFailed
        {
            get
            {
                return ResourceManager.GetString("MSG_176_CancelingAppliedContentFailed", resourceCulture);
            }
        }

        public static string MSG_177_CancelingAppliedContentFailed_OfflineFailed
        {
            get
            {
                return ResourceManager.GetString("MSG_177_CancelingAppliedContentFailed_OfflineFailed", resourceCulture);
            }
        }

        public static string MSG_178_MachineConnectFailed
        {
            get
            {
                return ResourceManager.GetString("MSG_178_MachineConnectFailed", resourceCulture);
            }
        }

        public static string MSG_179_CancelingAppliedContentFailed_CountOver
        {
            get
            {
                return ResourceManager.GetString("MSG_179_CancelingAppliedContentFailed_CountOver", resourceCulture);
            }
        }

        public static string MSG_180_MachineConnectFailed_NotAllow
        {
            get
            {
                return ResourceManager.GetString("MSG_180_MachineConnectFailed_NotAllow", resourceCulture);
            }
        }

        public static string MSG_181_ConvertedPdfInsertString
        {
            get
            {
                return ResourceManager.GetString("MSG_181_ConvertedPdfInsertString", resourceCulture);
            }
        }

        public static string MSG_182_CopyUserPaperToAnotherProduct
        {
            get
            {
                return ResourceManager.GetString("MSG_182_CopyUserPaperToAnotherProduct", resourceCulture);
            }
        }

        public static string MSG_183_ManualAdjustmentResultResetNotification
        {
            get
            {
                return ResourceManager.GetString("MSG_183_ManualAdjustmentResultResetNotification", resourceCulture);
            }
        }

        public static string MSG_184_WhatIsTheSystemVersion
        {
            get
            {
                return ResourceManager.GetString("MSG_184_WhatIsTheSystemVersion", resourceCulture);
            }
        }

        public static string OKBtnContent
        {
            get
            {
                return ResourceManager.GetString("OKBtnContent", resourceCulture);
            }
        }

        public static string PaperCoated
        {
            get
            {
                return ResourceManager.GetString("PaperCoated", resourceCulture);
            }
        }

        public static string PaperColorBlack
        {
            get
            {
                return ResourceManager.GetString("PaperColorBlack", resourceCulture);
            }
        }

        public static string PaperColorBlue
        {
            get
            {
                return ResourceManager.GetString("PaperColorBlue", resourceCulture);
            }
        }

        public static string PaperColorColoredPaper1
        {
            get
            {
                return ResourceManager.GetString("PaperColorColoredPaper1", resourceCulture);
            }
        }

        public static string PaperColorColoredPaper2
        {
            get
            {
                return ResourceManager.GetString("PaperColorColoredPaper2", resourceCulture);
            }
        }

        public static string PaperColorGray
        {
            get
            {
                return ResourceManager.GetString("PaperColorGray", resourceCulture);
            }
        }

        public static string PaperColorGreen
        {
            get
            {
                return ResourceManager.GetString("PaperColorGreen", resourceCulture);
            }
        }

        public static string PaperColorIvory
        {
            get
            {
                return ResourceManager.GetString("PaperColorIvory", resourceCulture);
            }
        }

        public static string PaperColorMulticolor
        {
            get
            {
                return ResourceManager.GetString("PaperColorMulticolor", resourceCulture);
            }
        }

        public static string PaperColorOrange
        {
            get
            {
                return ResourceManager.GetString("PaperColorOrange", resourceCulture);
            }
        }

        public static string PaperColorPink
        {
            get
            {
                return ResourceManager.GetString("PaperColorPink", resourceCulture);
            }
        }

        public static string PaperColorPurple
        {
            get
            {
                return ResourceManager.GetString("PaperColorPurple", resourceCulture);
            }
        }

        public static string PaperColorRed
        {
            get
            {
                return ResourceManager.GetString("PaperColorRed", resourceCulture);
            }
        }

        public static string PaperColorWhite
        {
            get
            {
                return ResourceManager.GetString("PaperColorWhite", resourceCulture);
            }
        }

        public static string PaperColorYellow
        {
            get
            {
                return ResourceManager.GetString("PaperColorYellow", resourceCulture);
            }
        }

        public static string PaperFeedOutputAdjustWideLCTFanLevel
        {
            get
            {
                return ResourceManager.GetString("PaperFeedOutputAdjustWideLCTFanLevel", resourceCulture);
            }
        }

        public static string PaperFeedOutputBlowerFanLevel
        {
            get
            {
                return ResourceManager.GetString("PaperFeedOutputBlowerFanLevel", resourceCulture);
            }
        }

        public static string PaperFeedOutputCoolingTransportMotorFeedSpeedAdjustment
        {
            get
            {
                return ResourceManager.GetString("PaperFeedOutputCoolingTransportMotorFeedSpeedAdjustment", resourceCulture);
            }
        }

        public static string PaperFeedOutputCPMAdjustment
        {
            get
            {
                return ResourceManager.GetString("PaperFeedOutputCPMAdjustment", resourceCulture);
            }
        }

        public static string PaperFeedOutputCPMAdjustment1
        {
            get
            {
                return ResourceManager.GetString("PaperFeedOutputCPMAdjustment1", resourceCulture);
            }
        }

        public static string PaperFeedOutputCPMAdjustment2
        {
            get
            {
                return ResourceManager.GetString("PaperFeedOutputCPMAdjustment2", resourceCulture);
            }
        }

        public static string PaperFeedOutputDecurler1FeedSpeed
        {
            get
            {
                return ResourceManager.GetString("PaperFeedOutputDecurler1FeedSpeed", resourceCulture);
            }
        }

        public static string PaperFeedOutputDecurler2FeedSpeed
        {
            get
            {
                return ResourceManager.GetString("PaperFeedOutputDecurler2FeedSpeed", resourceCulture);
            }
        }

        public static string PaperFeedOutputDecurlerFeedSpeed
        {
            get
            {
                return ResourceManager.GetString("PaperFeedOutputDecurlerFeedSpeed", resourceCulture);
            }
        }

        public static string PaperFeedOutputDecurlerFeedSpeedOff
        {
            get
            {
                return ResourceManager.GetString("PaperFeedOutputDecurlerFeedSpeedOff", resourceCulture);
            }
        }

        public static string PaperFeedOutputDecurlerFeedSpeedStrong
        {
            get
            {
                return ResourceManager.GetString("PaperFeedOutputDecurlerFeedSpeedStrong", resourceCulture);
            }
        }

        public static string PaperFeedOutputDecurlerFeedSpeedWeak
        {
            get
            {
                return ResourceManager.GetString("PaperFeedOutputDecurlerFeedSpeedWeak", resourceCulture);
            }
        }

        public static string PaperFeedOutputDoubleFeedDetect
        {
            get
            {
                return ResourceManager.GetString("PaperFeedOutputDoubleFeedDetect", resourceCulture);
            }
        }

        public static string PaperFeedOutputDoubleFeedDetectOff
        {
            get
            {
                return ResourceManager.GetString("PaperFeedOutputDoubleFeedDetectOff", resourceCulture);
            }
        }

        public static string PaperFeedOutputDoubleFeedDetectOn
        {
            get
            {
                return ResourceManager.GetString("PaperFeedOutputDoubleFeedDetectOn", resourceCulture);
            }
        }

        public static string PaperFeedOutputExitMotorFeedSpeed
        {
            get
            {
                return ResourceManager.GetString("PaperFeedOutputExitMotorFeedSpeed", resourceCulture);
            }
        }

        public static string PaperFeedOutputFeedModeStandard
        {
            get
            {
                return ResourceManager.GetString("PaperFeedOutputFeedModeStandard", resourceCulture);
            }
        }

        public static string PaperFeedOutputFusingBeltFeedSpeed
        {
            get
            {
                return ResourceManager.GetString("PaperFeedOutputFusingBeltFeedSpeed", resourceCulture);
            }
        }

        public static string PaperFeedOutputImageMagnificationAutoAdjustment
        {
            get
            {
                return ResourceManager.GetString("PaperFeedOutputImageMagnificationAutoAdjustment", resourceCulture);
            }
        }

        public static string PaperFeedOutputImageMagnificationAutoAdjustmentActivate
        {
            get
            {
                return ResourceManager.GetString("PaperFeedOutputImageMagnificationAutoAdjustmentActivate", resourceCulture);
            }
        }

        public static string PaperFeedOutputImageMagnificationAutoAdjustmentDeactivate
        {
            get
            {
                return ResourceManager.GetString("PaperFeedOutputImageMagnificationAutoAdjustmentDeactivate", resourceCulture);
            }
        }

        public static string PaperFeedOutputMaxDoubleFdRed
        {
            get
            {
                return ResourceManager.GetString("PaperFeedOutputMaxDoubleFdRed", resourceCulture);
            }
        }

        public static string PaperFeedOutputMaxNonfdngRed
        {
            get
            {
                return ResourceManager.GetString("PaperFeedOutputMaxNonfdngRed", resourceCulture);
            }
        }

        public static string PaperFeedOutputModDoubleFdRed
        {
            get
            {
                return ResourceManager.GetString("PaperFeedOutputModDoubleFdRed", resourceCulture);
            }
        }

        public static string PaperFeedOutputModNonfdngRed
        {
            get
            {
                return ResourceManager.GetString("PaperFeedOutputModNonfdngRed", resourceCulture);
            }
        }

        public static string PaperFeedOutputPaperCurl
        {
            get
            {
                return ResourceManager.GetString("PaperFeedOutputPaperCurl", resourceCulture);
            }
        }

        public static string PaperFeedOutputPaperCurlOff
        {
            get
            {
                return ResourceManager.GetString("PaperFeedOutputPaperCurlOff", resourceCulture);
            }
        }

        public static string PaperFeedOutputPaperCurlOn
        {
            get
            {
                return ResourceManager.GetString("PaperFeedOutputPaperCurlOn", resourceCulture);
            }
        }

        public static string PaperFeedOutputPickupAssistSetting
        {
            get
            {
                return ResourceManager.GetString("PaperFeedOutputPickupAssistSetting", resourceCulture);
            }
        }

        public static string PaperFeedOutputPickupAssistSettingOff
        {
            get
            {
                return ResourceManager.GetString("PaperFeedOutputPickupAssistSettingOff", resourceCulture);
            }
        }

        public static string PaperFeedOutputPickupAssistSettingOn
        {
            get
            {
                return ResourceManager.GetString("PaperFeedOutputPickupAssistSettingOn", resourceCulture);
            }
        }

        public static string PaperFeedOutputPprEdgeDetectionSensingDuration
        {
            get
            {
                return ResourceManager.GetString("PaperFeedOutputPprEdgeDetectionSensingDuration", resourceCulture);
            }
        }

        public static string PaperFeedOutputPprEdgeDetectionSensingDurationLongTime
        {
            get
            {
                return ResourceManager.GetString("PaperFeedOutputPprEdgeDetectionSensingDurationLongTime", resourceCulture);
            }
        }

        public static string PaperFeedOutputPprEdgeDetectionSensingDurationShortTime
        {
            get
            {
                return ResourceManager.GetString("PaperFeedOutputPprEdgeDetectionSensingDurationShortTime", resourceCulture);
            }
        }

        public static string PaperFeedOutputPprEdgeDetectionSensitivity
        {
            get
            {
                return ResourceManager.GetString("PaperFeedOutputPprEdgeDetectionSensitivity", resourceCulture);
            }
        }

        public static string PaperFeedOutputProcessSpeedSetting
        {
            get
            {
                return ResourceManager.GetString("PaperFeedOutputProcessSpeedSetting", resourceCulture);
            }
        }

        public static string PaperFeedOutputProcessSpeedSettingConstant
        {
            get
            {
                return ResourceManager.GetString("PaperFeedOutputProcessSpeedSettingConstant", resourceCulture);
            }
        }

        public static string PaperFeedOutputProcessSpeedSettingDeceleration
        {
            get
            {
                return ResourceManager.GetString("PaperFeedOutputProcessSpeedSettingDeceleration", resourceCulture);
            }
        }

        public static string PaperFeedOutputProdDownJ036WithA4LT2SidedWT8
        {
            get
            {
                return ResourceManager.GetString("PaperFeedOutputProdDownJ036WithA4LT2SidedWT8", resourceCulture);
            }
        }

        public static string PaperFeedOutputProdDownJ036WithA4LT2SidedWT8Off
        {
            get
            {
                return ResourceManager.GetString("PaperFeedOutputProdDownJ036WithA4LT2SidedWT8Off", resourceCulture);
            }
        }

        public static string PaperFeedOutputRegistJamDetectionWithFeedDirection
        {
            get
            {
                return ResourceManager.GetString("PaperFeedOutputRegistJamDetectionWithFeedDirection", resourceCulture);
            }
        }

        public static string PaperFeedOutputRegistJamDetectionWithFeedDirectionOff
        {
            get
            {
                return ResourceManager.GetString("PaperFeedOutputRegistJamDetectionWithFeedDirectionOff", resourceCulture);
            }
        }

        public static string PaperFeedOutputRegistJamDetectionWithFeedDirectionOn
        {
            get
            {
                return ResourceManager.GetString("PaperFeedOutputRegistJamDetectionWithFeedDirectionOn", resourceCulture);
            }
        }

        public static string PaperFeedOutputRegistrationAdjustmentAcrossFeed
        {
            get
            {
                return ResourceManager.GetString("PaperFeedOutputRegistrationAdjustmentAcrossFeed", resourceCulture);
            }
        }

        public static string PaperFeedOutputRegistrationAdjustmentAcrossFeedOff
        {
            get
            {
                return ResourceManager.GetString("PaperFeedOutputRegistrationAdjustmentAcrossFeedOff", resourceCulture);
            }
        }

        public static string PaperFeedOutputRegistrationAdjustmentAcrossFeedOn
        {
            get
            {
                return ResourceManager.GetString("PaperFeedOutputRegistrationAdjustmentAcrossFeedOn", resourceCulture);
            }
        }

        public static string PaperFeedOutputRegistrationGateReferencePositionAdjustment
        {
            get
            {
                return ResourceManager.GetString("PaperFeedOutputRegistrationGateReferencePositionAdjustment", resourceCulture);
            }
        }

        public static string PaperFeedOutputSideFanLevel
        {
            get
            {
                return ResourceManager.GetString("PaperFeedOutputSideFanLevel", resourceCulture);
            }
        }

        public static string PaperFeedOutputSideFanShutter
        {
            get
            {
                return ResourceManager.GetString("PaperFeedOutputSideFanShutter", resourceCulture);
            }
        }

        public static string PaperFeedOutputSideFanShutterOff
        {
            get
            {
                return ResourceManager.GetString("PaperFeedOutputSideFanShutterOff", resourceCulture);
            }
        }

        public static string PaperFeedOutputSideFanShutterOn
        {
            get
            {
                return ResourceManager.GetString("PaperFeedOutputSideFanShutterOn", resourceCulture);
            }
        }

        public static string PaperFeedOutputSwitchbackFeedSpeedEntrance
        {
            get
            {
                return ResourceManager.GetString("PaperFeedOutputSwitchbackFeedSpeedEntrance", resourceCulture);
            }
        }

        public static string PaperFeedOutputSwitchbackFeedSpeedExit
        {
            get
            {
                return ResourceManager.GetString("PaperFeedOutputSwitchbackFeedSpeedExit", resourceCulture);
            }
        }

        public static string PaperFeedOutputSwitchPaperLoadUpperLimit
        {
            get
            {
                return ResourceManager.GetString("PaperFeedOutputSwitchPaperLoadUpperLimit", resourceCulture);
            }
        }

        public static string PaperFeedOutputSwitchPaperLoadUpperLimitHigh
        {
            get
            {
                return ResourceManager.GetString("PaperFeedOutputSwitchPaperLoadUpperLimitHigh", resourceCulture);
            }
        }

        public static string PaperFeedOutputSwitchPaperLoadUpperLimitLow
        {
            get
            {
                return ResourceManager.GetString("PaperFeedOutputSwitchPaperLoadUpperLimitLow", resourceCulture);
            }
        }

        public static string PaperFeedOutputTemperatureAdjustment1
        {
            get
            {
                return ResourceManager.GetString("PaperFeedOutputTemperatureAdjustment1", resourceCulture);
            }
        }

        public static string PaperFeedOutputTemperatureAdjustment2
        {
            get
            {
                return ResourceManager.GetString("PaperFeedOutputTemperatureAdjustment2", resourceCulture);
            }
        }

        public static string PaperFeedOutputTitle
        {
            get
            {
                return ResourceManager.GetString("PaperFeedOutputTitle", resourceCulture);
            }
        }

        public static string PaperFeedOutputTransFusingTransferBelt1FeedSpeed
        {
            get
            {
                return ResourceManager.GetString("PaperFeedOutputTransFusingTransferBelt1FeedSpeed", resourceCulture);
            }
        }

        public static string PaperFeedOutputTransFusingTransferBelt2FeedSpeed
        {
            get
            {
                return ResourceManager.GetString("PaperFeedOutputTransFusingTransferBelt2FeedSpeed", resourceCulture);
            }
        }

        public static string PaperFeedOutputTwoTrayLCTPaperFeedMode
        {
            get
            {
                return ResourceManager.GetString("PaperFeedOutputTwoTrayLCTPaperFeedMode", resourceCulture);
            }
        }

        public static string PaperFeedOutputUpdraftFanLevel
        {
            get
            {
                return ResourceManager.GetString("PaperFeedOutputUpdraftFanLevel", resourceCulture);
            }
        }

        public static string PaperFeedOutputUpdraftFanShutter
        {
            get
            {
                return ResourceManager.GetString("PaperFeedOutputUpdraftFanShutter", resourceCulture);
            }
        }

        public static string PaperFeedOutputUpdraftFanShutterOff
        {
            get
            {
                return ResourceManager.GetString("PaperFeedOutputUpdraftFanShutterOff", resourceCulture);
            }
        }
    }
}
