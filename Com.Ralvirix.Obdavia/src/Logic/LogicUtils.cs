/*
 * Helpers for media handling against a machine: filling in a default calibration, carrying
 * identity and metadata fields from one media object to another, turning machine error codes into
 * user dialogs, and validity checks. Every Show method logs the code and site at debug level, then
 * picks a message key, and shows it through the lazily created DialogService property. Replacing
 * that property therefore redirects every dialog these helpers show. Codes without their own case
 * fall to a generic failure message for that operation.
 */
using Com.Ralvirix.Obdavia.Machine;
using Com.Ralvirix.Obdavia.Model.Enums;
using Com.Ralvirix.Obdavia.Model.Media;
using Com.Ralvirix.Obdavia.Model.Setting;
using Com.Ralvirix.Obdavia.Service;
using Com.Ralvirix.Obdavia.Service.Repositories.Machines;
using Com.Ralvirix.Obdavia.Utility.Constants;
using log4net;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
namespace Com.Ralvirix.Obdavia.Logic
{
    static class LogicUtils
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private static IDialogService _dialogService = null;
        /// <summary>
        /// Created on first read when nothing has been assigned. Assigning an implementation
        /// replaces it for every later call. Assigning null makes the next read create a fresh
        /// DialogService.
        /// </summary>
        public static IDialogService DialogService
        {
            get
            {
                if (_dialogService == null) { _dialogService = new DialogService(); }
                return _dialogService;
            }
            set { _dialogService = value; }
        }

        /// <summary>
        /// Returns null and leaves the media untouched when it is not a KurofuneMedia, or when the
        /// machine already accepts its calibration type name. Otherwise the media is changed in
        /// place to the machine's default calibration name. The returned info then records
        /// CalibrationName as the initialized property.
        /// </summary>
        public static PropertyInitializedMediaInfo SetDefaultCalibrationIfNecessary(MachineSetting machine, CustomMedia media)
        {
            KurofuneMedia kuro = media as KurofuneMedia;
            if (kuro == null) { return null; }
            if (machine.IsValidCalibrationTypeName(kuro.CalibrationType)) { return null; }
            kuro.CalibrationType = machine.DefaultCalibrationTypeName;

            PropertyInitializedMediaInfo pinfo = new PropertyInitializedMediaInfo(media);
            pinfo.AddInitializedProperty(InitializedMediaProperty.CalibrationName);
            return pinfo;
        }

        /// <summary>
        /// Overwrites identity, sync, state, vendor, comment, file-version and user fields of 'to'
        /// with those of 'from', which is only read. Both objects and their PrintControl are
        /// dereferenced without checks.
        /// </summary>
        public static void CopyNotComparedProperties(CustomMedia to, CustomMedia from)
        {
            to.Guid = from.Guid;
            to.Id = from.Id;
            to.SynchState = from.SynchState;
            to.MachineGuid = from.MachineGuid;
            to.State = from.State;
            to.DeviceSerialNumber = from.DeviceSerialNumber;
            to.Vendor = from.Vendor;
            to.MqpComment = from.MqpComment;
            to.MqpFileVersion = from.MqpFileVersion;
            to.MQPDataVersion = from.MQPDataVersion;
            to.UserSpecific1 = from.UserSpecific1;
            to.UserSpecific2 = from.UserSpecific2;
            to.PrintControl.SettingStateInfo = from.PrintControl.SettingStateInfo;

            // 黒船・タブ
            if (to is KurofuneMedia && from is KurofuneMedia)
            {
                // Tab fields move only when both sides are KurofuneMedia and fall in the same
                // paper-type group: both type 5, or both not 5. When one side is 5 and the other
                // is not, none of them are copied, so 'to' keeps its own tab layout.
                KurofuneMedia toK = to as KurofuneMedia;
                KurofuneMedia fromK = from as KurofuneMedia;
                // Within paper type 5, what is copied depends on both sides having the same tab
                // method. With Shift on both, only the shift quality moves. With TextOnTab on
                // both, the top margin and the tab height and width move. With any other pairing,
                // nothing is copied.
                if (toK.PrintControl.PaperType == 5 && fromK.PrintControl.PaperType == 5)          // タブ紙
                {
                    if (toK.TabMethod == TabMethod.Shift && fromK.TabMethod == TabMethod.Shift)      // 置き換え
                    {
                        toK.PrintControl.PaperTypeIndexShiftQuality = fromK.PrintControl.PaperTypeIndexShiftQuality;
                    }
                    else if (toK.TabMethod == TabMethod.TextOnTab && fromK.TabMethod == TabMethod.TextOnTab)   // タブ位置
                    {
                        toK.TopMargin = fromK.TopMargin;
                        toK.TabHeight = fromK.TabHeight;
                        toK.TabWidth = fromK.TabWidth;
                    }
                    else if (toK.TabMethod == TabMethod.TextOnTab && fromK.TabMethod == TabMethod.TextOnTab) // 追加
                    {
                        toK.PrintControl.PaperTypeIndexNumber = fromK.PrintControl.PaperTypeIndexNumber;
                        toK.PrintControl.PaperTypeIndexShiftQuality = fromK.PrintControl.PaperTypeIndexShiftQuality;
                        toK.TopMargin = fromK.TopMargin;
                        toK.TabHeight = fromK.TabHeight;
                        toK.TabWidth = fromK.TabWidth;
                    }
                }
                else if (toK.PrintControl.PaperType != 5 && fromK.PrintControl.PaperType != 5)     // 通常紙-通常紙
                {
                    // Neither side is type 5, so every tab-related field is copied, TabMethod
                    // included, and 'to' ends up with the same tab setup as 'from'.
                    toK.PrintControl.PaperTypeIndexNumber = fromK.PrintControl.PaperTypeIndexNumber;
                    toK.PrintControl.PaperTypeIndexShiftQuality = fromK.PrintControl.PaperTypeIndexShiftQuality;
                    toK.TopMargin = fromK.TopMargin;
                    toK.TabHeight = fromK.TabHeight;
                    toK.TabWidth = fromK.TabWidth;
                    toK.TabMethod = fromK.TabMethod;
                }
            }

            // 印刷設定ウィンドウ用プロパティ
            if (to.Machine == MachineType.AndromedaP2 ||
                to.Machine == MachineType.TaurusC3 ||
                to.Machine == MachineType.TaurusP3)
            {
                // The names are copied only when 'to' is one of these three machine types; the
                // machine type of 'from' is not checked.
                to.PrintControl.MediaName = from.PrintControl.MediaName;
                to.PrintControl.MakerName = from.PrintControl.MakerName;
            }
        }

        /// <summary>
        /// Authentication, permission, unsupported media management and unsupported version each
        /// get their own message. Any other code falls to the generic connection-failed message.
        /// </summary>
        public static void ShowConnectError(SiteCode siteCode, ErrorCodeDef errorCode)
        {
            log.Debug(string.Format("{0} ({1})", errorCode, siteCode));
            switch (errorCode)
            {
                case ErrorCodeDef.Unauthorized:
                    DialogService.ShowErrorDialog(siteCode, "MSG_0103_MachineConnectFailed_AuthFailed");
                    break;
                case ErrorCodeDef.Forbidden:
                    DialogService.ShowErrorDialog(siteCode, "MSG_0104_MachineConnectFailed_NotAllow");
                    break;
                case ErrorCodeDef.MmUnsupported:
                    DialogService.ShowErrorDialog(siteCode, "MSG_0055_MediaManagementMethodNotAllowedMsg");
                    break;
                case ErrorCodeDef.UnsupportedMMVersion:
                    DialogService.ShowErrorDialog(siteCode, "MSG_155_UnsupportMachineVersion");
                    break;
                default:
                    DialogService.ShowErrorDialog(siteCode, "MSG_0054_MediaManagementConnectionFailedMsg");
                    break;
            }
        }

        /// <summary>
        /// Conflict is shown as a warning rather than an error. MediaCountOver has its own message
        /// here, while ShowUpdateErrorWhenSyncToMachine sends it to the generic update-failed
        /// message.
        /// </summary>
        public static void ShowUpdateError(SiteCode siteCode, ErrorCodeDef errorCode)
        {
            log.Debug(string.Format("{0} ({1})", errorCode, siteCode));
            switch (errorCode)
            {
                case ErrorCodeDef.CatalogInitialized:
                    DialogService.ShowErrorDialog(siteCode, "MSG_0109_MachineUpdateCatalogFailed_OfflineFailed");
                    break;
                case ErrorCodeDef.Forbidden:
                    DialogService.ShowErrorDialog(siteCode, "MSG_0108_MachineUpdateCatalogFailed_NotAllow");
                    break;
                case ErrorCodeDef.UnsupportedCharCode:
                    DialogService.ShowErrorDialog(siteCode, "MSG_167_UnsupportedCharCode");
                    break;
                case ErrorCodeDef.Conflict:
                    DialogService.ShowWarningDialog(siteCode, "MSG_0059_MediaManagementDataExistedMsg");
                    break;
                case ErrorCodeDef.MediaCountOver:
                    DialogService.ShowErrorDialog(siteCode, "MSG_174_FailedToUpdateToMachine_CountOver");
                    break;
                default:
                    DialogService.ShowErrorDialog(siteCode, "MSG_0064_MediaCatalogUpdateToMachineFailed");
                    break;
            }
        }

        /// <summary>
        /// UnprocessableEntity is shown as a warning with the tray-assigned message; all other
        /// codes produce error dialogs.
        /// </summary>
        public static void ShowDeleteError(SiteCode siteCode, ErrorCodeDef errorCode)
        {
            log.Debug(string.Format("{0} ({1})", errorCode, siteCode));
            switch (errorCode)
            {
                case ErrorCodeDef.CatalogInitialized:
                    DialogService.ShowErrorDialog(siteCode, "MSG_0111_MachineDeleteCatalogFailed_OfflicneFailed");
                    break;
                case ErrorCodeDef.Forbidden:
                    DialogService.ShowErrorDialog(siteCode, "MSG_0110_MachineDeleteCatalogFailed_NotAllow");
                    break;
                case ErrorCodeDef.UnprocessableEntity:
                    DialogService.ShowWarningDialog(siteCode, "MSG_0112_MachineDeleteCatalogFailed_TrayAssigned");
                    break;
                default:
                    DialogService.ShowErrorDialog(siteCode, "MSG_0066_MediaCatalogDeleteToMachineFailed");
                    break;
            }
        }

        /// <summary>
        /// For UnsupportedCharCode, the target's user registration name is passed as a message
        /// argument, so target and its PrintControl must be non-null when that code arrives. Other
        /// codes do not touch target.
        /// </summary>
        public static void ShowRegisterErrorWhenSyncToMachine(SiteCode siteCode, ErrorCodeDef errorCode, CustomMedia target)
        {
            log.Debug(string.Format("{0} ({1})", errorCode, siteCode));
            switch (errorCode)
            {
                case ErrorCodeDef.CatalogInitialized:
                    DialogService.ShowErrorDialog(siteCode, "MSG_0114_MachineAddCatalogFailed_OfflineFailed");
                    break;
                case ErrorCodeDef.Forbidden:
                    DialogService.ShowErrorDialog(siteCode, "MSG_0113_MachineAddCatalogFailed_NotAllow");
                    break;
                case ErrorCodeDef.UnsupportedCharCode:
                    DialogService.ShowErrorDialog(siteCode, "MSG_172_FailedToRegisterCustomPaperToMachine_UnsupportedChar", target.PrintControl.UserRegisName);
                    break;
                default:
                    DialogService.ShowErrorDialog(siteCode, "MSG_0069_MediaCatalogAddToMachineFailed");
                    break;
            }
        }

        /// <summary>
        /// Differs from ShowUpdateError in two ways. UnsupportedCharCode uses the registration
        /// message with the target's user registration name. MediaCountOver has no case of its own
        /// and gets the generic message.
        /// </summary>
        public static void ShowUpdateErrorWhenSyncToMachine(SiteCode siteCode, ErrorCodeDef errorCode, CustomMedia target)
        {
            log.Debug(string.Format("{0} ({1})", errorCode, siteCode));
            switch (errorCode)
            {
                case ErrorCodeDef.CatalogInitialized:
                    DialogService.ShowErrorDialog(siteCode, "MSG_0109_MachineUpdateCatalogFailed_OfflineFailed");
                    break;
                case ErrorCodeDef.Forbidden:
                    DialogService.ShowErrorDialog(siteCode, "MSG_0108_MachineUpdateCatalogFailed_NotAllow");
                    break;
                case ErrorCodeDef.UnsupportedCharCode:
                    DialogService.ShowErrorDialog(siteCode, "MSG_172_FailedToRegisterCustomPaperToMachine_UnsupportedChar", target.PrintControl.UserRegisName);
                    break;
                case ErrorCodeDef.Conflict:
                    DialogService.ShowWarningDialog(siteCode, "MSG_0059_MediaManagementDataExistedMsg");
                    break;
                default:
                    DialogService.ShowErrorDialog(siteCode, "MSG_0064_MediaCatalogUpdateToMachineFailed");
                    break;
            }
        }

        /// <summary>
        /// Besides showing the dialog, reports through saveToLocal whether the media should still
        /// be kept locally. It is true for every code except UnsupportedCharCode: Forbidden yields
        /// true, UnsupportedCharCode yields false.
        /// </summary>
        public static void ShowRegisterError(SiteCode siteCode, ErrorCodeDef errorCode, out bool saveToLocal)
        {
            log.Debug(string.Format("{0} ({1})", errorCode, siteCode));
            saveToLocal = true;
            switch (errorCode)
            {
                case ErrorCodeDef.CatalogInitialized:
                // Both codes share the offline-failure message.
                case ErrorCodeDef.UnprocessableEntity:
                    DialogService.ShowErrorDialog(siteCode, "MSG_0107_MachineAddCatalogFailed_OfflineFailed");
                    break;
                case ErrorCodeDef.Forbidden:
                    DialogService.ShowErrorDialog(siteCode, "MSG_0106_MachineAddCatalogFailed_NotAllow");
                    break;
                case ErrorCodeDef.UnsupportedCharCode:
                    DialogService.ShowErrorDialog(siteCode, "MSG_167_UnsupportedCharCode");
                    saveToLocal = false;
                    break;
                default:
                    DialogService.ShowErrorDialog(siteCode, "MSG_0060_AddMediaCatalogFailed");
                    break;
            }
        }

        #region 検証

        /// <summary>
        /// Delegates to the media's own IsValid; media must be non-null.
        /// </summary>
        public static bool IsValidMedia(Media media)
        {
            return media.IsValid();
        }

        /// <summary>
        /// A null or empty list counts as valid. Items are grouped by machine type, then checked
        /// group by group, stopping at the first invalid item. The result equals checking every
        /// item; only the order of IsValid calls changes. Example: [A(type X, valid), B(type Y,
        /// invalid)] returns false once B is checked.
        /// </summary>
        public static bool AreValidMedia(IEnumerable<Media> mediaList)
        {
            if (mediaList == null) { return true; }

            Dictionary<MachineType, List<Media>> dic = new Dictionary<MachineType, List<Media>>();
            foreach (Media m in mediaList)
            {
                if (!dic.ContainsKey(m.Machine)) { dic[m.Machine] = new List<Media>(); }
                dic[m.Machine].Add(m);
            }

            foreach (MachineType mt in dic.Keys)
            {
                foreach (Media m in dic[mt])
                {
                    if (!m.IsValid()) { return false; }
                }
            }

            return true;
        }

        /// <summary>
        /// Returns true when the stored setting differs from the live machine information in input
        /// trays, output trays or punch unit. SequenceEqual compares tray lists element by element
        /// in order, so the same trays in another order count as a change.
        /// </summary>
        public static bool HasChangedMachineTraySetting(Com.Ralvirix.Obdavia.Machine.MachineInformation info, Com.Ralvirix.Obdavia.Model.Setting.MachineSetting machineSetting)
        {
            // 入力
            if (!machineSetting.InputTrays.SequenceEqual(info.InputTrays)) { return true; }
            // 出力
            if (!machineSetting.OutputTrays.SequenceEqual(info.OutputTrays)) { return true; }
            // パンチユニット
            if (machineSetting.PunchUnit != info.PunchUnit) { return true; }

            return false;
        }

        #endregion
    }
}
