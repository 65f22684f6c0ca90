/*
 * Shows modal WPF message boxes whose text comes from localized resource strings. Every public
 * method turns a resource key and its arguments into text through formatMessage. It then hands the
 * text to invokeDialog, which logs it, shows the box on the application's dispatcher thread and
 * logs the button the user chose. The warning and error variants also derive a 32-bit code from a
 * site code and the key's entry in ResKeyToMsgCodeTable, and append that code in hexadecimal on a
 * new line. The information and Yes/No variants show no code. The only state is the static logger
 * and the static lookup table, so instances hold no data of their own.
 */
using log4net;
using System;
using System.Collections.Generic;
using System.Windows;
using Com.Ralvirix.Obdavia.Lang.Properties;

namespace Com.Ralvirix.Obdavia.Service
{
    /// <summary>
    /// Every public call blocks its caller until the user dismisses the dialog.
    /// </summary>
    public sealed class DialogService : IDialogService
    {
        /// <summary>
        /// invokeDialog writes one Info entry before a dialog opens and one after it closes, so
        /// each dialog leaves a pair of log lines.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(typeof(DialogService));

        /// <summary>
        /// リソースキーとエラーコードの対応表。
        /// </summary>
        private static readonly Dictionary<string, ushort> ResKeyToMsgCodeTable = new Dictionary<string, ushort>()
        {
            { "MSG_0001_ApplicationStartError", 1 },
            { "MSG_0002_AuthenticationServerConnectionError", 2 },
            { "MSG_0003_UserLoginAuthenticationError", 3 },
            { "MSG_0006_InvalidUserName", 4 },
            { "MSG_0007_InvalidPassword", 5 },
            { "MSG_0054_MediaManagementConnectionFailedMsg", 6 },
            { "MSG_0012_MachineConnectionCanNotGetProductionMsg", 7 },
            { "MSG_0014_FailedToSaveSetting", 8 },
            { "MSG_0015_MachineConnectionMediaSaveErrorMsg", 9},
            { "OBDAVIA_MSG_0016_RegisterMachineSuccess", 16 },
            { "MSG_0017_MediaManagementModelNotMatchMsg", 17 },
            { "MSG_0018_MediaManagementDestinationNotMatchMsg", 18 },
            { "MSG_0019_MachineConnectionEditFailed", 19 },
            { "MSG_0020_MachineConnectionEditSuccessful", 20 },
            { "MSG_0021_MachineConnectionSelectMachineContoDeleteQuestion", 21 },
            { "MSG_0022_MachineConnectionSelectMachineContoDeleteSuccessful", 22 },
            { "MSG_0023_MachineConnectionSelectMachineContoDeleteError", 23 },
            { "MSG_0025_InvalidServername", 24 },
            { "MSG_0029_AdminUserNotExist", 25 },
            { "MSG_0036_PasswordNotMatch", 32 },
            { "MSG_0037_AddUserUserNameExisted", 33 },
            { "MSG_0042_LocalUserDeleteConfirm", 34 },
            { "MSG_0051_LocalMediaMainLimitMediasMsg", 35 },
            { "MSG_0052_WizardIMediaCatalogNameError", 36 },
            { "MSG_0055_MediaManagementMethodNotAllowedMsg", 37 },
            { "MSG_0056_DifferentModel", 38 },
            { "MSG_0057_DifferentMachine", 39 },
            { "MSG_0058_AddMediaLimitMachine", 40 },
            { "MSG_0059_MediaManagementDataExistedMsg", 41 },
            { "MSG_0060_AddMediaCatalogFailed", 48 },
            { "MSG_0061_CreateMediaCatalogFailed", 49 },
            { "MSG_0062_MediaCatalogEditFailed", 50 },
            { "MSG_0063_MediaCatalogEditFailed_Add", 51 },
            { "MSG_0064_MediaCatalogUpdateToMachineFailed", 52 },
            { "MSG_0065_DeleteMediaConfirmDelete", 53 },
            { "MSG_0066_MediaCatalogDeleteToMachineFailed", 54 },
            { "MSG_0067_MediaCatalogDeleteFailed", 55 },
            { "MSG_0068_MediaManagementCountOverMsg", 56 },
            { "MSG_0069_MediaCatalogAddToMachineFailed", 57 },
            { "MSG_0070_TestPrint_Failed", 64 },
            { "OBDAVIA_MSG_0071_PrintingOverPeriodTimeMsg", 65 },
            { "MSG_0072_TestPrint_Success", 66 },
            { "MSG_0073_TestPrint_NotPdf", 67 },
            { "MSG_0076_TestPrint_AddFaild", 68 },
            { "MSG_0077_TestPrint_EditFailed", 69 },
            { "MSG_0078_TestPrint_ConfirmDelete", 70 },
            { "MSG_0079_TestPrint_DeleteFailed", 71 },
            { "MSG_0081_MosesSearchMediaNotFound", 72 },
            { "MSG_0083_BackupDataSuccess", 73 },
            { "MSG_0084_BackupDataError", 80 },
            { "MSG_0086_RestoreDataConfirm", 81 },
            { "MSG_0088_RestoreDataError", 83 },
            { "MSG_0089_InvalidExportFiled", 84 },
            { "MSG_0090_ImpotMediaCatalogNotFound", 85 },
            { "MSG_0091_MediaExportSuccess", 86 },
            { "MSG_0092_MediaExportFailed", 87 },
            { "MSG_0099_CurentPasswordNotMatch", 88 },
            { "MSG_0100_NewPasswordNotMatch", 89 },
            { "MSG_0101_PasswordChangeSuccess", 96 },
            { "MSG_0102_PasswordChangeFailed", 97 },
            { "MSG_0103_MachineConnectFailed_AuthFailed", 98 },
            { "MSG_0104_MachineConnectFailed_NotAllow", 99 },
            { "MSG_0106_MachineAddCatalogFailed_NotAllow", 100 },
            { "MSG_0107_MachineAddCatalogFailed_OfflineFailed", 101 },
            { "MSG_0108_MachineUpdateCatalogFailed_NotAllow", 102 },
            { "MSG_0109_MachineUpdateCatalogFailed_OfflineFailed", 103 },
            { "MSG_0110_MachineDeleteCatalogFailed_NotAllow", 104 },
            { "MSG_0111_MachineDeleteCatalogFailed_OfflicneFailed", 105 },
            { "MSG_0112_MachineDeleteCatalogFailed_TrayAssigned", 112 },
            { "MSG_0113_MachineAddCatalogFailed_NotAllow", 113 },
            { "MSG_0114_MachineAddCatalogFailed_OfflineFailed", 114 },
            { "TreeNodeInforDropExistedMedia", 115 },
            { "MSG_0126_ConfirmToChangeTrayAndResetPaperSetting", 116 },
            { "MSG_0127_TreeNodeViewModelFolderExistedMsg", 117 },
            { "MSG_0128_ConfirmDeleteItem", 118 },
            { "MSG_129_ConfirmImportSelectedMedia", 119 },
            { "MSG_0130_SystemError", 120 },
            { "OBDAVIA_MSG_0125_ConfirmCloseApp", 121 },
            { "MSG_0132_ConfirmToChangeTrayAndChangePaperSetting", 128 },
            { "MSG_0133_ConfirmToRestoreAdjustment", 129 },
            { "MSG_0134_DoneToRestoreAdjustment", 130 },
            { "MSG_0135_ConfirmToCalculateAdjustment", 131 },
            { "MSG_0136_DoneToCalculateAdjustment", 132 },
            { "MSG_0137_UrgeToCalculateAdjustment", 133 },
            { "MSG_0139_FailedToCalculateAdjustment", 134 },
            { "MSG_0141_ConfirmOverwriteSameUserRegisName", 135 },
            { "OBDAVIA_MSG_0136_OutputTrayNotExist", 136 },
            { "OBDAVIA_MSG_0138_ConfirmLoginByLocalUser", 137 },
            { "MSG_0145_OverwriteMasterMediaConfirm", 144 },
            { "OBDAVIA_MSG_0146_SyncMediaCountOver", 145 },
            { "MSG_0147_SyncMediaStateChanged", 146 },
            { "MSG_0148_ConfirmInitPrintProperties", 147 },
            { "OBDAVIA_MSG_0143", 148 },
            { "OBDAVIA_MSG_0149", 149 },
            { "OBDAVIA_MSG_0144", 150 },
            { "MSG_0153_NoMoreImportMedia", 151 },
            { "MSG_0145_CurrentLoginUserAlreadyRemoved", 152 },
            { "MSG_0146_LocalAdminNotExistConfirm", 153 },
            { "MSG_0147_LdapAdminNotExistConfirm", 256 }, // 同名コード発生不可避のためレンジ外出力
            { "MSG_0148_InputLoginAttributeName", 257 },
            { "MSG_0154_MediaParameterInitialized", 258 },
            { "OBDAVIA_MSG_0134_TestChartPrintControlIndeterminateSize", 264 },
            { "MSG_0024_InputServername", 265 },
            { "MSG_0026_InputBaseDN", 272 },
            { "MSG_0030_InputUserName", 273 },
            { "MSG_0032_InputPassword", 274 },
            { "MSG_0085_FolderORFileNotAccess", 275 },
            { "MSG_163_SyncFailedForMediaLimit", 276 },
            { "MSG_0115_TestPrint_Failed_AuthFailed", 277 },
            { "MSG_0116_TestPrint_Failed_NotAllowed", 278 },
            { "MSG_166_PdfPrintNotSupport", 279 },
            { "MSG_165_ConflictsWithRegisteredDevices", 280 },
            { "MSG_155_UnsupportMachineVersion", 281 },
            { "MSG_168_TestChartSuccessSendPrintJob", 66 },
            { "MSG_169_TestChartFailedSendPrintJob", 64 },
            { "MSG_170_ConfirmPrintStart", 148 },
            { "MSG_171_ConfirmUnassignedMultiTrays", 288 },
            { "MSG_167_UnsupportedCharCode", 289 },
            { "MSG_172_FailedToRegisterCustomPaperToMachine_UnsupportedChar", 290 },
            { "MSG_174_FailedToUpdateToMachine_CountOver", 291 },
            { "MSG_175_FailedToUpdateToMachine_Printing", 292}, 
            { "MSG_176_CancelingAppliedContentFailed", 374},
            { "MSG_177_CancelingAppliedContentFailed_OfflineFailed", 375}, 
            { "MSG_178_MachineConnectFailed", 376},
            { "MSG_179_CancelingAppliedContentFailed_CountOver", 377},  
            { "MSG_180_MachineConnectFailed_NotAllow", 384}, 
            { "MSG_181_ConvertedPdfInsertString", 385},
            { "MSG_183_ManualAdjustmentResultResetNotification", 387},
        };

        /// <summary>
        /// エラーコードを計算する。
        /// </summary>
        /// <param name="siteCode">拠点識別用コード。</param>
        /// <param name="resourceKey">メッセージリソースキー。</param>
        /// <returns>エラーコード。</returns>
        private uint resolveErrorCode(SiteCode siteCode, string resourceKey)
        {
            // This starting value is only a placeholder, because TryGetValue overwrites the out
            // variable even when the key is absent.
            ushort codeNumber = ushort.MaxValue;
            // An unlisted key is not an error here; it just gets the fallback code. A null
            // resourceKey makes TryGetValue throw ArgumentNullException.
            if (!ResKeyToMsgCodeTable.TryGetValue(resourceKey, out codeNumber))
            {
                // A failed TryGetValue leaves codeNumber at 0, so this reset is needed. With it,
                // an unknown key shows FFFF in the low half instead of looking like a real code 0.
                codeNumber = ushort.MaxValue;
            }
            // The site code fills the upper 16 bits and the table number fills the lower 16.
            // Example: a site code whose value is 2 with MSG_0003_UserLoginAuthenticationError (3)
            // gives 0x00020003, and an unlisted key with the same site gives 0x0002FFFF. Any
            // site-code bits above the 16th are shifted out of the uint and lost. Table values are
            // not unique: MSG_168_TestChartSuccessSendPrintJob and MSG_0072_TestPrint_Success both
            // give 66, so a code does not always identify a single key.
            return ((uint)siteCode << 16) | codeNumber;
        }

        /// <summary>
        /// Dispatcherに所属する方法、ダイアログを表示する。
        /// </summary>
        /// <param name="text">表示する文字列。</param>
        /// <param name="button">ボタンの組み合わせ。</param>
        /// <param name="icon">アイコン</param>
        /// <returns>ユーザーが選択したボタン。</returns>
        private MessageBoxResult invokeDialog(string text, MessageBoxButton button, MessageBoxImage icon)
        {

            // CR LF pairs are written as the literal characters \r\n so a multi-line message stays
            // on one log line. text is non-null here because formatMessage throws earlier for a
            // missing resource.
            log.Info(string.Format("Show Message Dialog : \"{0}\", {1}, {2}",text.Replace("\r\n", @"\r\n"), button.ToString(), icon.ToString()));

            // Dispatcher.Invoke runs the delegate synchronously on the UI thread, so this method
            // can be called from background threads. The calling thread waits until the box is
            // closed and then receives its result. Application.Current must exist, which holds
            // only inside a running WPF application.
            MessageBoxResult result = Application.Current.Dispatcher.Invoke(delegate
            {
                // No owner window is passed, so the box is not attached to any particular window.
                return MessageBox.Show(text,
                    Resources.MainScreenTitle,  // メインウィンドウのタイトルと揃える
                    button,
                    icon);
            });

            // Logged after the user answers, pairing with the entry written before the dialog
            // opened.
            log.Info(string.Format("DialogResult = {0}", result.ToString()));

            return result;

        }

        /// <summary>
        /// Resourceから指定されたキー文字列に対応した文字列をフォーマットして返す。
        /// </summary>
        /// <param name="resourceKey">Resourceのキー</param>
        /// <param name="args">可変長引数リスト</param>
        /// <returns>メッセージ文字列</returns>
        private string formatMessage(string resourceKey, params object[] args)
        {
            // Looks the key up through the generated Resources class for the current UI culture,
            // then fills the {0}, {1}… placeholders from args. If the key has no resource,
            // GetString returns null and string.Format throws ArgumentNullException, so no dialog
            // appears. A placeholder index beyond args.Length throws FormatException.
            return string.Format(Resources.ResourceManager.GetString(resourceKey), args);
        }

        /// <summary>
        /// メッセージの末尾にエラーコードの文字列を付加する。
        /// </summary>
        /// <param name="message">元となるメッセージ。</param>
        /// <param name="errorCode">エラーコード。</param>
        /// <returns>エラーコードを含むメッセージ。</returns>
        private string appendErrorCode(string message, uint errorCode)
        {
            // Produces the message, a line break, and the code as eight zero-padded uppercase hex
            // digits in parentheses. For example, 0x00020003 becomes "(00020003)" on its own line
            // beneath the text.
            return string.Format("{0}{1}({2:X08})",
                message,
                Environment.NewLine,
                errorCode);
        }

        /// <summary>
        /// 情報ダイアログを表示する。
        /// </summary>
        /// <param name="resourceKey">メッセージリソースキー</param>
        /// <param name="args">可変長引数リスト</param>
        public void ShowInformationDialog(string resourceKey, params object[] args)
        {
            // Informational dialogs show only the localized text, with no code appended.
            var message = this.formatMessage(resourceKey, args);
            this.invokeDialog(message, MessageBoxButton.OK, MessageBoxImage.Information);
        }

        /// <summary>
        /// Yes/Noダイアログを表示する。
        /// </summary>
        /// <param name="resourceKey">リソースキー</param>
        /// <param name="args">可変長引数リスト</param>
        /// <returns>Yesが表示された場合:true, No/Cancelが表示された場合:false</returns>
        public bool ShowYesNoDialog(string resourceKey, params object[] args)
        {
            var message = this.formatMessage(resourceKey, args);
            // Only a Yes answer gives true; No, or any other result the box reports, gives false.
            return (this.invokeDialog(message, MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes);
        }

        /// <summary>
        /// 警告ダイアログを表示する。
        /// </summary>
        /// <param name="siteCode">拠点識別用コード。</param>
        /// <param name="resourceKey">メッセージリソースキー。</param>
        /// <param name="args">可変長引数リスト</param>
        public void ShowWarningDialog(SiteCode siteCode, string resourceKey, params object[] args)
        {
            // Both the code and the text come from the same resourceKey. A key missing from the
            // table still shows its text with the FFFF fallback code. A key with no resource
            // string fails in formatMessage before anything is shown.
            var errorCode = this.resolveErrorCode(siteCode, resourceKey);
            var message = this.appendErrorCode(this.formatMessage(resourceKey, args), errorCode);
            this.invokeDialog(message, MessageBoxButton.OK, MessageBoxImage.Warning);
        }

        /// <summary>
        /// エラーダイアログを表示する。
        /// </summary>
        /// <param name="siteCode">拠点識別用コード。</param>
        /// <param name="resourceKey">メッセージリソースキー。</param>
        /// <param name="args">可変長引数リスト</param>
        public void ShowErrorDialog(SiteCode siteCode, string resourceKey, params object[] args)
        {
            // Identical to the warning path apart from the Error icon, so the same code and
            // failure rules apply.
            var errorCode = this.resolveErrorCode(siteCode, resourceKey);
            var message = this.appendErrorCode(this.formatMessage(resourceKey, args), errorCode);
            this.invokeDialog(message, MessageBoxButton.OK, MessageBoxImage.Error);
        }
    }
}
