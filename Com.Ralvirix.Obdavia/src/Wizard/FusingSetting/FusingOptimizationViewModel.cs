/*
 * Hosts a machine-specific fusing optimization page inside a wizard step and relays what that page
 * reports. The constructor and SettingMachineAndMedia store the media and machine setting, then
 * CreateDisplayContent picks a child page by the media's machine type and hooks the child view
 * model's ParameterChangedEvent to this class's own event. SettingMachineAndMedia and
 * GetHelpFileName reach the child view model through ViewContent.DataContext, so the page must be
 * rebuilt before they run. The test-chart command opens a dialog owned by the window holding the
 * stored view and hands it the current media, machine setting, tray number, wizard type and
 * NotifyApplyChangedToMedia handlers.
 */
using log4net;
using System.Reflection;
using System.Windows.Controls;
using Com.Ralvirix.Obdavia.Model.Common;
using Com.Ralvirix.Obdavia.Model.Engine;
using Com.Ralvirix.Obdavia.Model.Enums;
using Com.Ralvirix.Obdavia.ViewModel;
using Com.Ralvirix.Obdavia.Wizard.PrintTest;
using Com.Ralvirix.Obdavia.Model.Setting;
using Com.Ralvirix.Obdavia.Model.Media;
using Com.Ralvirix.Obdavia.Utility;

namespace Com.Ralvirix.Obdavia.Wizard.FusingSetting
{
    internal class FusingOptimizationViewModel : ViewModelBase, IWizardViewModel
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Stored only to be passed on to the test chart dialog.
        /// </summary>
        private WizardType _wizardType;

        /// <summary>
        /// The child page currently shown; replaced on every CreateDisplayContent and null while
        /// there is no media. Its DataContext is the machine-specific child view model.
        /// </summary>
        private Page _viewContent;
        public Page ViewContent
        {
            get { return _viewContent; }
            set { SetPropertyAndNotify(ref _viewContent , value); }
        }

        private bool _printTestChartIsEnable;
        public bool PrintTestChartIsEnable 
        {
            get { return _printTestChartIsEnable; }
            set { SetPropertyAndNotify(ref _printTestChartIsEnable, value); }
        }

        //Viewの参照を保持。PrintTest.TestChartPrintFormViewで必要
        private FusingOptimizationPageView _view;

        #region Commands
        private DelegateCommand _printTestChartBtnCommand;
        private DelegateCommand _confirmationPrintBtnCommand;
        #endregion

        public event NotifyParameterChangeDelegate ParameterChangedEvent;
        //用纸规格显示信息发生变更时触发
        public event NotifyApplyChangedToMediaDelegate NotifyApplyChangedToMedia;

        /// <summary>
        /// Created on first read and cached, so every binding gets the same command instance.
        /// </summary>
        public DelegateCommand PrintTestChartBtnCommand
        {
            get {
                if (this._printTestChartBtnCommand == null)
                {
                    this._printTestChartBtnCommand = new DelegateCommand(this.PrintTestChart);
                }

                return this._printTestChartBtnCommand;
            }
        }

        public DelegateCommand ConfirmationPrintBtnCommand
        {
            get
            {
                if (this._confirmationPrintBtnCommand == null)
                {
                    this._confirmationPrintBtnCommand = new DelegateCommand(this.ConfirmationPrint);
                }

                return this._confirmationPrintBtnCommand;
            }
        }

        /// <summary>
        /// May be null; CreateDisplayContent then shows no page. The tray number and machine
        /// setting are read when the test chart dialog opens, so later SettingTrayNumber calls take
        /// effect on the next open.
        /// </summary>
        private Model.Media.CustomMedia _media;
        private string _trayNumber;
        private MachineSetting _machineSetting;

        #region other

        private const string DisplayTemplate = "{0} [{1}]";

        #endregion

        #region 构造函数
        /// <summary>
        /// Fields are assigned before CreateDisplayContent because it reads _media and
        /// _machineSetting while building the child page.
        /// </summary>
        public FusingOptimizationViewModel(FusingOptimizationPageView view, CustomMedia customeMedia, MachineSetting machineSetting, string traynumber, WizardType wizardType)
        {
            using (dev.LogMethod(log))
            {
                _view = view;

                _wizardType = wizardType;

                _trayNumber = traynumber;

                _media = customeMedia;

                _machineSetting = machineSetting;
                CreateDisplayContent();
            }
        }

        /// <summary>
        /// Builds a new page per call and re-wires its ParameterChangedEvent; the -= before +=
        /// keeps one subscription per child view model. Without a media (a new media before its
        /// machine is chosen) the page stays empty. Unknown machine types throw
        /// NotSupportedException.
        /// </summary>
        private void CreateDisplayContent()
        {
            if (_media == null)
            {
                ViewContent = null;
                return;
            }
            switch (_media.Machine)
            {
                case MachineType.AndromedaP1:
                    ViewContent = new A1FusingOptimizationPageView(_media);
                    (ViewContent.DataContext as A1FusingOptimizationViewModel).ParameterChangedEvent -= this.FusingOptimizationViewModel_ParameterChangedEvent;
                    (ViewContent.DataContext as A1FusingOptimizationViewModel).ParameterChangedEvent += this.FusingOptimizationViewModel_ParameterChangedEvent;
                    break;

                case MachineType.TaurusC2:
                case MachineType.TaurusP2:
                    ViewContent = new T2FusingOptimizationPageView(_media);
                    (ViewContent.DataContext as T2FusingOptimizationViewModel).ParameterChangedEvent -= this.FusingOptimizationViewModel_ParameterChangedEvent;
                    (ViewContent.DataContext as T2FusingOptimizationViewModel).ParameterChangedEvent += this.FusingOptimizationViewModel_ParameterChangedEvent;
                    break;

                case MachineType.AndromedaP2:
                    ViewContent = new A2FusingOptimizationPageView(_media);
                    (ViewContent.DataContext as A2FusingOptimizationViewModel).ParameterChangedEvent -= this.FusingOptimizationViewModel_ParameterChangedEvent;
                    (ViewContent.DataContext as A2FusingOptimizationViewModel).ParameterChangedEvent += this.FusingOptimizationViewModel_ParameterChangedEvent;
                    break;

                case MachineType.TaurusC3:
                case MachineType.TaurusP3:
                    // Only these machine types read _machineSetting here, so a machine setting
                    // must be present for them, or FiveStationTonerType access throws.
                    ViewContent = new T3FusingOptimizationPageView(_media, _machineSetting.FiveStationTonerType);
                    (ViewContent.DataContext as T3FusingOptimizationViewModel).ParameterChangedEvent -= this.FusingOptimizationViewModel_ParameterChangedEvent;
                    (ViewContent.DataContext as T3FusingOptimizationViewModel).ParameterChangedEvent += this.FusingOptimizationViewModel_ParameterChangedEvent;
                    break;

                default:
                    throw new System.NotSupportedException();
            }
        }
        #endregion

        /// <summary>
        /// Relays a child change to this class's subscribers; with none attached the
        /// null-conditional call does nothing.
        /// </summary>
        private void FusingOptimizationViewModel_ParameterChangedEvent()
        {
            ParameterChangedEvent?.Invoke();
        }

        #region 打印案内页
        private void PrintTestChart(object sender)
        {
            // Window.GetWindow finds the window that contains the stored view and makes it the
            // dialog owner. The event field's current delegate is passed by value, so handlers
            // added after the dialog opens are not included.
            TestChartPrintFormView.ShowDialog(System.Windows.Window.GetWindow(_view), _media, _machineSetting, _trayNumber, _wizardType, this.NotifyApplyChangedToMedia);
        }
        #endregion

        private void ConfirmationPrint(object sender)
        {
            ParameterChangedEvent();
        }

        #region IWizardViewModel メンバー

        //<summary>設置面检查入口</summary>
        public bool VerifyData()
        {
            // Always true, so this step never blocks the wizard from moving on.
            return true;
        }

        /// <summary>打印案内页 介质托盘位置变更</summary>
        public void SettingTrayNumber(string traynumber)
        {
            // Only the stored value changes; the child page is not told, and the new tray is used
            // the next time the test chart dialog opens.
            _trayNumber = traynumber;
            log.Info("TrayNumber: " + _trayNumber);
        }

        /// <summary> 向导执行过程中，设置对象媒体，需要即时将参数显示在向导页面上</summary>
        public void SettingMachineAndMedia(Model.Media.CustomMedia customeMedia, MachineSetting machineSetting)
        {
            // The page is rebuilt before the call is forwarded, so the forwarded call reaches the
            // new child view model; when the media is null, _viewContent is null and the forward
            // is skipped.
            _media = customeMedia;
            _machineSetting = machineSetting;
            CreateDisplayContent();
            (_viewContent?.DataContext as IWizardViewModel)?.SettingMachineAndMedia(customeMedia, machineSetting);
        }

        public string GetHelpFileName()
        {
            // Returns null when no page is shown or its DataContext does not implement
            // IWizardViewModel.
            return (_viewContent?.DataContext as IWizardViewModel)?.GetHelpFileName();
        }
        #endregion
    }
}
