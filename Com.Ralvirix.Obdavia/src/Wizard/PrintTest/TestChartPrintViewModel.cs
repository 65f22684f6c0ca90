/*
 * Drives the wizard window that prints a test chart for one custom media on one machine. The
 * constructor stores a clone of the media, the tray, the device and the wizard type in a single
 * PrintDataSetting, then SettingParameters fills in defaults, the chart choices, the print side
 * and the output trays. Every bound property reads or writes that same PrintDataSetting, and it is
 * the object handed to the machine service. Choosing "PDF" or the built-in chart in
 * TestChartSettingSelectedItem rebuilds the color and fuser lists. PrintCommand runs executePrint:
 * confirm, validate and apply the media, prepare either a stamped copy of the chart PDF or an
 * internal job, print under a progress bar, then delete the temporary PDF.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Com.Ralvirix.Obdavia.Common;
using Com.Ralvirix.Obdavia.Logic;
using Com.Ralvirix.Obdavia.Machine;
using Com.Ralvirix.Obdavia.MediaDetail;
using Com.Ralvirix.Obdavia.Model;
using Com.Ralvirix.Obdavia.Model.Common;
using Com.Ralvirix.Obdavia.Model.Enums;
using Com.Ralvirix.Obdavia.Model.Machine;
using Com.Ralvirix.Obdavia.Model.Media;
using Com.Ralvirix.Obdavia.Model.ModelInfo;
using Com.Ralvirix.Obdavia.Model.Setting;
using Com.Ralvirix.Obdavia.Model.TestChart;
using Com.Ralvirix.Obdavia.Service;
using Com.Ralvirix.Obdavia.Service.Machine;
using Com.Ralvirix.Obdavia.Service.Repositories.TestCharts;
using Com.Ralvirix.Obdavia.Utility;
using Com.Ralvirix.Obdavia.View.CommonView;
using Com.Ralvirix.Obdavia.Wizard.PrintTest.TestChart;
using Com.Ralvirix.Obdavia.Utility.Constants;
using ObdaviaLang = Com.Ralvirix.Obdavia.Lang.Properties;
using Orientation = Com.Ralvirix.Obdavia.Model.Common.Orientation;
using log4net;
using Com.Ralvirix.Obdavia.ViewModel;

namespace Com.Ralvirix.Obdavia.Wizard.PrintTest
{
    /// <summary>
    /// print media test chart view model
    /// </summary>
    class TestChartPrintViewModel : ViewModelBase
    {
        //logger
        private static readonly ILog log = LogManager.GetLogger(typeof(TestChartPrintViewModel));

        /// <summary>
        /// The constructor for print media test chart windows    /// </summary>
        /// <param name="customMedia">動作対象メディア</param>
        /// <param name="machineSetting">動作対象機器</param>
        /// <param name="trayNumber">給紙トレー</param>
        /// <param name="wizardType">ウィザードタイプ</param>
        /// <param name="printSide">用紙の使用面</param>
        public TestChartPrintViewModel(Window window, CustomMedia customMedia, MachineSetting machineSetting, string trayNumber, WizardType wizardType, PrintSide? printSide = null)
        {
            // The container is created and subscribed before SettingParameters runs, so the
            // chart-setting dialog and this view model share one list from the start.
            log.Info("TestChartPrintViewModel In.");

            _testChartVmContainer = new TestChartViewModelContainer(null);
            _testChartVmContainer.CollectionChanged += _testChartVmContainer_CollectionChanged;

            // Stores the result of Clone() instead of the passed media object, and all later media
            // reads go through _PrintDataSetting.MediaInfo.
            _PrintDataSetting.MediaInfo = (CustomMedia)customMedia.Clone();
            _PrintDataSetting.TrayNumber = trayNumber;
            _PrintDataSetting.DeviceId = machineSetting.DeviceUUID;
            _PrintDataSetting.WizardType = wizardType;
            // The machine setting and the window must both be stored before SettingParameters,
            // which reads _machineSetting and may show dialogs.
            _machineSetting = machineSetting;
            _testChartPrintFrm = window as TestChartPrintFormView;

            // Also selects the first chart entry, which rebuilds the color and fuser lists, so it
            // must run after MediaInfo is set.
            this.SettingParameters(printSide);
            log.Info("TestChartPrintViewModel Out.");
        }

        /// <summary>
        /// Raised when the shared chart list changes, for example after charts are removed in the
        /// chart-setting dialog; if the selected chart is gone, an empty chart takes its place so
        /// that printing cannot use it.
        /// </summary>
        private void _testChartVmContainer_CollectionChanged(
            object sender,
            System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            // An empty or built-in chart has no Testchart, so there is nothing in the list to look
            // for.
            if (SelectedTestChartViewModel.Testchart == null)
            {
                return;
            }

            // If select testchart is deleted from test chart setting window
            if (!_testChartVmContainer.Collection.Contains(SelectedTestChartViewModel))
            {
                // Select empty chart
                SelectedTestChartViewModel = new EmptyChartViewModel();
            }
        }

        /// <summary>
        /// Raised by applyMedia before every print; its bool result decides whether printing goes
        /// on. It is invoked without a null check, so a handler must be attached before Print is
        /// used.
        /// </summary>
        public event NotifyApplyChangedToMediaDelegate NotifyApplyChangedToMedia;

        /// <summary>
        /// Optional; receives the same bool that the NotifyApplyChangedToMedia handler returned.
        /// </summary>
        public event MediaDetailInfoViewModel.NotifyMakeDetailWindowAppliedDelegate NotifyMakeDetailWindowApplied;

        /// <summary>
        /// The one settings object shared by the whole class: NumberOfCopies, the fuser and color
        /// selections, the output bin and the chart page count write into it, and print() sends it
        /// to the machine.
        /// </summary>
        private PrintDataSetting _PrintDataSetting { get; set; } = new PrintDataSetting();//PRINT SETTINGの更新

        /// <summary>
        /// Use PDF print test:印刷するテストチャート
        /// </summary>
        public bool UsePDFPrintTest
        {
            // Set to true by SettingParamForInternalJobName when the PDF entry is chosen, and to
            // false for the built-in chart.
            get => _UsePDFPrintTest;
            set => SetPropertyAndNotify(ref _UsePDFPrintTest, value);
        }


        /// <summary>
        /// Output Bin Enable
        /// </summary>
        private bool _OutputBinEnable = true;
        /// <summary>
        /// Cleared when no machine output tray maps to a display wording; canPrint requires it, so
        /// the Print command stays disabled in that case.
        /// </summary>
        public bool OutputBinEnable
        {
            get => _OutputBinEnable;
            set => SetPropertyAndNotify(ref _OutputBinEnable, value);
        }

        /// <summary>
        /// 出力トレイ名
        /// </summary>
        private ComboBoxItemModel _OutputBinName;
        /// <summary>
        /// Besides notifying, the setter copies the raw tray string (StringValue), not the display
        /// name, into the print setting.
        /// </summary>
        public ComboBoxItemModel OutputBinName
        {
            get => _OutputBinName;
            set
            {
                SetPropertyAndNotify(ref _OutputBinName, value);
                _PrintDataSetting.OutputBinName = value.StringValue;
            }
        }


        public ObservableCollection<ComboBoxItemModel> _OutputBinNames;
        /// <summary>
        /// Holds only the trays whose wording id was found in SettingParameters; the first entry
        /// becomes the default bin.
        /// </summary>
        public ObservableCollection<ComboBoxItemModel> OutputBinNames
        {
            get => _OutputBinNames;
            set => SetPropertyAndNotify(ref _OutputBinNames, value);
        }

        private PrintSideInfo _printSideInfo;
        /// <summary>
        /// Built once in SettingParameters. Its SelectedItem.PrintSide is copied into the print
        /// setting at setup and again in executePrint, so a side changed by the user is picked up
        /// at print time.
        /// </summary>
        public PrintSideInfo PrintSideInfo
        {
            get
            {
                return _printSideInfo;
            }

            set
            {
                this.SetPropertyAndNotify(ref _printSideInfo, value);
            }
        }

        /// <summary>
        /// Is PrintSide selectable
        /// </summary>
        public bool PrintSideIsSelectable { get; private set; }

        private double _testChartInfoRowHeight;

        /// <summary>
        /// Set to 25 when the PDF entry is chosen and to 0 for the built-in chart, which gives the
        /// chart info row zero height.
        /// </summary>
        public double TestChartInfoRowHeight
        {
            get
            {
                return _testChartInfoRowHeight;
            }

            set
            {
                SetPropertyAndNotify(ref _testChartInfoRowHeight, value);
            }
        }

        /// <summary>
        /// Test chart setting selected item
        /// </summary>
        public string TestChartSettingSelectedItem
        {
            get { return _testChartSettingSelectedItem; }
            // Choosing PDF clears the selection to an empty chart, which the user then fills
            // through the chart dialog. Any other entry selects the built-in chart, unless the
            // media's PaperSizeCode is 255.
            set
            {
                if (value.Equals(ObdaviaLang.Resources.PrintTestPreviewScreenUsePDF))
                {
                    TestChartInfoRowHeight = 25;
                    SelectedTestChartViewModel = new EmptyChartViewModel();
                }
                else
                {
                    SelectedTestChartViewModel = new DFEChartViewModel();

                    if (_PrintDataSetting.MediaInfo.PrintControl.PaperSizeCode
                        == 255
                        )
                    {
                        // The error path sets the PDF entry through this same setter; that inner
                        // call stores PDF and rebuilds the lists, so the outer call returns
                        // without storing its own value.
                        this.DialogService.ShowErrorDialog(SiteCode.PrintTestChart, "OBDAVIA_MSG_0134_TestChartPrintControlIndeterminateSize");
                        TestChartSettingSelectedItem = ObdaviaLang.Resources.PrintTestPreviewScreenUsePDF;
                        return;
                    }

                    TestChartInfoRowHeight = 0;
                }
                // The value must be stored before the next call, which reads
                // TestChartSettingSelectedItem to pick the lists.
                SetPropertyAndNotify(ref _testChartSettingSelectedItem, value);

                SettingParamForInternalJobName();
            }
        }

        /// <summary>
        /// Rebuilds the color and fuser choices for the current chart entry and selects the first
        /// item of each. Each selection setter passes that item's SelecttedIndex on to the print
        /// setting, so the reset values set at the start are replaced at once.
        /// </summary>
        private void SettingParamForInternalJobName()
        {
            // 一旦ここから移動しないと他に影響でるのでここに
            _PrintDataSetting.PrintColor = PrintColorSettingType.Color;
            _PrintDataSetting.FuserSetting = FuserSetting.None;

            //カラー、ファサーの並びは、利便性の観点からチャートすべて「カラー、ファサー自動」にしておく。
            if (this.TestChartSettingSelectedItem == ObdaviaLang.Resources.PrintTestPreviewScreenUsePDF)
            {
                // PDF mode offers color (index 0) or black and white (index 1), and standard
                // (index 1) or high quality (index 0) fuser. Selecting the first items stores
                // color index 0 and fuser index 1.
                this.UsePDFPrintTest = true;
                this.ColorSettingComboboxItemSource = new ObservableCollection<ComboboxSetting>
                {
                    new ComboboxSetting{DisplayName = ObdaviaLang.Resources.TestPrintPreviewScreenColorSettingColor, SelecttedIndex = 0},
                    new ComboboxSetting{DisplayName = ObdaviaLang.Resources.TestPrintPreviewScreenColorSettingWhiteBlack, SelecttedIndex = 1}
                };
                this.ColorSettingSelectedIndex = this.ColorSettingComboboxItemSource[0];

                this.FuserSettingComboboxItemSource = new ObservableCollection<ComboboxSetting>()
                {
                    new ComboboxSetting{DisplayName = ObdaviaLang.Resources.TestPrintPreviewScreenFuserStandard, SelecttedIndex = 1},
                    new ComboboxSetting{DisplayName = ObdaviaLang.Resources.TestPrintPreviewScreenFuserHighQuality, SelecttedIndex = 0}
                };
                this.FuserSettingSelectedIndex = this.FuserSettingComboboxItemSource[0];
            }
            else
            {
                // The built-in chart offers one item in each list, black and white (index 1) and
                // standard fuser (index 1), so both settings are fixed to index 1.
                this.UsePDFPrintTest = false;
                this.ColorSettingComboboxItemSource = new ObservableCollection<ComboboxSetting>
                {
                    new ComboboxSetting{DisplayName = ObdaviaLang.Resources.TestPrintPreviewScreenColorSettingWhiteBlack, SelecttedIndex = 1}
                };
                this.ColorSettingSelectedIndex = this.ColorSettingComboboxItemSource[0];

                this.FuserSettingComboboxItemSource = new ObservableCollection<ComboboxSetting>()
                {
                    new ComboboxSetting{DisplayName = ObdaviaLang.Resources.TestPrintPreviewScreenFuserStandard, SelecttedIndex = 1}
                };
                this.FuserSettingSelectedIndex = this.FuserSettingComboboxItemSource[0] ;
            }

        }

        /// <summary>
        /// ファサー設定閲覧可否
        /// </summary>
        private Visibility _fuserSettingVisibility;
        public Visibility FuserSettingVisibility
        {
            // Set from the model info in SettingParameters; with no machine setting it keeps the
            // default value, Visible.
            get => _fuserSettingVisibility;
            set => SetPropertyAndNotify(ref _fuserSettingVisibility, value);
        }

        /// <summary>
        /// ITestChartRepository property
        /// </summary>
        public ITestChartRepository TestChartRepository
        {
            // Lazily creates a TestChartRepository on the first read unless one was set before.
            get
            {
                if (_testChartRepository == null)
                {
                    _testChartRepository = new TestChartRepository();
                }

                return _testChartRepository;
            }

            set { _testChartRepository = value; }
        }

        /// <summary>
        /// DialogService property
        /// </summary>
        public IDialogService DialogService
        {
            // The backing field is static, so one dialog service is shared by every instance of
            // this view model, and a value set on any instance replaces it for all of them.
            get
            {
                if (TestChartPrintViewModel._dialogService == null)
                {
                    TestChartPrintViewModel._dialogService = new DialogService();
                }

                return TestChartPrintViewModel._dialogService;
            }

            set
            {
                TestChartPrintViewModel._dialogService = value;
            }
        }

        /// <summary>
        /// Only SettingParameters writes this field (to false); IsCloseWindow exposes it read-only.
        /// </summary>
        private bool _isCloseWindow = false;

        /// <summary>
        /// Whether window to be closed or not        ///  
        /// </summary>
        public bool IsCloseWindow
        {
            get { return _isCloseWindow; }
        }

        #region binding combo data 0823

        private ObservableCollection<ComboboxSetting> _FuserSettingComboboxItemSource;
        /// <summary>
        /// Replaced as a whole by SettingParamForInternalJobName each time the chart entry changes.
        /// </summary>
        public ObservableCollection<ComboboxSetting> FuserSettingComboboxItemSource { get => _FuserSettingComboboxItemSource; set => SetPropertyAndNotify(ref _FuserSettingComboboxItemSource, value); }

        private ObservableCollection<string> _testChartComboboxItemSource;

        /// <summary>
        /// テストチャート設定プルダウン
        /// </summary>
        public ObservableCollection<string> TestChartComboboxItemSource
        {
            // The PDF entry is always first; the built-in chart entry is added only for Kurofune
            // controllers.
            get => _testChartComboboxItemSource;
            set => SetPropertyAndNotify(ref _testChartComboboxItemSource, value);
        }

        private ObservableCollection<ComboboxSetting> _ColorSettingComboboxItemSource;
        public ObservableCollection<ComboboxSetting> ColorSettingComboboxItemSource { get => _ColorSettingComboboxItemSource; set => SetPropertyAndNotify(ref _ColorSettingComboboxItemSource, value); }

        /// <summary>
        /// Stored directly in the shared print setting and, together with PaperNumber, used for the
        /// print timeout.
        /// </summary>
        public int NumberOfCopies
        {

            get
            {
                return _PrintDataSetting.NumberOfCopies;
            }

            set
            {
                // Values outside 1 to 100 are dropped without notification, so 0 or 101 leaves the
                // previous count in place.
                if (value >= 1 && value <= 100)
                {
                    this.SetPropertyAndNotify(_PrintDataSetting, "NumberOfCopies", value);
                }
            }

        }

        #region bind Fuser Setting

        public ComboboxSetting FuserSettingSelectedIndex
        {
            // Returns the list item whose SelecttedIndex equals the stored fuser setting cast to
            // int, or null when the current list has no such item.
            get
            {
                return FuserSettingComboboxItemSource.FirstOrDefault(x => x.SelecttedIndex == (int)_PrintDataSetting.FuserSetting);
            }

            set
            {
                // A null selection is ignored, so the stored fuser setting is not overwritten.
                if (value == null)
                {
                    return;
                }

                this.SetPropertyAndNotify(_PrintDataSetting, "FuserSetting", value.SelecttedIndex);
            }
        }
        private string _fuserSettingSelectedItem;
        public string FuserSettingSelectedItem
        {
            get { return _fuserSettingSelectedItem; }
            set
            {
                SetPropertyAndNotify(ref _fuserSettingSelectedItem, value);
            }
        }

        #endregion

        #region Bind Color Setting;

        public ComboboxSetting ColorSettingSelectedIndex
        {
            get
            {
                // Same lookup as the fuser getter: finds the item whose SelecttedIndex matches
                // (int)PrintColor, or null.
                return ColorSettingComboboxItemSource.FirstOrDefault(x => x.SelecttedIndex == (int)_PrintDataSetting.PrintColor);
            }

            set
            {
                // Null is ignored here as well, so the stored color stays unchanged.
                if (value == null)
                {
                    return;
                }

                this.SetPropertyAndNotify(_PrintDataSetting, "PrintColor", value.SelecttedIndex);
            }
        }
        #endregion

        private TestChartSettingItemViewModel _selectedTestChartViewModel;

        /// <summary>
        /// Setting a chart that has a Testchart also copies its PdfPageNumber into PaperNumber,
        /// which print() uses for the timeout. An empty or built-in chart leaves PaperNumber
        /// unchanged.
        /// </summary>
        public TestChartSettingItemViewModel SelectedTestChartViewModel
        {
            get
            {
                return _selectedTestChartViewModel;
            }

            set
            {
                SetPropertyAndNotify(ref _selectedTestChartViewModel, value);
                if (value != null && value.Testchart != null)
                {
                    _PrintDataSetting.PaperNumber = value.Testchart.PdfPageNumber;
                }
            }
        }
        #endregion

        #region binding combo data ends
        private string _selectionCbbItem;

        public string SelectionCbbItem
        {
            get { return _selectionCbbItem; }
            set
            {
                SetPropertyAndNotify(ref _selectionCbbItem, value);
            }
        }

        private DelegateCommand _selectionTypeBtnCommand;

        /// <summary>
        /// Created once on first read; the chart dialog can only be opened while the PDF entry is
        /// chosen.
        /// </summary>
        public DelegateCommand SelectionTypeBtnCommand
        {
            get
            {
                if (_selectionTypeBtnCommand == null)
                {
                    _selectionTypeBtnCommand = new DelegateCommand(
                        SelectTestChart,
                        (object o) =>
                        {
                            return CanSelectTestChart();
                        });
                }

                return _selectionTypeBtnCommand;
            }
        }

        private DelegateCommand _printCommand;
        /// <summary>
        /// Created once on first read; enabled only while the chosen chart is printable and an
        /// output bin exists.
        /// </summary>
        public DelegateCommand PrintCommand
        {
            get
            {
                if (_printCommand == null)
                {
                    _printCommand = new DelegateCommand(
                        executePrint,
                        canPrint
                        );
                }
                return _printCommand;
            }
        }
        #endregion



        /// <summary>
        /// デフォルト値をセットする。
        /// </summary>
        public void SettingParameters(PrintSide? printSide = null)
        {
            // Runs its steps in order: fuser visibility from the model, default copies, color and
            // fuser, feed direction, chart entries, print side, first chart entry, and output
            // trays. Selecting the first chart entry rebuilds the color and fuser lists, which
            // overwrites the color and fuser defaults set here.
            using (dev.LogMethod(log, "SettingParameters"))
            {
                if (_machineSetting != null)
                {
                    IModelInfo info = new ModelInfoFactory().Create(
                        _machineSetting.Machine,
                        _machineSetting.MachineModel,
                        string.Empty);

                    // The model info comes from the machine type and model alone and decides
                    // whether the fuser row is shown.
                    this.FuserSettingVisibility = info.CanSetFuserSettingOnPrint ? Visibility.Visible : Visibility.Collapsed;
                }

                _PrintDataSetting.FuserSetting = FuserSetting.HighQuality;
                _PrintDataSetting.NumberOfCopies = 1;
                _PrintDataSetting.PrintColor = PrintColorSettingType.B_W;

                //長手・短手の判定
                if (_PrintDataSetting.MediaInfo.PrintControl.PaperSizeUnknownMain
                    > _PrintDataSetting.MediaInfo.PrintControl.PaperSizeUnknownVertical
                    && _PrintDataSetting.MediaInfo.PrintControl.PaperType
                    != 5)
                {
                    _PrintDataSetting.LongEdgeFeed = false;
                }
                else
                {
                    _PrintDataSetting.LongEdgeFeed = true;
                }

                _isCloseWindow = false;
                // PDF is always the first entry, so First() below selects PDF.
                this.TestChartComboboxItemSource = new ObservableCollection<string> { ObdaviaLang.Resources.PrintTestPreviewScreenUsePDF };

                // The built-in DFE chart is offered only when a machine setting exists and its
                // controller is Kurofune, whose print path sends the internal job. Otherwise PDF is
                // the only choice.
                if (_machineSetting != null
                    && _machineSetting.ExternalType == ExternalControlType.Kurofune)
                {
                    this.TestChartComboboxItemSource.Add(ObdaviaLang.Resources.PrintTestPreviewScreenUseDFEChart);
                }

                // Built from the media's two-sided flag and the optional fixed side; when the
                // caller passes a side, PrintSideIsSelectable becomes false.
                this.PrintSideInfo = new PrintSideInfo(_PrintDataSetting.MediaInfo.PrintControl.TwoSidedPrinting, printSide);
                _PrintDataSetting.PrintSide = this.PrintSideInfo.SelectedItem.PrintSide;
                this.PrintSideIsSelectable = !printSide.HasValue;

                TestChartSettingSelectedItem = this.TestChartComboboxItemSource.First();
                OutputBinEnable = true;
                OutputBinNames = new ObservableCollection<ComboBoxItemModel>();
                // Trays whose wording id comes back empty are left out, so OutputBinNames can be
                // shorter than the machine's tray list.
                foreach (string outputTrays in _machineSetting.OutputTrays)
                {
                    var itemModel = new ComboBoxItemModel();
                    string wordintId = OutputTrayNames.GetObdaviaWordingId(outputTrays, _machineSetting.ExternalType);
                    if (!string.IsNullOrEmpty(wordintId))
                    {
                        itemModel.DisplayName = ObdaviaLang.Resources.ResourceManager.GetString(wordintId);
                        itemModel.StringValue = outputTrays;
                        OutputBinNames.Add(itemModel);
                    }
                }
                // The first listed tray is the default. With no tray, the bin is disabled (which
                // blocks printing) and a warning is shown.
                if (OutputBinNames.Count > 0)
                {
                    OutputBinName = OutputBinNames[0];
                }
                else
                {
                    OutputBinEnable = false;
                    DialogService.ShowWarningDialog(SiteCode.PrintTestChart, "OBDAVIA_MSG_0136_OutputTrayNotExist");
                }
            }
        }

        /// <summary>
        /// Print command handler; each failing step shows its own dialog and stops before anything
        /// is sent.
        /// </summary>
        private void executePrint(object sender)
        {
            using (dev.LogMethod(log, "executePrint"))
            {
                // Nothing is applied or sent unless the user confirms.
                if (!this.DialogService.ShowYesNoDialog("MSG_170_ConfirmPrintStart"))
                {
                    return;
                }

                // A media that is not synchronised cannot be applied to the machine (the wizard's
                // Apply needs SynchState too), so it is refused like an invalid one.
                if (!_PrintDataSetting.MediaInfo.IsValid() || !_PrintDataSetting.MediaInfo.SynchState)
                {
                    log.Error("invalid media data");
                    this.DialogService.ShowErrorDialog(SiteCode.PrintTestChart, "MSG_169_TestChartFailedSendPrintJob");
                    return;
                }

                // Apply media setting
                if (!applyMedia())
                {
                    return;
                }

                // Read again because the user may have changed the side after setup.
                _PrintDataSetting.PrintSide = this.PrintSideInfo.SelectedItem.PrintSide;
                // Filled in by InsertString2PdfFile and later used to choose a warning instead of
                // the success message.
                int replacedCharCount = 0;

                // Check needed to insert string
                if (SelectedTestChartViewModel.Testchart != null)
                {
                    string pdfFile;
                    int pageNum;
                    Orientation orientation;
                    if (!InsertString2PdfFile(out pdfFile, out pageNum, out orientation, ref replacedCharCount))
                    {
                        this.DialogService.ShowErrorDialog(SiteCode.PrintTestChart, "MSG_169_TestChartFailedSendPrintJob");
                        return;
                    }

                    // Set print settings
                    _PrintDataSetting.PDFDataFilePath = pdfFile;
                    _PrintDataSetting.InternalJobName = null; // Must not set internal job name for print PDF data
                    _PrintDataSetting.Orientation = orientation;
                }
                else
                {
                    _PrintDataSetting.PDFDataFilePath = null;
                    _PrintDataSetting.InternalJobName = "TrayAdjustment";
                    // For the internal job, the orientation follows the feed direction decided in
                    // SettingParameters: long edge feed gives Portrait, short edge feed gives
                    // Landscape.
                    _PrintDataSetting.Orientation = _PrintDataSetting.LongEdgeFeed
                        ? Orientation.Portrait
                        : Orientation.Landscape;
                }

                // Show progress bar
                ProgressWindow.DoActionWithProgressBar(
                    () =>
                    {
                        this.print(_machineSetting, _PrintDataSetting, replacedCharCount);
                    },
                    ObdaviaLang.Resources.TestPrintPreviewScreenProgressBarDisplay,
                    _testChartPrintFrm);

                // Delete inserted PDF file
                if (!string.IsNullOrEmpty(_PrintDataSetting.PDFDataFilePath) && File.Exists(_PrintDataSetting.PDFDataFilePath))
                {
                    FileUtils.ForceDeleteFile(_PrintDataSetting.PDFDataFilePath);
                }
            }
        }

        /// <summary>
        /// Reads the machine's info, checks it against the stored machine, sends the job with a
        /// timeout from the copy count and page count, and maps each result to one dialog.
        /// </summary>
        private void print(MachineSetting machineSetting, PrintDataSetting printSetting, int replacedCharCount)
        {
            log.Info("Printer setting: " + printSetting.ToString());

            /// マシン情報取得
            IMachineService service = new MachineServiceFactory().Create(machineSetting);
            MachineInfoResult infoResult = service.GetMachineInfo();

            // A failed check has already shown its own dialog, so nothing more is shown here.
            if (!checkMachineInfoBeforePrint(machineSetting, infoResult))
            {
                return;
            }

            PrintResult ret = service.Print(
                                printSetting,
                                Com.Ralvirix.Obdavia.Common.PrintTimeout.CalcTimeout(
                                    printSetting.NumberOfCopies,
                                    printSetting.PaperNumber));
            switch (ret)
            {
                case PrintResult.Success:
                    // Success still warns when characters had to be replaced while stamping the
                    // PDF; otherwise an information dialog is shown.
                    if (replacedCharCount > 0)
                    {
                        this.DialogService.ShowWarningDialog(SiteCode.PrintTestChart, "MSG_181_ConvertedPdfInsertString");
                    }
                    else
                    {
                        this.DialogService.ShowInformationDialog("MSG_168_TestChartSuccessSendPrintJob");
                    }
                    break;

                case PrintResult.MediaCountOver:
                    this.DialogService.ShowErrorDialog(SiteCode.PrintTestChart, "OBDAVIA_MSG_0144");
                    break;

                case PrintResult.MediaExisted:
                    this.DialogService.ShowWarningDialog(SiteCode.PrintTestChart, "MSG_0059_MediaManagementDataExistedMsg");
                    break;

                case PrintResult.TimeOut:
                    this.DialogService.ShowErrorDialog(SiteCode.PrintTestChart, "OBDAVIA_MSG_0071_PrintingOverPeriodTimeMsg");
                    break;

                case PrintResult.Unauthorized:
                    this.DialogService.ShowErrorDialog(SiteCode.PrintTestChart, "MSG_0115_TestPrint_Failed_AuthFailed");
                    break;

                case PrintResult.Forbidden:
                    this.DialogService.ShowErrorDialog(SiteCode.PrintTestChart, "MSG_0116_TestPrint_Failed_NotAllowed");
                    break;

                case PrintResult.PdfPrintNotSupport:
                    this.DialogService.ShowErrorDialog(SiteCode.PrintTestChart, "MSG_166_PdfPrintNotSupport");
                    break;

                // Any result not listed above is reported as a general failure to send the job.
                default:
                    this.DialogService.ShowErrorDialog(SiteCode.PrintTestChart, "MSG_169_TestChartFailedSendPrintJob");
                    break;
            }
        }

        /// <summary>
        /// Returns false after showing a dialog when the status is not Success or the model
        /// differs. A different serial number only asks the user, and a Yes answer lets printing go
        /// on.
        /// </summary>
        private bool checkMachineInfoBeforePrint(MachineSetting machine, MachineInfoResult infoResult)
        {
            if (infoResult.StatusCode != ErrorCodeDef.Success)
            {
                // Each known error status has its own message; any other status is reported as a
                // connection failure.
                switch (infoResult.StatusCode)
                {
                    case ErrorCodeDef.Unauthorized:
                        this.DialogService.ShowErrorDialog(SiteCode.PrintTestChart, "MSG_0115_TestPrint_Failed_AuthFailed");
                        break;
                    case ErrorCodeDef.Forbidden:
                        this.DialogService.ShowErrorDialog(SiteCode.PrintTestChart, "MSG_0116_TestPrint_Failed_NotAllowed");
                        break;
                    case ErrorCodeDef.MachineVersionNotSupport:
                        this.DialogService.ShowErrorDialog(SiteCode.PrintTestChart, "MSG_155_UnsupportMachineVersion");
                        break;
                    case ErrorCodeDef.OmsVersionNotSupport:
                        this.DialogService.ShowErrorDialog(SiteCode.PrintTestChart, "MSG_0055_MediaManagementMethodNotAllowedMsg");
                        break;
                    default:
                        this.DialogService.ShowErrorDialog(SiteCode.PrintTestChart, "MSG_0054_MediaManagementConnectionFailedMsg");
                        break;
                }
                return false;
            }

            MachineInformation information = infoResult.Information;
            if (!machine.IsSameTypeAndModel(information.MachineType, information.MachineModel))
            {
                this.DialogService.ShowErrorDialog(SiteCode.PrintTestChart, "MSG_0056_DifferentModel");
                return false;
            }

            // If the machine reports no DeviceDescription, the compared serial is null, so any
            // stored serial counts as different and the user is asked.
            if (machine.SerialNumber != information.DeviceDescription?.SerialNumber)
            {
                bool isPrint = this.DialogService.ShowYesNoDialog("MSG_0057_DifferentMachine");
                if (!isPrint)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Copies the selected chart PDF into a new temporary file with the media's registered user
        /// name inserted. It returns the file, its page count, its orientation and the number of
        /// replaced characters. The caller calls it only when the selected chart has a Testchart.
        /// </summary>
        private bool InsertString2PdfFile(out string outputPdf, out int pageNum, out Orientation orientation, ref int replacedCharaCount)
        {
            using (dev.LogMethod(log, "InsertString2PdfFile"))
            {
                // All out values get defaults first, so every return path leaves them assigned.
                outputPdf = string.Empty;
                pageNum = 0;
                orientation = Orientation.Portrait;

                if (SelectedTestChartViewModel == null)
                {
                    log.Warn("SelectedTestChart is null");
                    return false;
                }

                TestChartInfo testChart = SelectedTestChartViewModel.Testchart;

                string testChartPath = testChart.GetPdfPath();

                // Taller than wide gives Portrait, and equal or wider gives Landscape; for
                // example, height 842 and width 595 gives Portrait.
                orientation = testChart.PdfHeight > testChart.PdfWidth
                    ? Orientation.Portrait
                    : Orientation.Landscape;

                // Exactly one string is inserted: the user registration name from the media's
                // print control.
                List<string> stringToInsert = new List<string>
                {
                    _PrintDataSetting.MediaInfo.PrintControl.UserRegisName
                };

                // A new GUID name in the temp folder keeps each print's copy separate;
                // executePrint deletes it after printing.
                string outputFile = Path.Combine(
                   CommonConstants.TEMP_FOLDER,
                   Guid.NewGuid().ToString() + ".pdf");
                InsertStringToPdfResult result = PdfService
                    .GetInstance()
                    .InsertStringToPdf(
                        testChartPath,
                        outputFile,
                        stringToInsert);

                // On failure, outputPdf stays empty and replacedCharaCount keeps its incoming
                // value; the caller then shows the send-failure dialog.
                if (result.Status == PdfBoxSerivceResult.Success)
                {
                    outputPdf = outputFile;
                    pageNum = result.Information.NumOfPages;
                    replacedCharaCount = result.Information.ReplacedCharCount;
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// The chart dialog only applies to PDF mode; the built-in chart cannot be chosen there.
        /// </summary>
        private bool CanSelectTestChart()
        {
            return this.TestChartSettingSelectedItem == ObdaviaLang.Resources.PrintTestPreviewScreenUsePDF;
        }

        /// <summary>
        /// A selected chart alone is not enough: it must report IsPrintable, and at least one
        /// output bin must have been found.
        /// </summary>
        private bool canPrint(object sender)
        {
            return this.SelectedTestChartViewModel != null
                && this.SelectedTestChartViewModel.IsPrintable
                && this.OutputBinEnable;
        }

        /// <summary>
        /// Opens the chart-setting dialog modally over this window, sharing the chart container;
        /// charts removed there trigger the CollectionChanged handler above. Only an OK result
        /// replaces the current selection.
        /// </summary>
        private void SelectTestChart(object sender)
        {
            log.Info("SelectTestChart In.");

            _testChartSettingFrm = new TestChartSettingFormView(_testChartVmContainer);
            _testChartSettingFrm.Owner = Window.GetWindow(_testChartPrintFrm);
            _testChartSettingFrm.ShowDialog();

            if (_testChartSettingFrm.DialogResult.Value)
            {
                TestChartSettingViewModel settingVm = _testChartSettingFrm.DataContext as TestChartSettingViewModel;
                SelectedTestChartViewModel = settingVm.ChartPrintSeletedItem;
                log.Info("SelectTestChart: " + settingVm.ChartPrintSeletedItem.Testchart.TestChartName);
            }
            log.Info("SelectTestChart Out.");
        }

        /// <summary>
        /// Keeps the copies text box numeric: text that does not parse is reset to the current
        /// NumberOfCopies with the caret at the end, and empty text becomes "0". For example, "5a"
        /// with one copy stored becomes "1". "0" lies outside the 1 to 100 range that
        /// NumberOfCopies accepts.
        /// </summary>
        public void NetWorkBasePortNumberTxtBoxTextChanged(object sender, TextChangedEventArgs e)
        {
            if (!string.IsNullOrEmpty(((TextBox)sender).Text))
            {
                int convertresult;
                if (!int.TryParse(((TextBox)sender).Text, out convertresult))
                {
                    ((TextBox)sender).Text = "" + _PrintDataSetting.NumberOfCopies;
                    ((TextBox)sender).SelectionStart = ((TextBox)sender).Text.Length;
                }
            }
            else
            {
                ((TextBox)sender).Text = "0";
            }
        }

        /// <summary>
        /// The required handler's return value is passed on to the optional make-detail event and
        /// also returned; with several handlers attached, the last one's result is used.
        /// </summary>
        private bool applyMedia()
        {
            // Apply media change
            bool isMakeDetailWindowApplied = NotifyApplyChangedToMedia.Invoke();

            // Apply MakeDetail window change
            NotifyMakeDetailWindowApplied?.Invoke(isMakeDetailWindowApplied);

            return isMakeDetailWindowApplied;
        }

        #region variable
        /// <summary>
        /// Null when the constructor's window is not a TestChartPrintFormView, since it is set with
        /// an "as" cast.
        /// </summary>
        private TestChartPrintFormView _testChartPrintFrm;
        private TestChartSettingFormView _testChartSettingFrm;

        private MachineSetting _machineSetting;

        private ITestChartRepository _testChartRepository;
        private string _testChartSettingSelectedItem;

        /// <summary>
        /// Static, so it is shared across instances; see the DialogService property.
        /// </summary>
        private static IDialogService _dialogService;
        #endregion

        /// <summary>
        /// カラー:印刷するテストチャート
        /// </summary>
        private bool _UsePDFPrintTest;

        /// <summary>
        /// Store test chart view model list
        /// </summary>
        private TestChart.TestChartViewModelContainer _testChartVmContainer;
    }
}
