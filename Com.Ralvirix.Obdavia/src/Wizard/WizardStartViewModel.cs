/*
 * Runs a six-step media setup wizard in a WPF dialog. It prepares a working CustomMedia from the
 * given media and wizard type, builds every step page up front, and swaps those pages into
 * WizardPageViewContent as Next, Back or a step tab is used. Page view models report parameter,
 * tray and machine changes through events; these clear the matching completed flag or push the new
 * tray, machine and media into every page. The per-step completed flags are held as bools and
 * packed into the media's CommittedCheck just before Apply or OK hands the media to
 * CustomMediaLogic. After a successful save, a clone of the saved media becomes the baseline that
 * Apply and later change marking compare against.
 */
using System;
using System.Linq;
using System.Windows;
using Com.Ralvirix.Obdavia.ViewModel;
using Com.Ralvirix.Obdavia.Model.Setting;
using Com.Ralvirix.Obdavia.Model.Common;
using Com.Ralvirix.Obdavia.Wizard.AdvancedSetting;
using Com.Ralvirix.Obdavia.Wizard.FusingSetting;
using Com.Ralvirix.Obdavia.Wizard.ImagePosition;
using Com.Ralvirix.Obdavia.Wizard.MachineAndTray;
using Com.Ralvirix.Obdavia.Model.Media;
using Com.Ralvirix.Obdavia.Utility;
using static Com.Ralvirix.Obdavia.Utility.dev;
using Com.Ralvirix.Obdavia.Model.Enums;
using Com.Ralvirix.Obdavia.Model.Machine;
using Com.Ralvirix.Obdavia.Wizard.GeneralInfo;
using Com.Ralvirix.Obdavia.Wizard.PaperFeedSetting;
using log4net;
using Com.Ralvirix.Obdavia.Service;
using System.Windows.Controls;
using System.Windows.Media;
using Com.Ralvirix.Obdavia.Service.Repositories.Machines;
using Com.Ralvirix.Obdavia.Model.Engine;
using Com.Ralvirix.Obdavia.Service.Local;
using Com.Ralvirix.Obdavia.Logic;
using Com.Ralvirix.Obdavia.Lang;
using Com.Ralvirix.Obdavia.MediaDetail;

namespace Com.Ralvirix.Obdavia.Wizard
{
    /// <summary>
    /// Wizard主页面的整体CURD业务对应的ViewModel
    /// </summary>
    public class WizardStartViewModel : ViewModelBase
    {
        /// <summary>
        /// Each method passes this logger to a LogMethod scope, so entry and exit logging is
        /// grouped per class.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(typeof(WizardStartViewModel));

        /// <summary>
        /// The field is static, so every wizard instance shares one dialog service, and assigning
        /// DialogService on any instance replaces it for all of them.
        /// </summary>
        private static IDialogService _dialogService;
        /// <summary>
        /// Creates the default DialogService on first read. The constructor reads this property to
        /// build CustomMediaLogic, so that object keeps the reference it got then, even if a
        /// different service is assigned later.
        /// </summary>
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
            {
                _dialogService = value;
            }
        }

        private IMachineRepository _machineRepository;
        /// <summary>
        /// Takes the repository singleton on first read. In Edit mode the constructor already uses
        /// it through MediaSetting, so a repository assigned after construction is not used for
        /// that initial machine lookup.
        /// </summary>
        public IMachineRepository MachineRepository
        {
            get
            {
                if (_machineRepository == null)
                {
                    _machineRepository = Com.Ralvirix.Obdavia.Service.Repositories.Machines.MachineRepository.GetInstance();
                }
                return _machineRepository;
            }

            set
            {
                _machineRepository = value;
            }
        }

        /// <summary> 
        /// wizard页面的合成结果是否合成成功，只有在连接的情况下才为true
        /// </summary>
        public RegistrationResult RegistrationResult { get; private set; } = RegistrationResult.Failure();

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="window">做为对话框打开时所属的主窗体</param>
        /// <param name="mediaInfo">编辑APP用媒体类型</param>
        /// <param name="type">向导类型</param>
        public WizardStartViewModel(Window window,Media mediaInfo,WizardType type)
        {
            // The fields are assigned before SettingParameters runs, because that method reads the
            // wizard type, the media and the measure setting.
            using (LogMethod(log, ".ctor"))
            {
                this._ownerWindow = window;
                this._wizardType = type;
                this._media = mediaInfo;
                // The measure setting is loaded once here, and only the magnification page
                // receives it.
                this._measureSetting = LocalFileService.GetInstance().GetMeasureSetting();
                // CustomMediaLogic gets the wizard type by value. When saveCustomMedia later
                // switches _wizardType to Edit, that change does not reach this object.
                this._customMediaLogic = new CustomMediaLogic(this._wizardType, DialogService, this._ownerWindow);

                // Builds the working media, all step pages and the completed flags. It must run
                // last because it depends on every field set above.
                SettingParameters();
            }
        }

        /// <summary>
        /// Brush for the marker of the current step; SetupStepBackground gives it to exactly one
        /// marker at a time.
        /// </summary>
        private Brush _defaultSelectingBackgroundColor = new SolidColorBrush(Color.FromArgb(0xFF, 0x36, 0x75, 0xbf));
        /// <summary>
        /// Brush for the markers of every step that is not current. It is static, so all instances
        /// share the same brush object.
        /// </summary>
        private static Brush _defaultGrayBackground = new SolidColorBrush(Color.FromArgb(0xFF, 0xCF, 0xCD, 0xCD));
        /// <summary>
        /// Step that was current before the last move. SetupNextStepPage and OnChangePageCommand
        /// use it to roll back a forward move that was refused because the media name is missing.
        /// </summary>
        private WizardStep previousStep = WizardStep.InputGeneralInfo;
        /// <summary>
        /// Step that was current before the last tab click; OnChangePageCommand restores
        /// CurrentStep from it on a refused move. SetupNextStepPage declares a local with the same
        /// name, which hides this field there.
        /// </summary>
        private WizardStep oldStep = WizardStep.InputGeneralInfo;
        #region 属性
        /// <summary>
        /// 当前的step状态
        /// </summary>
        public WizardStep CurrentStep
        {
            get { return _currentStep; }
            set
            {
                // Setting CurrentStep does not swap the page. Callers set it and then call
                // SetupStepPage or SetupStepBackground to bring the view in line.
                SetPropertyAndNotify(ref _currentStep, value);
            }
        }

        /// <summary>
        /// SetupStepPage makes OK visible only on the Magnification and AdvancedOptimization steps
        /// and collapses it on every other step.
        /// </summary>
        public Visibility OkBtnVisibility
        {
            get
            {
                return _okBtnVisibility;
            }
            set
            {
                this.SetPropertyAndNotify(ref _okBtnVisibility, value);
            }
        }

        /// <summary>
        /// SetupStepPage collapses Apply on the tray step and shows it on each later step. Whether
        /// it can run is decided by canApplyCommand.
        /// </summary>
        public Visibility ApplyBtnVisibility
        {
            get
            {
                return _applyBtnVisibility;
            }
            set
            {
                this.SetPropertyAndNotify(ref _applyBtnVisibility, value);
            }
        }

        /// <summary>
        /// WizardGUISetting resets this to false; no code in this class sets it to true.
        /// </summary>
        public bool IsCloseWizard { get; set; }

        /// <summary>
        /// Back 按钮是否可见
        /// </summary>
        public Visibility BackBtnVisible
        {
            // Hidden, unlike Collapsed, keeps the button's layout space. On the first step Back is
            // hidden this way rather than removed.
            get { return _backBtnVisible; }
            set
            {
                SetPropertyAndNotify(ref _backBtnVisible, value);
            }
        }

        /// <summary>
        /// Next 按钮是否可见
        /// </summary>
        public Visibility NextBtnVisible
        {
            get { return _nextBtnVisible; }
            set
            {
                SetPropertyAndNotify(ref _nextBtnVisible, value);
            }
        }

        /// <summary>
        /// 分配纸盒页面的步骤标识的背景色
        /// </summary>
        public Brush TrayAssignmentStepBackgroundColor
        {
            get { return _trayAssignmentStepBackgroundColor; }
            set
            {
                SetPropertyAndNotify(ref _trayAssignmentStepBackgroundColor, value);
            }
        }

        /// <summary>
        /// 用户输入总览页面的步骤标识的背景色
        /// </summary>
        public Brush InputGeneralInfoStepBackgroundColor
        {
            get { return inputGeneralInfoStepBackgroundColor; }
            set
            {
                SetPropertyAndNotify(ref inputGeneralInfoStepBackgroundColor, value);
            }
        }

        /// <summary>
        /// 进纸优化页面的步骤标识的背景色
        /// </summary>
        public Brush JamReductionStepBackgroundColor
        {
            get { return jamReductionStepBackgroundColor; }
            set
            {
                SetPropertyAndNotify(ref jamReductionStepBackgroundColor, value);
            }
        }

        /// <summary>
        /// 定着温度优化页面的步骤标识的背景色
        /// </summary>
        public Brush FusingOptStepBackgroundColor
        {
            get { return fusingOptStepBackgroundColor; }
            set
            {
                SetPropertyAndNotify(ref fusingOptStepBackgroundColor, value);
            }
        }

        /// <summary>
        /// 定影区域页面的步骤标识的背景色
        /// </summary>
        public Brush MagnificationStepBackgroundColor
        {
            get { return magnificationStepBackgroundColor; }
            set
            {
                SetPropertyAndNotify(ref magnificationStepBackgroundColor, value);
            }
        }

        /// <summary>
        /// 精细画质优化页面的步骤标识的背景色
        /// </summary>
        public Brush AdvancedOptStepBackgroundColor
        {
            get { return advancedOptStepBackgroundColor; }
            set
            {
                SetPropertyAndNotify(ref advancedOptStepBackgroundColor, value);
            }
        }

        /// <summary>
        /// The setter also refreshes HelpFileName from the page's view model. Any value assigned
        /// must therefore be a Page whose DataContext implements IWizardViewModel.
        /// </summary>
        public object WizardPageViewContent
        {
            get
            {
                return this._wizardPageViewContent;
            }

            set
            {
                SetPropertyAndNotify(ref this._wizardPageViewContent, value);
                // Runs after the change notification, so HelpFileName always follows the page that
                // was just assigned.
                HelpFileName = ((WizardPageViewContent as Page).DataContext as IWizardViewModel).GetHelpFileName();
            }
        }

        /// <summary>
        /// 表示'用户输入页面'已设置完毕
        /// </summary>
        public bool GeneralConfigCompleted
        {
            // Each of the six completed flags goes through the same cycle: it is restored from
            // CommittedCheck at start, toggled by CheckMarkSetting, cleared by its page's
            // ParameterChangedEvent, and packed back into CommittedCheck by SaveSettingStatus.
            get
            {
                return _generalConfigCompleted;
            }
            set
            {
                SetPropertyAndNotify(ref this._generalConfigCompleted, value);
            }
        }

        /// <summary>
        /// 表示'分配纸盒页面'已设置完毕
        /// </summary>
        public bool TrayConfigCompleted
        {
            get
            {
                return _trayConfigCompleted;
            }
            set
            {
                SetPropertyAndNotify(ref this._trayConfigCompleted, value);
            }
        }

        /// <summary>
        /// 表示'进纸优化页面'已设置完毕
        /// </summary>
        public bool JamConfigCompleted
        {
            get
            {
                return _jamConfigCompleted;
            }
            set
            {
                SetPropertyAndNotify(ref this._jamConfigCompleted, value);
            }
        }

        /// <summary>
        /// 表示'定着温度优化页面'已设置完毕
        /// </summary>
        public bool FusingConfigCompleted
        {
            get
            {
                return _fusingConfigCompleted;
            }
            set
            {
                SetPropertyAndNotify(ref this._fusingConfigCompleted, value);
            }
        }

        /// <summary>
        /// 表示'定影区域页面'已设置完毕
        /// </summary>
        public bool MagnifyConfigCompleted
        {
            get
            {
                return _magnifyConfigCompleted;
            }
            set
            {
                SetPropertyAndNotify(ref this._magnifyConfigCompleted, value);
            }
        }

        /// <summary>
        /// 表示'精细画质页面'已设置完毕
        /// </summary>
        public bool AdvancedConfigCompleted
        {
            get
            {
                return _advancedConfigCompleted;
            }
            set
            {
                SetPropertyAndNotify(ref this._advancedConfigCompleted, value);
            }
        }

        /// <summary>
        /// '设置完毕'按钮的文字
        /// </summary>
        public string CheckMarkBtnContent
        {
            // Shows the uncheck wording when the current step is marked completed and the check
            // wording otherwise. SetupStepPage, CheckMarkSetting and the parameter-changed
            // handlers keep it in line with that rule.
            get
            {
                return _checkMarkBtnContent;
            }
            set
            {
                SetPropertyAndNotify(ref this._checkMarkBtnContent, value);
            }
        }

        /// <summary>
        /// 当前页面对应的帮助文件名
        /// </summary>
        public string HelpFileName
        {
            get
            {
                return _helpFileName;
            }
            set
            {
                SetPropertyAndNotify(ref this._helpFileName, value);
            }
        }

        /// <summary>
        /// Machine of the working media. In Edit mode it is looked up from the repository; in
        /// CreateNew and Customize it stays null until the create-new handler stores the machine
        /// chosen on the tray page.
        /// </summary>
        private MachineSetting _machineSetting;
        /// <summary>
        /// Starts as the media passed in. After each successful save it is replaced by a clone of
        /// the saved media, and that clone is the baseline for canApplyCommand,
        /// EditMosesInformation and isWizardApplyed.
        /// </summary>
        private Media _media;
        /// <summary>
        /// Working media shared by all step pages. In CreateNew mode it stays null until a machine
        /// is chosen and the create-new handler builds it.
        /// </summary>
        private CustomMedia _customMedia;
        private Visibility _okBtnVisibility;
        private Visibility _applyBtnVisibility;
        /// <summary>
        /// Performs the final save, the temporary apply and the cancel decision for the working
        /// media.
        /// </summary>
        private CustomMediaLogic _customMediaLogic;
        #endregion

        #region 成员变量

        /// <summary>
        /// 用户输入总览页面对象
        /// </summary>
        private InputGeneralInfoPage _inputGeneralInfoPage = null;

        /// <summary>
        /// 分配纸盒测试打印图表页面对象
        /// </summary>
        private AssignTrayAndTestChartPageView _assignTrayAndTestChartPage = null;

        /// <summary>
        /// 进纸优化页面对象
        /// </summary>
        private JamReductionPageView _jamReductionPage = null;

        /// <summary>
        /// 定着温度优化页面对象
        /// </summary>
        private FusingOptimizationPageView _fusingOptimizationPage = null;

        /// <summary>
        /// 画像位置页面对象
        /// </summary>
        private MagnificationPageView _magnificationPage = null;

        /// <summary>
        /// 精细画质页面对象
        /// </summary>
        private AdvancedOptPageView _advancedOptPage = null;


        /// <summary>
        /// Next按钮处理命令对象
        /// </summary>
        private DelegateCommand _nextBtnCommand;

        /// <summary>
        /// Previous按钮事件处理命令对象
        /// </summary>
        private DelegateCommand _backBtnCommand;

        /// <summary>
        /// 调整参数 按钮处理命令对象
        /// </summary>
        private DelegateCommand _adjustmentParameter;

        /// <summary>
        /// OK 按钮事件处理命令对象
        /// </summary>
        private DelegateCommand _okCommand;

        /// <summary>
        /// 确认页面设置 按钮事件处理命令对象
        /// </summary>
        private DelegateCommand _checkMarkBtnCommand;

        /// <summary>
        /// 页签切换处理命令对象
        /// </summary>
        private DelegateCommand _changePageCommand;

        /// <summary>
        /// 应用按钮处理命令对象
        /// </summary>
        private DelegateCommand _applyCommand;

        /// <summary>
        /// '设置完毕'按钮的文字
        /// </summary>
        private string _checkMarkBtnContent;

        private string _helpFileName;

        /// <summary>
        /// Starts as the constructor argument and becomes Edit after the first successful save.
        /// This switch changes which branch the create-new handler takes afterwards.
        /// </summary>
        private WizardType _wizardType;
        /// <summary>
        /// 测量图表设定
        /// </summary>
        private MeasurePointSetting _measureSetting;
        #endregion

        private Brush advancedOptStepBackgroundColor;
        private Brush magnificationStepBackgroundColor;
        private Brush fusingOptStepBackgroundColor;
        private Brush jamReductionStepBackgroundColor;
        private Brush inputGeneralInfoStepBackgroundColor;
        private Brush _trayAssignmentStepBackgroundColor;
        private Visibility _backBtnVisible;
        private Visibility _nextBtnVisible;
        private Window _ownerWindow;
        private WizardStep _currentStep;
        private object _wizardPageViewContent;
        private bool _generalConfigCompleted;
        private bool _trayConfigCompleted;
        private bool _jamConfigCompleted;
        private bool _fusingConfigCompleted;
        private bool _magnifyConfigCompleted;
        private bool _advancedConfigCompleted;
        /// <summary>
        /// Set to true only when an existing CustomMedia is opened for editing. The first
        /// create-new notification clears it and is ignored.
        /// </summary>
        private bool _isEditModel;

        #region 命令

        /// <summary>
        /// Raised with the working media after every successful save or apply. WizardGUISetting
        /// subscribes the tray page's CommitMediaChanges to it.
        /// </summary>
        public event Action<CustomMedia> ApplyCompleted;

        /// <summary>
        /// Like the other command properties below, it builds its DelegateCommand on first read and
        /// returns that same instance afterwards.
        /// </summary>
        public DelegateCommand OkCommand
        {
            get
            {
                if (_okCommand == null)
                {
                    _okCommand = new DelegateCommand(onOkCommand);
                }
                return _okCommand;
            }
        }
        

        /// <summary>
        /// 页面切换事件的命令委托对象
        /// </summary>
        public DelegateCommand ChangePageCommand
        {
            get
            {
                if (_changePageCommand == null)
                {
                    _changePageCommand = new DelegateCommand(OnChangePageCommand);
                }

                return _changePageCommand;
            }
        }

        /// <summary>
        /// Check Media命令
        /// </summary>
        public DelegateCommand CheckMarkBtnCommand
        {
            get
            {
                if (_checkMarkBtnCommand == null)
                {
                    _checkMarkBtnCommand = new DelegateCommand(CheckMarkSetting);
                }

                return _checkMarkBtnCommand;
            }
        }

        /// <summary>
        /// 下一步按钮监听对象命令
        /// </summary>
        public DelegateCommand NextBtnCommand
        {
            get
            {
                if (_nextBtnCommand == null)
                {
                    _nextBtnCommand = new DelegateCommand(new Action<object>(OnGotoNextStep));
                }

                return _nextBtnCommand;
            }
        }

        /// <summary>
        /// 上一步按钮监听对象命令
        /// </summary>
        public DelegateCommand BackBtnCommand
        {
            get
            {
                if (_backBtnCommand == null)
                {
                    _backBtnCommand = new DelegateCommand(new Action<object>(OnGotoBackStep));
                }
                return _backBtnCommand;
            }
        }

        public DelegateCommand AdjustmentParameter
        {
            get
            {
                if (_adjustmentParameter == null)
                {
                    _adjustmentParameter = new DelegateCommand(new Action<object>(OnAdjustmentParameter));
                }
                return _adjustmentParameter;
            }
        }

        /// <summary>
        /// Apply 命令
        /// </summary>
        public DelegateCommand ApplyCommand
        {
            // canApplyCommand serves as the CanExecute check, so the Apply button is enabled only
            // for a syncable media that differs from the last stored snapshot.
            get { return _applyCommand ?? (_applyCommand = new DelegateCommand(onApplyCommand, canApplyCommand)); }
        }
        #endregion

        /// <summary>
        /// 对'向导'页面进行各种初期化操作
        /// </summary>
        private void SettingParameters()
        {
            // The order matters. The flags are first cleared, then MediaSetting creates the
            // working media, then WizardGUISetting builds the pages from it, and finally
            // SettingSettingCheckIcon overwrites the cleared flags with the bits stored in that
            // media.
            using (LogMethod(log, "SettingParameters"))
            {
                GeneralConfigCompleted = false;
                TrayConfigCompleted = false;
                JamConfigCompleted = false;
                FusingConfigCompleted = false;
                MagnifyConfigCompleted = false;
                AdvancedConfigCompleted = false;
                // These are the visibilities before the first page is shown. WizardGUISetting does
                // not call SetupStepPage, so on the opening tray page OK stays Hidden rather than
                // Collapsed.
                BackBtnVisible = Visibility.Hidden;
                NextBtnVisible = Visibility.Visible;
                _isEditModel = false;
                OkBtnVisibility = Visibility.Hidden;
                ApplyBtnVisibility = Visibility.Collapsed;

                //判断WizardStep处于什么状态
                MediaSetting();

                //用户输入总览页面对象
                WizardGUISetting();

                //是否设定'保存设定'显示的图片
                SettingSettingCheckIcon();
            }
        }

        /// <summary>
        /// 媒体设定内容
        /// </summary>
        private void MediaSetting()
        {
            // Chooses the working media by wizard type. Edit clones the given CustomMedia,
            // Customize derives a new one from the master media, and CreateNew leaves it null.
            using (LogMethod(log, "MediaSetting"))
            {
                if (_wizardType == WizardType.Edit)
                {
                    // Only a CustomMedia is edited. For any other Media type in Edit mode, both
                    // _customMedia and _machineSetting stay null.
                    if (_media != null && _media is CustomMedia)
                    {
                        // The machine is found through the media's MachineGuid. If the lookup
                        // finds nothing, the null is logged below and then assigned into the
                        // clone's engine items.
                        _machineSetting = MachineRepository.GetById((this._media as CustomMedia).MachineGuid);
                        _isEditModel = true;
                        // The pages edit a clone, so the caller's media is not touched until a
                        // save succeeds.
                        _customMedia = (CustomMedia)_media.Clone();
                        _customMedia.EngineItems.MachineSetting = _machineSetting;
                    }
                    log.Info("wizardType: WizardType.Edit");
                    log.Info(_media.ToString());
                    if (_machineSetting == null)
                    {
                        log.Info("Machine Name:NULL");
                    }
                    else
                    {
                        log.Info("Machine Type: " + _machineSetting.Machine);
                        log.Info("Machine ModelName: " + _machineSetting.ModelName);
                        log.Info("Machine Name: " + _machineSetting.MachineName);
                    }
                }
                else if (_wizardType == WizardType.Customize)
                {
                    // This overload takes no machine, so _machineSetting stays null until the tray
                    // page reports a machine and the create-new handler rebuilds the media for it.
                    _customMedia = MediaFactory.CreateFromMasterMedia(_media);
                }
                else if (_wizardType == WizardType.CreateNew)
                {
                    // No media exists yet; the create-new handler builds one once a machine is
                    // chosen.
                    log.Info("wizardType: WizardType.CreateNew");
                }
            }
        }

        private void WizardGUISetting()
        {
            // Builds the pages in a fixed order. The tray page comes first because its TrayNumber
            // is passed to the jam, fusing, magnification and advanced pages, and its tray list is
            // initialised before they are built.
            using (LogMethod(log, "WizardGUISetting"))
            {
                IsCloseWizard = false;
                _assignTrayAndTestChartPage = new AssignTrayAndTestChartPageView(_customMedia, _machineSetting, _wizardType);
                AssignTrayAndTestChartViewModel assignTrayAndTestChartPageViewModel = _assignTrayAndTestChartPage.DataContext as AssignTrayAndTestChartViewModel;

                #region 分配纸盒页面的方法及与主页事件关联
                // Removing a handler that was never added does nothing, so the -= before each +=
                // makes sure a handler is attached exactly once.
                assignTrayAndTestChartPageViewModel.ParameterChangedEvent -= AssignTrayAndTestChartPage_ParameterChangedEvent; //先注销，再注册
                assignTrayAndTestChartPageViewModel.ParameterChangedEvent += AssignTrayAndTestChartPage_ParameterChangedEvent;

                // 创建media的事件
                if (_wizardType == WizardType.CreateNew || _wizardType == WizardType.Customize)
                {
                    assignTrayAndTestChartPageViewModel.NotifyCreateNewMediaEvent -= AssignTrayAndTestChartPage_NotifyCreateNewMediaEvent;
                    assignTrayAndTestChartPageViewModel.NotifyCreateNewMediaEvent += AssignTrayAndTestChartPage_NotifyCreateNewMediaEvent;
                }
                // 纸盒数变化的事件
                assignTrayAndTestChartPageViewModel.NotifyTrayNumberChange -= AssignTrayAndTestChartPage_NotifyTrayNumberChange;
                // When this event fires, the new tray is written into the media and passed to
                // every page that already exists.
                assignTrayAndTestChartPageViewModel.NotifyTrayNumberChange += AssignTrayAndTestChartPage_NotifyTrayNumberChange;
                //更改机器的事件
                assignTrayAndTestChartPageViewModel.NotifyChangeMachineSetting -= AssignTrayAndTestChartPage_NotifyChangeMachineSetting;
                // When the machine changes, every page receives the current media and machine.
                assignTrayAndTestChartPageViewModel.NotifyChangeMachineSetting += AssignTrayAndTestChartPage_NotifyChangeMachineSetting;
                //初始化纸盒列表
                assignTrayAndTestChartPageViewModel.InitTrayList();

                //应用绑定
                ApplyCompleted += assignTrayAndTestChartPageViewModel.CommitMediaChanges;

                #endregion

                //输入信息总览
                _inputGeneralInfoPage = new InputGeneralInfoPage(_customMedia, _wizardType, _machineSetting);
                // The general info page receives the media and machine as they are at this point,
                // which in CreateNew mode means both are null.
                InputGeneralInfoViewModel inputGeneralInfoViewModel = _inputGeneralInfoPage.DataContext as InputGeneralInfoViewModel;

                #region 用户输入总览页面的方法及与主页事件关联
                inputGeneralInfoViewModel.ParameterChangedEvent -= InputGeneralInfoPage_ParameterChangedEvent;
                inputGeneralInfoViewModel.ParameterChangedEvent += InputGeneralInfoPage_ParameterChangedEvent;
                inputGeneralInfoViewModel.PrintTestChartIsEnabledChangedEvent -= InputGeneralInfoPage_PrintTestChartIsEnabledChangedEvent;
                inputGeneralInfoViewModel.PrintTestChartIsEnabledChangedEvent += InputGeneralInfoPage_PrintTestChartIsEnabledChangedEvent;

                #endregion

                //进纸优化
                _jamReductionPage = new JamReductionPageView(_customMedia, _machineSetting, assignTrayAndTestChartPageViewModel.TrayNumber, _wizardType);
                // Each later page reports its own parameter changes, and its handler clears only
                // that page's completed flag.
                JamReductionViewModel jamReductionViewModel = _jamReductionPage.DataContext as JamReductionViewModel;
                jamReductionViewModel.ParameterChangedEvent -= JamReductionPage_ParameterChangedEvent;
                jamReductionViewModel.ParameterChangedEvent += JamReductionPage_ParameterChangedEvent;
                // The jam, fusing and magnification pages copy the general page's test-chart flag
                // here and follow later changes through
                // InputGeneralInfoPage_PrintTestChartIsEnabledChangedEvent. The advanced page
                // takes part in neither.
                jamReductionViewModel.PrintTestChartIsEnable = inputGeneralInfoViewModel.PrintTestChartIsEnable;


                //定着温度优化
                _fusingOptimizationPage = new FusingOptimizationPageView(_customMedia, _machineSetting, assignTrayAndTestChartPageViewModel.TrayNumber, _wizardType);
                FusingOptimizationViewModel fusingOptimizationViewModel = _fusingOptimizationPage.DataContext as FusingOptimizationViewModel;
                fusingOptimizationViewModel.ParameterChangedEvent -= FusingOptimization_ParameterChangedEvent;
                fusingOptimizationViewModel.ParameterChangedEvent += FusingOptimization_ParameterChangedEvent;
                fusingOptimizationViewModel.PrintTestChartIsEnable = inputGeneralInfoViewModel.PrintTestChartIsEnable;

                //画像位置
                _magnificationPage = new MagnificationPageView(_customMedia, _machineSetting, assignTrayAndTestChartPageViewModel.TrayNumber, _measureSetting,_wizardType);
                MagnificationViewModel magnificationViewModel = _magnificationPage.DataContext as MagnificationViewModel;
                magnificationViewModel.ParameterChangedEvent -= MagnificationPage_ParameterChangedEvent;
                magnificationViewModel.ParameterChangedEvent += MagnificationPage_ParameterChangedEvent;
                magnificationViewModel.PrintTestChartIsEnable = inputGeneralInfoViewModel.PrintTestChartIsEnable;
                //精细画质
                _advancedOptPage = new AdvancedOptPageView(_customMedia, _machineSetting, assignTrayAndTestChartPageViewModel.TrayNumber, _wizardType);
                AdvancedOptViewModel advancedOptViewModel = _advancedOptPage.DataContext as AdvancedOptViewModel;
                advancedOptViewModel.ParameterChangedEvent -= AdvancedPage_ParameterChangedEvent;
                advancedOptViewModel.ParameterChangedEvent += AdvancedPage_ParameterChangedEvent;

                // The wizard opens on the tray page. Assigning the content also picks up that
                // page's help file name.
                WizardPageViewContent = _assignTrayAndTestChartPage;
                // CurrentStep becomes the tray step while previousStep and oldStep keep their
                // InputGeneralInfo defaults until the first move.
                CurrentStep = WizardStep.TrayAssignTestPrintChart;
                SetupStepBackground(CurrentStep);
                // Hands the working media to the tray page last, after all pages and event links
                // exist. In CreateNew mode that media is still null.
                assignTrayAndTestChartPageViewModel.ResetMedia(_customMedia);
            }
        }

        /// <summary>
        /// 响应Next按钮命令处理函数
        /// </summary>
        /// <param name="obj">按钮对象</param>
        private void OnGotoNextStep(object obj)
        {
            // Forward moves are refused when the page being left fails its own VerifyData. A
            // content that is not a Page, or a page without an IWizardViewModel, is not checked.
            using (LogMethod(log,"OnGotoNextStep"))
            {
                Page previousPage = this.WizardPageViewContent as Page;
                if (previousPage != null)
                {
                    IWizardViewModel previousPageViewModel = previousPage.DataContext as IWizardViewModel;
                    if (previousPageViewModel != null && !previousPageViewModel.VerifyData())
                    {
                        return;
                    }
                }

                SetupNextStepPage();
            }
           
        }

        /// <summary>
        /// 是否设定'保存设定'执行时显示的图片
        /// </summary>
        private void SettingSettingCheckIcon()
        {
            // Restores the six completed flags from CommittedCheck, one bit per step: 0x1 tray,
            // 0x10 general, 0x100 jam, 0x1000 fusing, 0x10000 magnification, 0x100000 advanced.
            // For example, a value of 0x11111011 has bit 0x100 clear, so only the jam flag comes
            // back false. With no media the flags keep their cleared values.
            using (LogMethod(log, "SettingSettingCheckIcon"))
            {
                if (_customMedia != null)
                {
                    // Only the tray flag sets the button text here, because the tray page is the
                    // one shown first.
                    if ((_customMedia.CommittedCheck & 0x1ul) != 0)
                    {
                        this.TrayConfigCompleted = true;
                        this.CheckMarkBtnContent = Com.Ralvirix.Obdavia.Lang.Properties.Resources.WizardScreenCommitmentUnCheckBtnContent;
                    }
                    else
                    {
                        this.CheckMarkBtnContent = Com.Ralvirix.Obdavia.Lang.Properties.Resources.WizardScreenCommitmentCheckBtnContent;
                        this.TrayConfigCompleted = false;
                    }

                    // Each remaining flag is true exactly when its bit is set in CommittedCheck.
                    this.GeneralConfigCompleted = (_customMedia.CommittedCheck & 0x10ul) == 0 ? false : true;
                    this.JamConfigCompleted = (_customMedia.CommittedCheck & 0x100ul) == 0 ? false : true;
                    this.FusingConfigCompleted = (_customMedia.CommittedCheck & 0x1000ul) == 0 ? false : true;
                    this.MagnifyConfigCompleted = (_customMedia.CommittedCheck & 0x10000ul) == 0 ? false : true;
                    this.AdvancedConfigCompleted = (_customMedia.CommittedCheck & 0x100000ul) == 0 ? false : true;
                }
            }
        }

        /// <summary>
        /// 设置完毕
        /// </summary>
        /// <param name="obj"></param>
        private void CheckMarkSetting(Object obj)
        {
            // Toggles the completed flag of the current step only. CommittedCheck itself is not
            // written until SaveSettingStatus runs during a save.
            using (LogMethod(log, "CheckMarkSetting"))
            {
                if (_customMedia == null)
                {
                    return;
                }

                // On the general info page the engine parameters must initialise before the
                // toggle; if that fails, the flag stays as it is.
                if (!EngineParameterInitialization())
                {
                    return;
                }

                switch (CurrentStep)
                {
                    case WizardStep.TrayAssignTestPrintChart:
                        TrayConfigCompleted = !TrayConfigCompleted;
                        FlipCommittedCheckBitFlag(TrayConfigCompleted);
                        break;
                    case WizardStep.InputGeneralInfo:
                        GeneralConfigCompleted = !GeneralConfigCompleted;
                        FlipCommittedCheckBitFlag(GeneralConfigCompleted);
                        break;
                    case WizardStep.JamReduction:
                        JamConfigCompleted = !JamConfigCompleted;
                        FlipCommittedCheckBitFlag(JamConfigCompleted);
                        break;
                    case WizardStep.FusingOptimization:
                        FusingConfigCompleted = !FusingConfigCompleted;
                        FlipCommittedCheckBitFlag(FusingConfigCompleted);
                        break;
                    case WizardStep.Magnification:
                        MagnifyConfigCompleted = !MagnifyConfigCompleted;
                        FlipCommittedCheckBitFlag(MagnifyConfigCompleted);
                        break;
                    case WizardStep.AdvancedOptimization:
                        AdvancedConfigCompleted = !AdvancedConfigCompleted;
                        FlipCommittedCheckBitFlag(AdvancedConfigCompleted);
                        break;
                }
            }
        }
        /// <summary>
        /// 翻转已设置检查标志
        /// </summary>
        private void FlipCommittedCheckBitFlag(bool isChecked)
        {
            // Changes only the button text, using the same rule as ConfiguredButtonContentSetting.
            // The flag itself has already been flipped by the caller.
            using (LogMethod(log,"FlipCommittedCheckBitFlag"))
            {
                CheckMarkBtnContent = isChecked ? Com.Ralvirix.Obdavia.Lang.Properties.Resources.WizardScreenCommitmentUnCheckBtnContent : Com.Ralvirix.Obdavia.Lang.Properties.Resources.WizardScreenCommitmentCheckBtnContent;
            }
        }

        /// <summary>
        /// 响应Previous退回按钮命令处理函数
        /// </summary>
        /// <param name="obj">按钮对象</param>
        private void OnGotoBackStep(object obj)
        {
            // Back does not run the page's VerifyData, but through SetupPreviousStepPage it still
            // requires engine parameter initialisation on the general info page.
            using (LogMethod(log,"OnGotoBackStep"))
            {
                SetupPreviousStepPage();
            }
        }

        /// <summary>
        /// 保存edit前后的个人以及进纸优化的参数
        /// </summary>
        /// <param name="before"></param>
        /// <param name="after"></param>
        private void EditMosesInformation(Media before, Media after)
        {
            // Compares the media before and after editing. It marks the after media as changed and
            // resets its Moses parameters when basic paper attributes differ. Without a before
            // media, as when nothing has been saved yet in CreateNew mode, nothing is marked.
            if (null == before)
            {
                return;
            }

            // A change in print control or in the engine parameter string marks the media as
            // changed.
            if (!before.PrintControl.Equals(after.PrintControl) || before.EngineParamBase64String != after.EngineParamBase64String)
            {
                // Only a DataChanged of 0 is raised to 1; any other value that is already set is
                // kept as it is.
                if(after.DataChanged == 0)
                {
                    after.DataChanged = 1;
                }
            }

            // If any of these six paper attributes differ, for example a new paper weight, the
            // Moses parameters of the after media are reset.
            if (before.PrintControl.PaperType != after.PrintControl.PaperType ||
                before.PrintControl.PaperWeight != after.PrintControl.PaperWeight ||
                before.PrintControl.Color != after.PrintControl.Color ||
                before.PrintControl.PaperCoated != after.PrintControl.PaperCoated ||
                before.PrintControl.Punched != after.PrintControl.Punched ||
                before.PrintControl.TexturesSetting != after.PrintControl.TexturesSetting)
            {
                after.PrintControl.ResetMosesParam();
            }
        }

        private void OnAdjustmentParameter(Object obj)
        {
            using (LogMethod(log, "OnAdjustmentParameter"))
            {
                // Opens the media detail dialog with no media and with the current machine and
                // wizard type.
                MediaDetailInfoView detailView = new MediaDetailInfoView(null, this._machineSetting, this._wizardType,null, null, true);
                detailView.Owner = this._ownerWindow;
                // The dialog is modal and owned by the wizard window, so the wizard waits until it
                // closes.
                detailView.ShowDialog();
            }
        }

        /// <summary>
        /// 执行下一页步骤，切换到下一步对应的具体业务处理页面
        /// </summary>
        private void SetupNextStepPage()
        {
            // Moves one step forward, in the order tray, general info, jam, fusing, magnification,
            // advanced. It records the step it left in previousStep and rolls both values back if
            // the move is refused.
            using (LogMethod(log,"SetupNextStepPage"))
            {
                if (!EngineParameterInitialization())
                {
                    return;
                }

                // This local holds the previousStep value from before this move, so it can be
                // restored on rollback. It hides the oldStep field.
                WizardStep oldStep = previousStep;

                // There is no case for AdvancedOptimization, so Next on the last step keeps the
                // step and only refreshes the page.
                switch (this.CurrentStep)
                {
                    case WizardStep.TrayAssignTestPrintChart:
                        previousStep = CurrentStep;
                        CurrentStep = WizardStep.InputGeneralInfo;
                        break;
                    case WizardStep.InputGeneralInfo:
                        previousStep = CurrentStep;
                        CurrentStep = WizardStep.JamReduction;
                        break;
                    case WizardStep.JamReduction:
                        previousStep = CurrentStep;
                        CurrentStep = WizardStep.FusingOptimization;
                        break;
                    case WizardStep.FusingOptimization:
                        previousStep = CurrentStep;
                        CurrentStep = WizardStep.Magnification;
                        break;
                    case WizardStep.Magnification:
                        previousStep = CurrentStep;
                        CurrentStep = WizardStep.AdvancedOptimization;
                        break;
                }

                // Every step after general info needs a media with a user registration name. The
                // tray and general steps, where that name is entered, are exempt.
                if (CurrentStep != WizardStep.InputGeneralInfo && CurrentStep != WizardStep.TrayAssignTestPrintChart)
                {
                    if (!CheckMediaNullOrMediaUserRegistNameEmpty())
                    {
                        // Example: on InputGeneralInfo, with previousStep set to the tray step,
                        // Next sets previousStep to InputGeneralInfo and the step to JamReduction.
                        // An empty name then restores the step to InputGeneralInfo and
                        // previousStep to the tray step.
                        this.CurrentStep = previousStep;
                        this.previousStep = oldStep;
                        return;

                    }
                }

                // Shows the page for the step just chosen, or for the step kept when no case
                // matched.
                SetupStepPage();
            }
        }

        /// <summary>
        /// 如果是Next案件情况或者在Input General Information 等 Click切换时，需要初始化相关参数
        /// </summary>
        /// <returns></returns>
        private bool EngineParameterInitialization()
        {
            // Outside the general info page this is true without any call. On that page it returns
            // the result of EngineParameterInitial(false), so a failure there blocks step moves
            // and toggling.
            return this.CurrentStep != WizardStep.InputGeneralInfo || (this._inputGeneralInfoPage.DataContext as InputGeneralInfoViewModel).EngineParameterInitial(false);
        }

        /// <summary>
        /// 向上回退到上一页
        /// </summary>
        private void SetupPreviousStepPage()
        {
            // Moves one step back. It neither verifies data nor checks the media name, since every
            // earlier step is reachable without a name.
            using (LogMethod(log,"SetupPreviousStepPage"))
            {
                if (!EngineParameterInitialization())
                {
                    return;
                }

                // There is no case for the tray step, so Back there keeps the step and only
                // refreshes the page.
                switch (CurrentStep)
                {
                    case WizardStep.InputGeneralInfo:
                        previousStep = CurrentStep;
                        CurrentStep = WizardStep.TrayAssignTestPrintChart;
                        break;
                    case WizardStep.JamReduction:
                        previousStep = CurrentStep;
                        CurrentStep = WizardStep.InputGeneralInfo;
                        break;
                    case WizardStep.FusingOptimization:
                        previousStep = CurrentStep;
                        CurrentStep = WizardStep.JamReduction;
                        break;
                    case WizardStep.Magnification:
                        previousStep = CurrentStep;
                        CurrentStep = WizardStep.FusingOptimization;
                        break;
                    case WizardStep.AdvancedOptimization:
                        previousStep = CurrentStep;
                        CurrentStep = WizardStep.Magnification;
                        break;
                }

                SetupStepPage();
            }
        }

        /// <summary>
        /// 设定当前步骤的背景颜色
        /// </summary>
        /// <param name="currentStep"></param>
        private void SetupStepBackground(WizardStep currentStep)
        {
            // Resets all six markers to gray first, so after each call exactly one marker carries
            // the selected brush, or none if the step matches no case.
            using (LogMethod(log, "SetupStepBackground"))
            {
                //1. 重置所有页面的背景色
                InputGeneralInfoStepBackgroundColor = _defaultGrayBackground;
                TrayAssignmentStepBackgroundColor = _defaultGrayBackground;
                JamReductionStepBackgroundColor = _defaultGrayBackground;
                FusingOptStepBackgroundColor = _defaultGrayBackground;
                MagnificationStepBackgroundColor = _defaultGrayBackground;
                AdvancedOptStepBackgroundColor = _defaultGrayBackground;

                //2. 设定当前步骤的背景色
                switch (currentStep)
                {
                    case WizardStep.AdvancedOptimization:
                        AdvancedOptStepBackgroundColor = _defaultSelectingBackgroundColor;
                        break;
                    case WizardStep.FusingOptimization:
                        FusingOptStepBackgroundColor = _defaultSelectingBackgroundColor;
                        break;
                    case WizardStep.InputGeneralInfo:
                        InputGeneralInfoStepBackgroundColor = _defaultSelectingBackgroundColor;
                        break;
                    case WizardStep.JamReduction:
                        JamReductionStepBackgroundColor = _defaultSelectingBackgroundColor;
                        break;
                    case WizardStep.Magnification:
                        MagnificationStepBackgroundColor = _defaultSelectingBackgroundColor;
                        break;
                    case WizardStep.TrayAssignTestPrintChart:
                        TrayAssignmentStepBackgroundColor = _defaultSelectingBackgroundColor;
                        break;
                }
            }
        }

        /// <summary>
        /// 设定当前状态
        /// </summary>
        private void SetupStepPage()
        {
            // Shows the page for CurrentStep and sets the buttons and the check-mark text from
            // that step's completed flag.
            using (LogMethod(log,"SetupStepPage"))
            {
                SetupStepBackground(CurrentStep);

                switch (CurrentStep)
                {
                    // The first step has no Back, OK or Apply.
                    case WizardStep.TrayAssignTestPrintChart:
                        //分配纸盒页面
                        WizardPageViewContent = _assignTrayAndTestChartPage;
                        OkBtnVisibility = Visibility.Collapsed;
                        ApplyBtnVisibility = Visibility.Collapsed;
                        BackBtnVisible = Visibility.Hidden;
                        NextBtnVisible = Visibility.Visible;
                        CheckMarkBtnContent = this.ConfiguredButtonContentSetting(TrayConfigCompleted);

                        break;
                    // Each step from here on re-links its page's NotifyApplyChangedToMedia to
                    // applyChangedToMedia on every visit. The -= before the += keeps the handler
                    // attached once, however often the step is shown.
                    case WizardStep.InputGeneralInfo:
                        //用户输入页面
                        WizardPageViewContent = _inputGeneralInfoPage;
                        OkBtnVisibility = Visibility.Collapsed;
                        ApplyBtnVisibility = Visibility.Visible;
                        BackBtnVisible = Visibility.Visible;
                        NextBtnVisible = Visibility.Visible;
                        CheckMarkBtnContent = this.ConfiguredButtonContentSetting(GeneralConfigCompleted);

                        (_inputGeneralInfoPage.DataContext as InputGeneralInfoViewModel).NotifyApplyChangedToMedia -= applyChangedToMedia;
                        (_inputGeneralInfoPage.DataContext as InputGeneralInfoViewModel).NotifyApplyChangedToMedia += applyChangedToMedia;
                        break;
                    case WizardStep.JamReduction:
                        //进纸优化页面
                        WizardPageViewContent = _jamReductionPage;

                        OkBtnVisibility = Visibility.Collapsed;
                        ApplyBtnVisibility = Visibility.Visible;
                        BackBtnVisible = Visibility.Visible;
                        NextBtnVisible = Visibility.Visible;
                        CheckMarkBtnContent = this.ConfiguredButtonContentSetting(JamConfigCompleted);
                        (_jamReductionPage.DataContext as JamReductionViewModel).NotifyApplyChangedToMedia -= applyChangedToMedia;
                        (_jamReductionPage.DataContext as JamReductionViewModel).NotifyApplyChangedToMedia += applyChangedToMedia;
                        break;
                    case WizardStep.FusingOptimization:
                        //定着温度优化页面
                        OkBtnVisibility = Visibility.Collapsed;
                        ApplyBtnVisibility = Visibility.Visible;
                        WizardPageViewContent = _fusingOptimizationPage;
                        BackBtnVisible = Visibility.Visible;
                        NextBtnVisible = Visibility.Visible;
                        CheckMarkBtnContent = this.ConfiguredButtonContentSetting(FusingConfigCompleted);
                        (_fusingOptimizationPage.DataContext as FusingOptimizationViewModel).NotifyApplyChangedToMedia -= applyChangedToMedia;
                        (_fusingOptimizationPage.DataContext as FusingOptimizationViewModel).NotifyApplyChangedToMedia += applyChangedToMedia;

                        break;
                    // OK becomes visible from the magnification step onward.
                    case WizardStep.Magnification:
                        //画像位置更改页面
                        OkBtnVisibility = Visibility.Visible;
                        ApplyBtnVisibility = Visibility.Visible;
                        WizardPageViewContent = _magnificationPage;
                        BackBtnVisible = Visibility.Visible;
                        NextBtnVisible = Visibility.Visible;
                        CheckMarkBtnContent = this.ConfiguredButtonContentSetting(MagnifyConfigCompleted);

                        (_magnificationPage.DataContext as MagnificationViewModel).NotifyApplyChangedToMedia -= applyChangedToMedia;
                        (_magnificationPage.DataContext as MagnificationViewModel).NotifyApplyChangedToMedia += applyChangedToMedia;
                        break;
                    // Next is hidden on the last step. The advanced page is told, by comparing
                    // against the stored baseline, whether the working media equals the media last
                    // saved or passed in.
                    case WizardStep.AdvancedOptimization:
                        //精细画质优化页面
                        OkBtnVisibility = Visibility.Visible;
                        ApplyBtnVisibility = Visibility.Visible;
                        WizardPageViewContent = _advancedOptPage;
                        BackBtnVisible = Visibility.Visible;
                        NextBtnVisible = Visibility.Hidden;

                        CheckMarkBtnContent = this.ConfiguredButtonContentSetting(AdvancedConfigCompleted);
                        (_advancedOptPage.DataContext as AdvancedOptViewModel).NotifyApplyChangedToMedia -= applyChangedToMedia;
                        (_advancedOptPage.DataContext as AdvancedOptViewModel).NotifyApplyChangedToMedia += applyChangedToMedia;
                        (_advancedOptPage.DataContext as AdvancedOptViewModel).isWizardApplyed = _customMedia.Equals(_media);
                        break;
                }
            }
        }


        /// <summary>
        /// 设定'保存设定'按钮上显示的文字
        /// </summary>
        /// <param name="isChecked">是否选中过'保存设定'菜单</param>
        /// <returns>'保存设定'文字</returns>
        private string ConfiguredButtonContentSetting(bool isChecked)
        {
            // Gives the uncheck wording for a completed step and the check wording otherwise.
            return isChecked ? Com.Ralvirix.Obdavia.Lang.Properties.Resources.WizardScreenCommitmentUnCheckBtnContent : Com.Ralvirix.Obdavia.Lang.Properties.Resources.WizardScreenCommitmentCheckBtnContent;
        }

        private bool CheckMediaNullOrMediaUserRegistNameEmpty()
        {
            // Returns false after warning the user when there is no working media or its user
            // registration name is null or empty; it returns true otherwise.
            if (_customMedia == null || string.IsNullOrEmpty(_customMedia.PrintControl.UserRegisName))
            {
                DialogService.ShowWarningDialog(SiteCode.CreateMediaCatalog, "MSG_0052_WizardIMediaCatalogNameError");
                return false;
            }
            return true;
        }

        /// <summary>
        /// 切换页面处理
        /// </summary>
        /// <param name="param">直接点击的切换标签对应的WizardStep对象</param>
        public void OnChangePageCommand(Object param)
        {
            // The tab's command parameter must be a WizardStep, or this cast throws.
            WizardStep step = (WizardStep)param;

            // Clicking the tab of the current step does nothing.
            if (this.CurrentStep == step)
            {
                return;
            }

            using (LogMethod(log,"OnChangePageCommand"))
            {
                // Only a move to a step with a greater enum value runs the current page's
                // VerifyData. Backward jumps skip it, like the Back button.
                if (step > this.CurrentStep)
                {
                    Page previousPage = this.WizardPageViewContent as Page;
                    if (previousPage != null)
                    {
                        IWizardViewModel previousPageViewModel = previousPage.DataContext as IWizardViewModel;
                        if (previousPageViewModel != null && !previousPageViewModel.VerifyData())
                        {
                            return;
                        }
                    }
                }

                if (!EngineParameterInitialization())
                {
                    return;
                }
                // Kept so previousStep can be restored if the name check below refuses the jump.
                var oldpreviousStep = previousStep;
                // previousStep is set to the fixed predecessor of the target, not to the step
                // being left. For example, jumping from the tray step to Magnification records
                // FusingOptimization.
                switch (step)
                {
                    case WizardStep.TrayAssignTestPrintChart:
                        this.oldStep = this.CurrentStep;
                        previousStep = WizardStep.TrayAssignTestPrintChart;
                        CurrentStep = WizardStep.TrayAssignTestPrintChart;
                        break;
                    case WizardStep.InputGeneralInfo:
                        this.oldStep = this.CurrentStep;
                        previousStep = WizardStep.TrayAssignTestPrintChart;
                        CurrentStep = WizardStep.InputGeneralInfo;
                        break;
                    case WizardStep.JamReduction:
                        this.oldStep = this.CurrentStep;
                        previousStep = WizardStep.InputGeneralInfo;
                        CurrentStep = WizardStep.JamReduction;
                        break;
                    case WizardStep.FusingOptimization:
                        this.oldStep = this.CurrentStep;
                        previousStep = WizardStep.JamReduction;
                        CurrentStep = WizardStep.FusingOptimization;
                        break;
                    case WizardStep.Magnification:
                        this.oldStep = this.CurrentStep;
                        previousStep = WizardStep.FusingOptimization;
                        CurrentStep = WizardStep.Magnification;
                        break;
                    case WizardStep.AdvancedOptimization:
                        this.oldStep = this.CurrentStep;
                        previousStep = WizardStep.Magnification;
                        CurrentStep = WizardStep.AdvancedOptimization;
                        break;
                }
                // The media name rule from SetupNextStepPage applies to tab jumps as well.
                if (CurrentStep != WizardStep.InputGeneralInfo && CurrentStep != WizardStep.TrayAssignTestPrintChart)
                {
                    if (!CheckMediaNullOrMediaUserRegistNameEmpty())
                    {
                        // Rolls back to the step that was current when the tab was clicked,
                        // through the oldStep field set in the switch above.
                        this.CurrentStep = oldStep;
                        this.previousStep = oldpreviousStep;
                        return;

                    }
                }


                // Shows the page for the newly chosen step.
                SetupStepPage();
            }
        }

        /// <summary>
        /// 画像位置设定页面设定标志重设
        /// </summary>
        private void MagnificationPage_ParameterChangedEvent()
        {
            using (LogMethod(log,"MagnificationPage_ParameterChangedEvent"))
            {
                // A parameter change on the magnification page clears its completed flag, so the
                // next save drops bit 0x10000 from CommittedCheck.
                MagnifyConfigCompleted = false;
                CheckMarkBtnContent = Com.Ralvirix.Obdavia.Lang.Properties.Resources.WizardScreenCommitmentCheckBtnContent;
            }
        }

        /// <summary>
        /// 进纸优化设定页面设定标志重设
        /// </summary>
        private void JamReductionPage_ParameterChangedEvent()
        {
            using (LogMethod(log,"JamReductionPage_ParameterChangedEvent"))
            {
                // A change on the jam page clears its flag, so a save afterwards leaves bit 0x100
                // clear.
                JamConfigCompleted = false;
                CheckMarkBtnContent = Com.Ralvirix.Obdavia.Lang.Properties.Resources.WizardScreenCommitmentCheckBtnContent;
            }
        }

        /// <summary>
        /// 定着温度优化设定页面设定标志重设
        /// </summary>
        private void FusingOptimization_ParameterChangedEvent()
        {
            using (LogMethod(log,"FusingOptimization_ParameterChangedEvent"))
            {
                // A change on the fusing page clears its flag, so a save afterwards leaves bit
                // 0x1000 clear.
                FusingConfigCompleted = false;
                CheckMarkBtnContent = Com.Ralvirix.Obdavia.Lang.Properties.Resources.WizardScreenCommitmentCheckBtnContent;
            }
        }

        /// <summary>
        /// 用户输入总览页面设定标志重设
        /// </summary>
        private void InputGeneralInfoPage_ParameterChangedEvent()
        {
            using (LogMethod(log,"InputGeneralInfoPage_ParameterChangedEvent"))
            {
                // A change on the general info page clears its flag, so a save afterwards leaves
                // bit 0x10 clear.
                GeneralConfigCompleted = false;
                CheckMarkBtnContent = Com.Ralvirix.Obdavia.Lang.Properties.Resources.WizardScreenCommitmentCheckBtnContent;
            }
        }

        /// <summary>
        /// 分配纸盒测试打印图表页面设定标志重设
        /// </summary>
        private void AssignTrayAndTestChartPage_ParameterChangedEvent()
        {
            using (LogMethod(log,"AssignTrayAndTestChartPage_ParameterChangedEvent"))
            {
                // A change on the tray page clears its flag, so a save afterwards leaves bit 0x1
                // clear.
                TrayConfigCompleted = false;
                CheckMarkBtnContent = Com.Ralvirix.Obdavia.Lang.Properties.Resources.WizardScreenCommitmentCheckBtnContent;
            }
        }

        /// <summary>
        /// 精细画质优化页面设定标志重设
        /// </summary>
        private void AdvancedPage_ParameterChangedEvent()
        {
            using (LogMethod(log,"AdvancedPage_ParameterChangedEvent"))
            {
                // A change on the advanced page clears its flag, so a save afterwards leaves bit
                // 0x100000 clear.
                AdvancedConfigCompleted = false;
                CheckMarkBtnContent = Com.Ralvirix.Obdavia.Lang.Properties.Resources.WizardScreenCommitmentCheckBtnContent;
            }
        }

        /// <summary>
        /// Input General InformationPage起的Print Testchart是否Enable切换后的事件处理
        /// </summary>
        /// <param name="isEnabled">true:有效状态 false:无效状态</param>
        private void InputGeneralInfoPage_PrintTestChartIsEnabledChangedEvent(Boolean isEnabled)
        {
            // Passes the general page's test-chart flag to the jam, fusing and magnification
            // pages.
            using (LogMethod(log,"InputGeneralInfoPage_PrintTestChartIsEnabledChangedEvent"))
            {
                (_jamReductionPage.DataContext as JamReductionViewModel).PrintTestChartIsEnable = isEnabled;
                (_fusingOptimizationPage.DataContext as FusingOptimizationViewModel).PrintTestChartIsEnable = isEnabled;
                (_magnificationPage.DataContext as MagnificationViewModel).PrintTestChartIsEnable = isEnabled;
            }
        }

        /// <summary>
        /// 当分配纸盒选择变更时
        /// </summary>
        /// <param name="trayNumber"></param>
        private void AssignTrayAndTestChartPage_NotifyTrayNumberChange(string trayNumber)
        {
            using (LogMethod(log, "AssignTrayAndTestChartPage_NotifyTrayNumberChange"))
            {
                // The tray is written into the working media first, then every page that already
                // exists gets the new number. The null checks skip pages that are not built yet.
                this.assignTray(trayNumber);
                (_inputGeneralInfoPage?.DataContext as IWizardViewModel)?.SettingTrayNumber(trayNumber);
                (_jamReductionPage?.DataContext as IWizardViewModel)?.SettingTrayNumber(trayNumber);
                (_fusingOptimizationPage?.DataContext as IWizardViewModel)?.SettingTrayNumber(trayNumber);
                (_magnificationPage?.DataContext as IWizardViewModel)?.SettingTrayNumber(trayNumber);
                (_advancedOptPage?.DataContext as IWizardViewModel)?.SettingTrayNumber(trayNumber);
            }
        }

   
        /// <summary>
        /// 分配纸盒选择变更，并仅当分配纸盒变化时修改
        /// </summary>
        /// <param name="trayNumber">纸盒ID</param>
        private void assignTray(string trayNumber)
        {
            // A media with no tray gets the first non-empty tray number. An assigned media is only
            // rewritten when its first listed tray differs, so picking the same tray again changes
            // nothing. An empty number with no tray assigned is ignored, and so is any number
            // while there is no media yet.
            if (_customMedia == null)
            {
                return;
            }
            bool isAssignedToTray = _customMedia.IsAssignedToTray;

            if (!isAssignedToTray && string.IsNullOrEmpty(trayNumber))
            {
                return;
            }

            if (!isAssignedToTray)
            {
                log.Info($"set tray [{trayNumber}]");
                _customMedia.TrayList = trayNumber;
            }
            else if(_customMedia.GetTrayList().First() != trayNumber)
            {
                log.Info($"change tray [{trayNumber}]");
                _customMedia.TrayList = trayNumber;
            }
            else
            {
                log.Info($"tray already assigned [{trayNumber}]");
            }
        }

        /// <summary>
        /// 当机器选择变更时
        /// </summary>
        private void AssignTrayAndTestChartPage_NotifyChangeMachineSetting()
        {
            // Passes on whatever media and machine the create-new handler last stored. Pages that
            // are not built yet are skipped.
            using (LogMethod(log, "AssignTrayAndTestChartPage_NotifyChangeMachineSetting"))
            {
                (_inputGeneralInfoPage?.DataContext as IWizardViewModel)?.SettingMachineAndMedia(_customMedia, _machineSetting);
                (_jamReductionPage?.DataContext as IWizardViewModel)?.SettingMachineAndMedia(_customMedia, _machineSetting);
                (_fusingOptimizationPage?.DataContext as IWizardViewModel)?.SettingMachineAndMedia(_customMedia, _machineSetting);
                (_magnificationPage?.DataContext as IWizardViewModel)?.SettingMachineAndMedia(_customMedia, _machineSetting);
                (_advancedOptPage?.DataContext as IWizardViewModel)?.SettingMachineAndMedia(_customMedia, _machineSetting);
            }
        }

        /// <summary>
        /// 当改变机器时需要重建media 事件
        /// </summary>
        private bool AssignTrayAndTestChartPage_NotifyCreateNewMediaEvent( MachineSetting machineSetting)
        {
            // Replaces the working media when the tray page reports a new machine. Returning false
            // tells the tray page that no new media was made.
            using (LogMethod(log, "AssignTrayAndTestChartPage_NotifyCreateNewMediaEvent"))
            {
                // The first notification after an edit-mode start is ignored once, and the flag is
                // cleared.
                if(_isEditModel)
                {
                    _isEditModel = false;
                    return false;
                }
                // Stops if the user declines to reset work already marked as completed.
                if (!this.CheckCreateNewMedia())
                {
                    return false;
                }
                this._machineSetting = machineSetting;
                log.Info("Machine setting Info:");
                log.Info("Machine IP: " + this._machineSetting.DfeConnectionSettings?.HostName);
                log.Info("Machine Name: " + this._machineSetting.MachineName);
                log.Info("Machine Model: " + this._machineSetting.MachineModel);
                log.Info("Machine type: " + this._machineSetting.Machine);
                // The new media can sync only while the machine's synced media count is below its
                // catalog limit. For example, 9 of 10 gives true, and 10 of 10 gives false.
                bool isSychronism = ModelContainer.MediaContainer.GetSyncMediaCount(this._machineSetting.Guid) < this._machineSetting.CatalogMaxEntries;

                //wizardType.Edit不会触发重建mediaCustom的事件 参考改变机器里的 IsCreateNewMedia=true;
                if (_wizardType == WizardType.CreateNew)
                {
                    // CreateNew builds a fresh media for the machine from the paper library and
                    // local file settings.
                    log.Info("Create a new media.");
                    this._customMedia = MediaFactory.CreateNew(this._machineSetting, PaperLibraryReader.GetInstance(), LocalFileService.GetInstance());
                    this._customMedia.SynchState = isSychronism;
                }
                else if (_wizardType == WizardType.Edit)
                {
                    // Reached only after a successful save has switched _wizardType to Edit. The
                    // media is re-cloned from the saved baseline, and its SynchState is left
                    // unchanged.
                    log.Info($"Edit media {_media.PrintControl.UserRegisName}.");//这个数据和其他不一样
                    this._customMedia = (CustomMedia)_media.Clone();
                }
                else
                {
                    // Any other type, Customize in practice, derives the media from the master
                    // media for the chosen machine.
                    log.Info($"Customize a media from master media: {_media.PrintControl.MediaName}");
                    this._customMedia = MediaFactory.CreateFromMasterMedia(this._machineSetting, _media);
                    this._customMedia.SynchState = isSychronism;
                }
                // The machine is attached to the engine items before AdjustEngineData runs, and
                // the tray page gets the rebuilt media last.
                this._customMedia.EngineItems.MachineSetting = this._machineSetting;
                AssignTrayAndTestChartViewModel assignTrayAndTestChartPageViewModel = this._assignTrayAndTestChartPage.DataContext as AssignTrayAndTestChartViewModel;
                this._customMedia.AdjustEngineData();
                assignTrayAndTestChartPageViewModel.ResetMedia(_customMedia);

                return true;
            }
        }

        private bool CheckCreateNewMedia()
        {
            // Returns true without asking when no step is marked completed. Otherwise the user's
            // yes or no answer decides.
            using (LogMethod(log, "CheckCreateNewMedia"))
            {
                //确认向导页面是否已进行过操作
                if (GeneralConfigCompleted || TrayConfigCompleted || JamConfigCompleted || FusingConfigCompleted || MagnifyConfigCompleted || AdvancedConfigCompleted)
                {
                    return DialogService.ShowYesNoDialog("MSG_0126_ConfirmToChangeTrayAndResetPaperSetting");
                }
                return true;
            }
        }

        /// <summary>
        /// 确认按钮处理函数
        /// </summary>
        private void onOkCommand(object obj)
        {
            // In WPF, setting DialogResult on a window shown with ShowDialog closes it. The wizard
            // therefore closes only after a successful final save.
            if (saveCustomMedia())
            {
                this._ownerWindow.DialogResult = true;
            }
        }

        /// <summary>
        /// 应用按钮处理函数
        /// </summary>
        private void onApplyCommand(object obj)
        {
            // Performs a temporary apply through saveCustomMedia. The result is not used here.
            applyChangedToMedia();
        }

        #region Cancel按钮
        public DelegateCommand CancelCommand
        {
            get
            {
                // Unlike the other commands, a new DelegateCommand is built on every read.
                return new DelegateCommand(o =>
                {
                    TryToCancel();
                });
            }
        }

        public bool TryToCancel()
        {
            // CustomMediaLogic decides whether cancelling is allowed. Only then is the dialog
            // closed with a false result, and the return value tells the caller whether it closed.
            if (this._customMediaLogic.CancelCustomMedia(this._customMedia))
            {
                this._ownerWindow.DialogResult = false;
                return true;
            }
            return false;
        }
        #endregion

        /// <summary>
        /// 确认当前页面，验证监测
        /// </summary>
        /// <returns></returns>
        private bool verifyCurrentPage()
        {
            // Fails when no Page is shown or when the page's VerifyData fails. A page whose
            // DataContext is not an IWizardViewModel passes.
            Page previousPage = this.WizardPageViewContent as Page;
            if (previousPage == null)
            {
                return false;
            }
            IWizardViewModel previousPageViewModel = previousPage.DataContext as IWizardViewModel;
            if (previousPageViewModel != null && !previousPageViewModel.VerifyData())
            {
                return false;
            }
            return true;
        }

        private bool saveCustomMedia(bool temporary = false)
        {
            // This is the shared path for OK and Apply. A false result leaves the media unsaved,
            // the wizard type unchanged and the dialog open.
            if (!verifyCurrentPage())
            {
                return false;
            }
            //不是Next按钮时候，需要重新初始化引擎参数，否则针对Input General Infomation的相关操作不会被取消
            if (this.CurrentStep == WizardStep.InputGeneralInfo && !(this._inputGeneralInfoPage.DataContext as InputGeneralInfoViewModel).EngineParameterInitial(true))
            {
                return false;
            }
            // The order matters: completed flags go into CommittedCheck, pending engine items are
            // submitted, and the change marking against the baseline runs, all before the media is
            // handed over.
            this.SaveSettingStatus();
            this._customMedia.SubmitChangedEngineItems();
            // The baseline is the media last saved, so DataChanged and the Moses reset reflect
            // changes since that save.
            this.EditMosesInformation(this._media, this._customMedia);
            log.Info(_customMedia.ToString());


            // Apply takes the temporary path, and OK takes the final save path.
            if (temporary)
            {
                RegistrationResult = this._customMediaLogic.ApplyCustomMedia(_customMedia);
            }
            else
            {
                RegistrationResult = this._customMediaLogic.SaveCustomMedia(_customMedia);
            }

            // On failure, RegistrationResult keeps the failed result, and the wizard type and
            // baseline stay as they were.
            if (!RegistrationResult.Status)
            {
                return false;
            }
            // After the first successful save the wizard works as an edit of the saved media. The
            // clone becomes the new baseline, so canApplyCommand is false until the media changes
            // again.
            this._wizardType = WizardType.Edit;
            _media = (Media)_customMedia.Clone();
            ApplyCompleted?.Invoke(_customMedia);
            return true;
        }

        private bool applyChangedToMedia()
        {
            // Pages call this through NotifyApplyChangedToMedia, and so does the Apply button.
            // Each call applies temporarily rather than doing a final save.
            return saveCustomMedia(temporary: true);
        }

        private bool canApplyCommand(object obj)
        {
            // Apply is possible only for a media that can sync and differs from the last stored
            // snapshot. Before the wizard has created a media, Apply is not possible.
            return _customMedia != null && _customMedia.SynchState && !this._customMedia.Equals(this._media);
        }

        /// <summary>
        /// 将向导画面中视图的步骤状态断开情况保存到CustomMedia中
        /// </summary>
        private void SaveSettingStatus()
        {
            // Starts with every flag bit set and clears one bit for each step not completed. For
            // example, with only fusing incomplete, 0x11111111 & 0x11110111 gives 0x11110111,
            // leaving bit 0x1000 clear for SettingSettingCheckIcon to read.
            _customMedia.CommittedCheck = 0x11111111u;
            _customMedia.CommittedCheck &= TrayConfigCompleted ? 0x11111111u : 0x11111110u;
            _customMedia.CommittedCheck &= GeneralConfigCompleted ? 0x11111111u : 0x11111101u;
            _customMedia.CommittedCheck &= JamConfigCompleted ? 0x11111111u : 0x11111011u;
            _customMedia.CommittedCheck &= FusingConfigCompleted ? 0x11111111u : 0x11110111u;
            _customMedia.CommittedCheck &= MagnifyConfigCompleted ? 0x11111111u : 0x11101111u;
            _customMedia.CommittedCheck &= AdvancedConfigCompleted ? 0x11111111u : 0x11011111u;
        }

        /// <summary>
        /// Signature for a callback that receives a media and a synchronisation flag and returns a
        /// bool.
        /// </summary>
        public delegate bool NotifyWizardCompletedMediaDelegate(Media media, bool isSynchronism);
    }
}
