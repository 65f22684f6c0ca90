/*
 * Drives the automatic image position adjustment from the wizard. On the adjust command the view
 * model asks for confirmation and pushes pending edits to the media through a caller-supplied
 * delegate. It then either runs an adjustment or a test print through AutoImageRegistration, with
 * the two-sided flag taken from the chosen mode. A successful adjustment opens the result window,
 * which may write the adjusted values into the same media. AutoImageRegistration wraps each
 * machine call in a progress window. For both paths it first reads the paper count, then asks for
 * confirmation, then runs the job, and maps each failure code or status to an error dialog.
 * AdjustResult carries either a failure or the result pairs.
 */
using System;
using Com.Ralvirix.Obdavia.ViewModel;
using Com.Ralvirix.Obdavia.Model.Media;
using Com.Ralvirix.Obdavia.Model.Setting;
using Com.Ralvirix.Obdavia.Model.Common;
using Com.Ralvirix.Obdavia.Model.Enums;
using Com.Ralvirix.Obdavia.Model.Engine;
using Com.Ralvirix.Obdavia.Machine;
using Com.Ralvirix.Obdavia.Utility;
using System.Windows;
using System.Windows.Controls;
using Com.Ralvirix.Obdavia.Lang.Properties;
using Com.Ralvirix.Obdavia.Service;
using Com.Ralvirix.Obdavia.View.CommonView;
using System.Collections.Generic;
using log4net;
using System.Reflection;
using Constants = Com.Ralvirix.Obdavia.Utility.Constants;

namespace Com.Ralvirix.Obdavia.Wizard.ImagePosition
{
    /// <summary>
    /// オートイメージポジション調整画面のViewModel
    /// </summary>
    public class AutoImagePositionAdjustmentViewModel : ViewModelBase
    {
        /// <summary>ログ出力用</summary>
        private static readonly ILog log = LogManager.GetLogger(typeof(AutoImagePositionAdjustmentViewModel));

        /// <summary>OwnerWindow</summary>
        private Window _ownerWindow;
        /// <summary>機械サービス</summary>
        private IMachineService _machine;
        /// <summary>代表メディア</summary>
        private Com.Ralvirix.Obdavia.Model.Media.CustomMedia _media;
        /// <summary>用紙ソース</summary>
        private string _tray;
        /// <summary>イメージポジション調整実行コマンド</summary>
        private DelegateCommand _adjustCommand;
        /// <summary>ダイアログサービス</summary>
        private static IDialogService _dialogService = null;
        /// <summary>
        /// Chooses between adjusting and test printing and between front only and front and back;
        /// executeAdjust reads it each time the command runs.
        /// </summary>
        private AutoImagePositionAdjustmentMode _mode;
        /// <summary>デリゲートメソッド</summary>
        private event NotifyApplyChangedToMediaDelegate _notifyApplyChangedToMedia;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="machine">機械サービス</param>
        /// <param name="media">メディア</param>
        /// <param name="tray">用紙ソース</param>
        /// <param name="applyChangedToMediaMethod">変更内容を代表メディアに適用する</param>
        /// <param name="window">Owner</param>
        public AutoImagePositionAdjustmentViewModel(IMachineService machine, CustomMedia media, string tray,
                    NotifyApplyChangedToMediaDelegate applyChangedToMediaMethod, Window window = null)
        {
            if (machine == null)
            {
                throw new ArgumentNullException("machine");
            }
            if (media == null)
            {
                throw new ArgumentNullException("media");
            }
            if (tray == null)
            {
                throw new ArgumentNullException("tray");
            }

            this._machine = machine;
            this._media = media;
            this._tray = tray;
            this._ownerWindow = window;
            // Removing the delegate before adding it leaves that delegate subscribed once, even if
            // it was already on the event.
            this._notifyApplyChangedToMedia -= applyChangedToMediaMethod;
            this._notifyApplyChangedToMedia += applyChangedToMediaMethod;
        }

        public IDialogService DialogService
        {
            get
            {
                if (_dialogService == null)
                {
                    _dialogService = new DialogService();
                }
                return _dialogService;
            }
            set
            { _dialogService = value; }
        }

        public Window OwnerWindow
        {
            get { return this._ownerWindow; }
            set { this._ownerWindow = value; }
        }

        public AutoImagePositionAdjustmentMode Mode
        {
            get
            {
                return this._mode;
            }
            set
            {
                this.SetPropertyAndNotify(ref this._mode, value, "Mode");
            }
        }

        /// <summary>
        /// Comes from the media's print settings, not from Mode; executeAdjust works out its own
        /// two-sided flag from Mode.
        /// </summary>
        public bool IsDuplex
        {
            get
            {
                return this._media.PrintControl.TwoSidedPrinting;
            }
        }

        public DelegateCommand AdjustCommand
        {
            get
            {
                if (this._adjustCommand == null)
                {
                    this._adjustCommand = new DelegateCommand(this.executeAdjust);
                }
                return this._adjustCommand;
            }
        }

        /// <summary>
        /// Nothing reaches the machine until the user confirms and the delegate reports that the
        /// pending edits were applied; a false return from either stops the run.
        /// </summary>
        private void executeAdjust(object param)
        {
            if (!this.DialogService.ShowYesNoDialog("MSG_173_ConfirmAutoImagePositionAdjustmentStart"))
            {
                return;
            }
            if (!this._notifyApplyChangedToMedia())
            {
                return;
            }

            // Two-sided only for the two front-and-back modes; AdjustFront and any print-front
            // mode run one-sided.
            bool duplex = (this.Mode == AutoImagePositionAdjustmentMode.AdjustFrontAndBack || this.Mode == AutoImagePositionAdjustmentMode.PrintFrontAndBack);

            var register = new AutoImageRegistration(this._machine, this.DialogService, this._ownerWindow);
            // Adjust modes run a real adjustment. Every other mode goes to the else branch, which
            // test-prints with the current media values and closes this window only when PrintTest
            // returns true.
            if (this.Mode == AutoImagePositionAdjustmentMode.AdjustFront || this.Mode == AutoImagePositionAdjustmentMode.AdjustFrontAndBack)
            {
                // A failed or cancelled run returns Status false; its error dialog has already
                // been shown and this window stays open.
                AdjustResult adjustResult = register.Adjust(this._media, this._tray, duplex);
                if (adjustResult.Status)
                {
                    // 「表示中の値が更新されるが、一時的にウィンドウを閉じるのであえて通知を行わない」のでここで通知を行って同期を取る
                    // （リザルト画面を閉じたときの閉じるボタン押下で OK を返す仕様とするので、この時点でメディアへの書き込みを終わらせておく必要がある）
                    if (!this._notifyApplyChangedToMedia())
                    {
                        //例外が発生した場合は以降の処理を実行しない
                        return;
                    }

                    // オートイメージポジション調整 実行結果
                    var newWindow = new AutoImagePositionAdjustmentResultView(new AutoImagePositionAdjustmentResultViewModel(_machine, _media, adjustResult.ResultItems, this._tray, duplex)) { Owner = this._ownerWindow };
                    // Modal, so this method waits here until the result window closes, and by then
                    // any accepted values are already in _media.
                    newWindow.ShowDialog();

                    // Closes this window with a positive result after the result window closes,
                    // whether or not its values were accepted.
                    if (this._ownerWindow != null)
                    {
                        this._ownerWindow.DialogResult = true;
                    }
                }
            }
            else if (register.PrintTest(this._media, this._tray, duplex))
            {
                if (this._ownerWindow != null)
                {
                    this._ownerWindow.DialogResult = true;
                }
            }
        }
    }

    /// <summary>
    /// Runs the machine side of an adjustment or test print. Each public method reads the paper
    /// count, asks the user to confirm with that count, runs the job under a progress window and
    /// reports failures by dialog.
    /// </summary>
    internal class AutoImageRegistration
    {
        private static readonly ILog log = LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);

        private IMachineService _machine;
        private IDialogService _dialogService;
        private Window _ownerWindow;

        public AutoImageRegistration(IMachineService machineService, IDialogService dialogService, Window ownerWindow)
        {
            this._machine = machineService;
            this._dialogService = dialogService;
            this._ownerWindow = ownerWindow;
        }

        /// <summary>
        /// Returns a failure result, after any dialog, when the paper count fails, the user
        /// declines, the machine call reports an error code, or the registration status is anything
        /// but Completed. Only a Completed run yields the result pairs.
        /// </summary>
        public AdjustResult Adjust(Com.Ralvirix.Obdavia.Model.Media.CustomMedia media, string tray, bool duplex)
        {
            // '実行枚数取得' は、オートイメージポジション調整 の一番先に呼び出す必要がある
            var countResult = ProgressWindow.DoActionWithProgressBar(
                () => this._machine.AdjustAutoImageRegistrationGetPaperCount(tray), Resources.MSG_0138_ProcessingPleaseWait, this._ownerWindow);
            if (countResult.StatusCode != Constants.ErrorCodeDef.NONE)
            {
                this.showErrorDialog(countResult.StatusCode);
                return AdjustResult.CreateCancelOrErrorResult();
            }
            // The count shown in the confirmation and used for the timeout depends on the
            // two-sided flag; the test print reads different count fields.
            int frontCount = duplex ? countResult.FrontAndBackCount : countResult.FrontCount;
            if (!this._dialogService.ShowYesNoDialog("MSG_164_AutoImagePositionAdjustmentConfirmExecution", frontCount))
            {
                return AdjustResult.CreateCancelOrErrorResult();
            }

            // The timeout grows with the number of sheets to print, so a two-sided run with more
            // sheets gets more time.
            TimeSpan timeout = Com.Ralvirix.Obdavia.Common.PrintTimeout.CalcTimeout(1, frontCount);

            var setting = new ImageRegistrationSetting(media, tray, duplex, timeout);
            var autocolorResult = ProgressWindow.DoActionWithProgressBar(
                () => this._machine.AdjustAutoImageRegistration(setting), Resources.MSG_0138_ProcessingPleaseWait, this._ownerWindow);
            if (autocolorResult.StatusCode != Constants.ErrorCodeDef.NONE)
            {
                this.showErrorDialog(autocolorResult.StatusCode);
                return AdjustResult.CreateCancelOrErrorResult();
            }
            // A call can succeed at the transport level and still report a failed registration, so
            // both checks are needed.
            if (autocolorResult.RegistrationStatus != AdjustAutoImageRegistrationStatus.Completed)
            {
                showErrorDialog(autocolorResult.RegistrationStatus);
                return AdjustResult.CreateCancelOrErrorResult();
            }

            return AdjustResult.CreateSucessResult(autocolorResult.RegistrationResultItems);
        }

        /// <summary>
        /// Same sequence as Adjust, but it prints test sheets and returns only true or false; the
        /// media values are sent as they are.
        /// </summary>
        public bool PrintTest(Com.Ralvirix.Obdavia.Model.Media.CustomMedia media, string tray, bool duplex)
        {
            var countResult = ProgressWindow.DoActionWithProgressBar(
                () => this._machine.AdjustAutoImageRegistrationGetPaperCount(tray), Resources.MSG_0138_ProcessingPleaseWait, this._ownerWindow);
            if (countResult.StatusCode != Constants.ErrorCodeDef.NONE)
            {
                this.showErrorDialog(countResult.StatusCode);
                return false;
            }
            // Uses the test sheet counts rather than the adjustment counts.
            int frontCount = duplex ? countResult.TestFrontAndBackCount : countResult.TestFrontCount;
            if (!this._dialogService.ShowYesNoDialog("MSG_164_AutoImagePositionAdjustmentConfirmExecution", frontCount))
            {
                return false;
            }

            TimeSpan timeout = Com.Ralvirix.Obdavia.Common.PrintTimeout.CalcTimeout(1, frontCount);

            var setting = new ImageRegistrationSetting(media, tray, duplex, timeout);
            var autocolorResult = ProgressWindow.DoActionWithProgressBar(
                () => this._machine.PrintTestImageRegistration(setting), Resources.MSG_0138_ProcessingPleaseWait, this._ownerWindow);
            if (autocolorResult.StatusCode != Constants.ErrorCodeDef.NONE)
            {
                showErrorDialog(autocolorResult.StatusCode);
                return false;
            }
            if (autocolorResult.RegistrationStatus != AdjustAutoImageRegistrationStatus.Completed)
            {
                showErrorDialog(autocolorResult.RegistrationStatus);
                return false;
            }

            // Shown only after a completed test print, just before returning true.
            this._dialogService.ShowInformationDialog("APP_AutoImagePositionAdjustmentResultGuidance");
            return true;
        }

        /// <summary>
        /// NONE shows nothing, the job-state-request error shows its own offline message, and every
        /// other code shows the generic failure message.
        /// </summary>
        private void showErrorDialog(Constants.ErrorCodeDef errorCode)
        {
            // 例外、キャンセル

            // ジョブ状態要求を受けたが、解析処理実行中および調整実行中のため受付不可
            const Constants.ErrorCodeDef ERR_CODE__CANT_ACCEPT__ANALYZING_AND_PROCESSING = Constants.ErrorCodeDef.SP_IDENTCHART_JOB_STATE_REQUEST_NG;

            if (errorCode == Constants.ErrorCodeDef.NONE)
            {
                return;
            }
            if (errorCode == ERR_CODE__CANT_ACCEPT__ANALYZING_AND_PROCESSING)
            {
                this._dialogService.ShowErrorDialog(SiteCode.AutoPositioning, "MSG_158_AutoImagePositionAdjustmentOfflineFailed");
            }
            else
            {
                this._dialogService.ShowErrorDialog(SiteCode.AutoPositioning, "MSG_157_AutoImagePositionAdjustmentFailed");
            }
        }

        /// <summary>
        /// Maps registration statuses to messages. Statuses with no case, Completed among them,
        /// show no dialog and are only logged as a warning.
        /// </summary>
        private void showErrorDialog(AdjustAutoImageRegistrationStatus status)
        {
            switch (status)
            {
                case AdjustAutoImageRegistrationStatus.PaperEnd:
                    this._dialogService.ShowErrorDialog(SiteCode.AutoPositioning, "MSG_160_AutoImagePositionAdjustmentNoPaper");
                    break;
                case AdjustAutoImageRegistrationStatus.Executing:
                    this._dialogService.ShowErrorDialog(SiteCode.AutoPositioning, "MSG_159_AutoImagePositionAdjustmentProcessing");
                    break;
                case AdjustAutoImageRegistrationStatus.OtherError:
                case AdjustAutoImageRegistrationStatus.TimeoutError:
                case AdjustAutoImageRegistrationStatus.OverRange:
                    this._dialogService.ShowErrorDialog(SiteCode.AutoPositioning, "MSG_157_AutoImagePositionAdjustmentFailed");
                    break;
                default:
                    // !! not error
                    log.Warn(String.Format("not error status [{0}], show no dialog", status));
                    break;
            }
        }
    }

    /// <summary>
    /// Built only through the two factories: a failure has Status false and ResultItems null, and a
    /// success has Status true and the pairs.
    /// </summary>
    internal class AdjustResult
    {
        private AdjustResult()
        {
        }

        public static AdjustResult CreateCancelOrErrorResult()
        {
            return new AdjustResult() { Status = false };
        }

        public static AdjustResult CreateSucessResult(IEnumerable<KeyValuePair<int, double>> resultItems)
        {
            return new AdjustResult() { Status = true, ResultItems = resultItems };
        }

        public bool Status { get; private set; }

        /// <summary>
        /// Read only when Status is true; the adjust caller passes it straight to the result
        /// window.
        /// </summary>
        public IEnumerable<KeyValuePair<int, double>> ResultItems { get; private set; }
    }
}
