using Com.Ralvirix.Obdavia.Machine;
using Com.Ralvirix.Obdavia.Model.Enums;
using Com.Ralvirix.Obdavia.Model.Media;
using Com.Ralvirix.Obdavia.Service;
using Com.Ralvirix.Obdavia.Utility;
using System;
using Com.Ralvirix.Obdavia.View.CommonView;
using Constants = Com.Ralvirix.Obdavia.Utility.Constants;

namespace Com.Ralvirix.Obdavia.Logic
{
    /// <summary>
    /// Cancel the process of returning media information after registration
    /// </summary>
    class RestoreCustomMediaService
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="dialogService">DialogManager</param>
        /// <exception cref="ArgumentNullException">Null assurance</exception>
        public RestoreCustomMediaService(IDialogService dialogService)
        {
            // The dialog service is checked here because confirm shows a dialog on every failed
            // restore.
            if (dialogService == null)
            {
                throw new ArgumentNullException(nameof(dialogService));
            }

            _dialogService = dialogService;
        }

        /// <summary>
        /// Execute restore processing of the custom media. When it fails, ask the user for confirmation
        /// </summary>
        /// <param name="restorer">Restorer that returns the machine to the state before registration</param>
        /// <param name="customMedia">target medium of restore</param>
        public bool Restore(IRegistrationRestorer restorer,CustomMedia customMedia)
        {
            if (customMedia == null)
            {
                throw new ArgumentNullException(nameof(customMedia));
            }

            if (restorer == null)
            {
                throw new ArgumentNullException(nameof(restorer));
            }

            // A failed restore is not thrown as an error; the user decides whether to go on.
            var result = restorer.Restore(customMedia);
            if (result.StatusCode == Constants.ErrorCodeDef.NoError)
            {
                return true;
            }
            // The yes/no answer becomes the result, so the user can choose to go on even though
            // the restore failed.
            return confirm(result.StatusCode);
        }

        /// <summary>
        /// Execute restore processing of the tray assignment. When it fails, ask the user for confirmation
        /// </summary>
        /// <param name="restorer">Restorer that returns the machine to the state before registration</param>
        public bool RestoreTrayAssign(IRegistrationRestorer restorer)
        {
            if (restorer == null)
            {
                throw new ArgumentNullException(nameof(restorer));
            }

            var result = restorer.RestoreTrayAssign();
            if (result.StatusCode == Constants.ErrorCodeDef.NoError)
            {
                return true;
            }
            return confirm(result.StatusCode);
        }


        private bool confirm(Constants.ErrorCodeDef errorCode)
        {
            string message;
            // Each group of error codes is mapped to a message key; any other code gets the
            // general cancel-failed message.
            switch (errorCode)
            {
                case Constants.ErrorCodeDef.ErrApplyCancelCountOver:
                    message = "MSG_179_CancelingAppliedContentFailed_CountOver";
                    break;
                case Constants.ErrorCodeDef.ErrNotLogin:
                case Constants.ErrorCodeDef.ErrParameter:
                    message = "MSG_180_MachineConnectFailed_NotAllow";
                    break;
                case Constants.ErrorCodeDef.ErrMachineIdOffLine:
                case Constants.ErrorCodeDef.ErrToAppCancelCtlEnd:
                    message = "MSG_177_CancelingAppliedContentFailed_OfflineFailed";
                    break;
                case Constants.ErrorCodeDef.ErrOther:
                    message = "MSG_178_MachineConnectFailed";
                    break;
                default:
                    message = "MSG_176_CancelingAppliedContentFailed";
                    break;
            }

            return _dialogService.ShowYesNoDialog(message);
        }

        /// <summary>
        /// DialogManager
        /// </summary>
        private IDialogService _dialogService;
    }
}
