/*
 * Shows the outcome of an automatic image position adjustment and lets the user test-print it or
 * accept it. The window only sets itself as the view model's owner and binds to it. The view model
 * turns the ids 1 to 18 of the base media into before/after rows for position, magnification and
 * trapezoid distortion, with headlines chosen by a machine flag. The print command test-prints a
 * clone of the media with the results laid over it. The execute command writes the results into
 * the base media itself and closes the window with a positive result. The caller passes in the
 * media and gets back the changed values through it.
 */
using System.Collections.Generic;
using Com.Ralvirix.Obdavia.ViewModel;
using Com.Ralvirix.Obdavia.Machine;
using Com.Ralvirix.Obdavia.Model.Media;
using Com.Ralvirix.Obdavia.Model.Engine;
using System.Windows;
using Com.Ralvirix.Obdavia.Lang.Properties;
using log4net;
using System.Windows.Controls;
using Com.Ralvirix.Obdavia.Utility;
using Com.Ralvirix.Obdavia.Service;

namespace Com.Ralvirix.Obdavia.Wizard.ImagePosition
{
    /// <summary>
    /// AutoImagePositionAdjustmentResultView.xaml の相互作用ロジック
    /// </summary>
    public partial class AutoImagePositionAdjustmentResultView : Window
    {
        /// <summary>
        /// The owner must be set before any command runs, because both commands use it to parent
        /// dialogs or to close the window.
        /// </summary>
        public AutoImagePositionAdjustmentResultView(AutoImagePositionAdjustmentResultViewModel viewModel)
        {
            this.InitializeComponent();
            viewModel.OwnerWindow = this;
            this.DataContext = viewModel;
        }
    }

    /// <summary>
    /// オートイメージポジション調整結果画面のViewModel
    /// </summary>
    public class AutoImagePositionAdjustmentResultViewModel : ViewModelBase
    {
        /// <summary>ログ出力用</summary>
        private static readonly ILog log = LogManager.GetLogger(typeof(AutoImagePositionAdjustmentResultViewModel));

        /// <summary>
        /// Holds the hosting window; its only setter is the OwnerWindow property, which the view's
        /// constructor calls.
        /// </summary>
        private Window _ownerWindow;
        private IMachineService _machineService;
        /// <summary>
        /// The caller's media, changed in place when the user accepts the result; printing never
        /// writes to it.
        /// </summary>
        private CustomMedia _baseMedia;
        /// <summary>
        /// Pairs of media item id and adjusted value, as returned by the adjustment run.
        /// </summary>
        private IEnumerable<KeyValuePair<int, double>> _resultItems;
        /// <summary>
        /// The tray and duplex setting from the adjustment run, reused here so a test print goes
        /// through the same paper path.
        /// </summary>
        private string _tray;
        private bool _duplex;

        /// <summary>Execute用コマンド</summary>
        private DelegateCommand _executeCommand;
        /// <summary>ダイアログサービス</summary>
        private static IDialogService _dialogService = null;
        /// <summary>プリントコマンド</summary>
        private DelegateCommand _printCommand;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public AutoImagePositionAdjustmentResultViewModel(IMachineService machineService, CustomMedia baseMedia,
            IEnumerable<KeyValuePair<int, double>> resultItems, string tray, bool duplex)
        {
            _machineService = machineService;
            _baseMedia = baseMedia;
            _resultItems = resultItems;
            _tray = tray;
            _duplex = duplex;

            // The same machine flag also decides, in executeExecute, whether the user is asked to
            // confirm before the results are applied.
            if (_machineService.IsImagePositionAdjustmentSpecificationChange())
            {
                this.ImagePositionResultHeadline = Resources.obdavia_Wizard_setting_item_0081;
                this.ImageMagnificationResultHeadline = Resources.obdavia_Wizard_setting_item_0082;
                this.TrapezoidalDistortionResultHeadline = Resources.obdavia_Wizard_setting_item_0083;
            }
            else
            {
                this.ImagePositionResultHeadline = Resources.obdavia_advanced_setting_second_0001;
                this.ImageMagnificationResultHeadline = Resources.obdavia_Wizard_setting_item_0045;
                this.TrapezoidalDistortionResultHeadline = Resources.obdavia_Wizard_setting_item_0046;

            }

            // Each Create call throws ArgumentException if that id is missing from the base media,
            // so the view model cannot be built unless all 18 items exist.
            var creator = new AdjustmentResultItemCreator(baseMedia, resultItems);

            // Ids 1 to 6 are position items, 7 to 12 magnification items and 13 to 18 trapezoid
            // items. The position and magnification groups reuse the same four label resources,
            // and the category ids in each display name tell their rows apart.
            this.PositionResultAcrossFeed1 = creator.Create(1, Resources.obdavia_Wizard_setting_item_0041);
            this.PositionResultWithFeed1 = creator.Create(2, Resources.obdavia_Wizard_setting_item_0042);
            this.PositionResultAcrossFeed2 = creator.Create(3, Resources.obdavia_Wizard_setting_item_0043);
            this.PositionResultWithFeed2 = creator.Create(4, Resources.obdavia_Wizard_setting_item_0044);
            this.PositionFrontBackAccrossFeed = creator.Create(5, Resources.obdavia_Wizard_setting_item_0061);
            this.PositionFrontBackWithFeed = creator.Create(6, Resources.obdavia_Wizard_setting_item_0062);
            this.MagnificationAcrossFeed1 = creator.Create(7, Resources.obdavia_Wizard_setting_item_0041);
            this.MagnificationWithFeed1 = creator.Create(8, Resources.obdavia_Wizard_setting_item_0042);
            this.MagnificationAcrossFeed2 = creator.Create(9, Resources.obdavia_Wizard_setting_item_0043);
            this.MagnificationWithFeed2 = creator.Create(10, Resources.obdavia_Wizard_setting_item_0044);
            this.MagnificationFrontBackAcrossFeed = creator.Create(11, Resources.obdavia_Wizard_setting_item_0063);
            this.MagnificationFrontBackWithFeed = creator.Create(12, Resources.obdavia_Wizard_setting_item_0064);
            this.TrapezoidLeftSide1 = creator.Create(13, Resources.obdavia_Wizard_setting_item_0047);
            this.TrapezoidRightSide1 = creator.Create(14, Resources.obdavia_Wizard_setting_item_0048);
            this.TrapezoidLeftSide2 = creator.Create(15, Resources.obdavia_Wizard_setting_item_0049);
            this.TrapezoidRightSide2 = creator.Create(16, Resources.obdavia_Wizard_setting_item_0050);
            this.TrapezoidFrontBackOperatorFrontSide = creator.Create(17, Resources.obdavia_Wizard_setting_item_0065);
            this.TrapezoidFrontBackOppositeSideOfOperator = creator.Create(18, Resources.obdavia_Wizard_setting_item_0066);
        }

        /// <summary>
        /// Write-only; the view's constructor sets it right after creating the window.
        /// </summary>
        public Window OwnerWindow
        {
            set { _ownerWindow = value; }
        }

        /// <summary>
        /// Lazily creates a DialogService on first use when no service has been injected through
        /// the setter.
        /// </summary>
        public IDialogService DialogService
        {
            get
            {
                if (_dialogService == null)
                    _dialogService = new DialogService();
                return _dialogService;
            }
            set { _dialogService = value; }
        }

        public string ImagePositionResultHeadline { get; private set; }
        public string ImageMagnificationResultHeadline { get; private set; }
        public string TrapezoidalDistortionResultHeadline { get; private set; }

        /// <summary>
        /// Filled once by the constructor; the setters are private and raise no change
        /// notification, so bindings read them only once.
        /// </summary>
        public AdjustmentResultItem PositionResultAcrossFeed1 { get; private set; }
        public AdjustmentResultItem PositionResultAcrossFeed2 { get; private set; }
        public AdjustmentResultItem PositionResultWithFeed1 { get; private set; }
        public AdjustmentResultItem PositionResultWithFeed2 { get; private set; }
        public AdjustmentResultItem PositionFrontBackAccrossFeed { get; private set; }
        public AdjustmentResultItem PositionFrontBackWithFeed { get; private set; }
        public AdjustmentResultItem MagnificationAcrossFeed1 { get; private set; }
        public AdjustmentResultItem MagnificationAcrossFeed2 { get; private set; }
        public AdjustmentResultItem MagnificationWithFeed1 { get; private set; }
        public AdjustmentResultItem MagnificationWithFeed2 { get; private set; }
        public AdjustmentResultItem MagnificationFrontBackAcrossFeed { get; private set; }
        public AdjustmentResultItem MagnificationFrontBackWithFeed { get; private set; }
        public AdjustmentResultItem TrapezoidLeftSide1 { get; private set; }
        public AdjustmentResultItem TrapezoidLeftSide2 { get; private set; }
        public AdjustmentResultItem TrapezoidRightSide1 { get; private set; }
        public AdjustmentResultItem TrapezoidRightSide2 { get; private set; }
        public AdjustmentResultItem TrapezoidFrontBackOperatorFrontSide { get; private set; }
        public AdjustmentResultItem TrapezoidFrontBackOppositeSideOfOperator { get; private set; }

        /// <summary>
        /// Created on first access and then cached, so bindings always get the same command
        /// instance.
        /// </summary>
        public DelegateCommand ExecuteCommand
        {
            get
            {
                if (_executeCommand == null)
                {
                    _executeCommand = new DelegateCommand(this.executeExecute);
                }
                return _executeCommand;
            }
        }

        public DelegateCommand PrintCommand
        {
            get
            {
                if (this._printCommand == null)
                {
                    this._printCommand = new DelegateCommand(this.print);
                }
                return this._printCommand;
            }
        }

        /// <summary>
        /// テスト印刷実行時の処理
        /// </summary>
        /// <param name="param"></param>
        private void print(object param)
        {
            // Works on a clone so the test print uses the adjusted values while the base media
            // keeps its old ones until the user accepts.
            CustomMedia clonedMedia = (CustomMedia)this._baseMedia.Clone();
            foreach (var item in _resultItems)
            {
                // Throws if a result id has no item in the clone.
                clonedMedia.GetItem(item.Key).Value = item.Value;
            }
            // The result window is the owner, so the progress and error dialogs of the test print
            // appear over it.
            var register = new AutoImageRegistration(this._machineService, this.DialogService, this._ownerWindow);
            register.PrintTest(clonedMedia, this._tray, this._duplex);
        }

        /// <summary>
        /// OKボタン押下時の処理
        /// </summary>
        /// <param name="param"></param>
        private void executeExecute(object param)
        {
            // When the flag is set, answering no leaves the media unchanged and keeps the window
            // open.
            if (this._machineService.IsImagePositionAdjustmentSpecificationChange())
            {
                if (!this.DialogService.ShowYesNoDialog("MSG_183_ManualAdjustmentResultResetNotification"))
                {
                    return;
                }
            }

            // Writes every result pair into the caller's media, overwriting the current values. If
            // a key appears twice, the later value wins.
            foreach (var item in _resultItems)
            {
                this._baseMedia.GetItem(item.Key).Value = item.Value;
            }
            // Setting DialogResult on a window opened with ShowDialog closes it; with no owner
            // window the values are still written, but nothing is closed.
            if (this._ownerWindow != null)
            {
                this._ownerWindow.DialogResult = true;
            }
        }
    }
}
