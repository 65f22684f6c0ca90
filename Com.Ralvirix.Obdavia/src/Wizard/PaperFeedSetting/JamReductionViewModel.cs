/*
 * Hosts the machine-specific jam reduction page for one wizard step and keeps the media, machine
 * setting and tray number that page needs. The constructor, SettingMachineAndMedia and
 * SettingTrayNumber all end in CreateDisplayContent, which picks the page view by machine type and
 * hooks its ParameterChangedEvent so changes reach this view model's listeners. VerifyData and
 * GetHelpFileName are handed on to the page's own view model. The test chart command opens a
 * dialog with the same media, setting, tray and wizard type.
 */
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using Com.Ralvirix.Obdavia.Model.Enums;
using Com.Ralvirix.Obdavia.Model.Media;
using Com.Ralvirix.Obdavia.Model.Setting;
using Com.Ralvirix.Obdavia.Utility;
using Com.Ralvirix.Obdavia.ViewModel;
using Com.Ralvirix.Obdavia.Wizard.PrintTest;
using log4net;

namespace Com.Ralvirix.Obdavia.Wizard.PaperFeedSetting
{
    /// <summary>
    /// Host view model of the jam reduction (paper feed) step: puts the machine's own page into
    /// ViewContent, forwards its parameter changes and opens the test chart print. The page is
    /// rebuilt when the media, the machine or the tray changes, because the tray decides which
    /// items and detail settings the machine page offers.
    /// </summary>
    public class JamReductionViewModel : ViewModelBase, IWizardViewModel
    {
        /// <summary>
        /// Logger for this class; its name is taken from the declaring type through reflection.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private readonly JamReductionPageView _view;
        private readonly WizardType _wizardType;
        private CustomMedia _media;
        private MachineSetting _machineSetting;
        private string _trayNumber;
        private Page _viewContent;
        private bool _printTestChartIsEnable;
        private DelegateCommand _printTestChartBtnCommand;

        public event NotifyParameterChangeDelegate ParameterChangedEvent;

        public event NotifyApplyChangedToMediaDelegate NotifyApplyChangedToMedia;

        public JamReductionViewModel(JamReductionPageView view, CustomMedia customeMedia, MachineSetting machineSetting, string trayNumber, WizardType wizardType)
        {
            using (dev.LogMethod(log))
            {
                _view = view;
                _media = customeMedia;
                _machineSetting = machineSetting;
                _trayNumber = trayNumber;
                _wizardType = wizardType;
                // An unsupported machine type throws from here, so such a media cannot be used to
                // build this view model.
                CreateDisplayContent();
            }
        }

        public Page ViewContent
        {
            get { return _viewContent; }
            set { SetPropertyAndNotify(ref _viewContent, value); }
        }

        public bool PrintTestChartIsEnable
        {
            get { return _printTestChartIsEnable; }
            set { SetPropertyAndNotify(ref _printTestChartIsEnable, value); }
        }

        public DelegateCommand PrintTestChartBtnCommand
        {
            // The command is created on first read and reused after that.
            get { return _printTestChartBtnCommand ?? (_printTestChartBtnCommand = new DelegateCommand(PrintTestChart)); }
        }

        private void PrintTestChart(object sender)
        {
            // The dialog gets the event's delegate list as it is at this moment, so handlers added
            // after the dialog opens are not called by it. Window.GetWindow finds the window that
            // holds the page view, which becomes the owner.
            TestChartPrintFormView.ShowDialog(Window.GetWindow(_view), _media, _machineSetting, _trayNumber, _wizardType, NotifyApplyChangedToMedia);
        }

        /// <summary>
        /// Without a media (a new media before its machine is chosen) the page stays empty.
        /// Unknown machine types throw NotSupportedException, as on the fusing step.
        /// </summary>
        private void CreateDisplayContent()
        {
            if (_media == null)
            {
                ViewContent = null;
                return;
            }
            // The tray type is worked out once per rebuild from the current machine, setting and
            // tray number; a tray change only takes effect through SettingTrayNumber.
            InputTrayInfoType trayType = JamReductionTrayType.Get(_media.Machine, _machineSetting, _trayNumber);
            switch (_media.Machine)
            {
                case MachineType.AndromedaP1:
                    ViewContent = new A1JamReductionPageView(_media, trayType);
                    (ViewContent.DataContext as A1JamReductionViewModel).ParameterChangedEvent += OnParameterChanged;
                    break;
                case MachineType.TaurusC2:
                case MachineType.TaurusP2:
                    ViewContent = new T2JamReductionPageView(_media, trayType);
                    (ViewContent.DataContext as T2JamReductionViewModel).ParameterChangedEvent += OnParameterChanged;
                    (ViewContent.DataContext as T2JamReductionViewModel).SettingMachineAndMedia(_media, _machineSetting);
                    break;
                case MachineType.AndromedaP2:
                    // The A2 page takes no tray type, so a tray change rebuilds it with the same
                    // content.
                    ViewContent = new A2JamReductionPageView(_media);
                    (ViewContent.DataContext as A2JamReductionViewModel).ParameterChangedEvent += OnParameterChanged;
                    break;
                case MachineType.TaurusC3:
                case MachineType.TaurusP3:
                    ViewContent = new T3JamReductionPageView(_media, trayType);
                    (ViewContent.DataContext as T3JamReductionViewModel).ParameterChangedEvent += OnParameterChanged;
                    break;
                default:
                    throw new System.NotSupportedException();
            }
        }

        private void OnParameterChanged()
        {
            // Forwards the page's event without arguments; nothing happens when no listener is
            // attached.
            ParameterChangedEvent?.Invoke();
        }

        #region IWizardViewModel
        public bool VerifyData()
        {
            // Passes when there is no page, or when the page's view model does not implement
            // IWizardViewModel.
            return (_viewContent?.DataContext as IWizardViewModel)?.VerifyData() ?? true;
        }

        public string GetHelpFileName()
        {
            // Gives null when there is no page or when its view model does not implement
            // IWizardViewModel.
            return (_viewContent?.DataContext as IWizardViewModel)?.GetHelpFileName();
        }

        public void SettingMachineAndMedia(CustomMedia customeMedia, MachineSetting machineSetting)
        {
            _media = customeMedia;
            _machineSetting = machineSetting;
            // The page is built again even when the same media is passed in, which replaces any
            // unsaved edits held by the old page's view model.
            CreateDisplayContent();
        }

        public void SettingTrayNumber(string traynumber)
        {
            _trayNumber = traynumber;
            log.Info("TrayNumber: " + _trayNumber);
            // The page is rebuilt because the tray type decides which items the machine page
            // shows.
            CreateDisplayContent();
        }
        #endregion
    }
}
