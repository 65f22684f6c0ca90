/*
 * Dialog for editing five measure-point distances (L, AE, BF, CG, DH) of a MeasurePointSetting.
 * The view model works on a clone, so edits reach the caller's object only when OK saves the clone
 * through LocalFileService, copies it back with CopyFrom and sets DialogResult to true. Each
 * distance setter bounds the value to 0–2000, rounds it to three decimals and enables the reset
 * command. Reset asks for confirmation, writes built-in defaults through the same setters, then
 * clears the flag. The picture shown depends only on the print side.
 */
using log4net;
using System;
using System.Reflection;
using System.Windows;
using Com.Ralvirix.Obdavia.Model.Machine;
using Com.Ralvirix.Obdavia.Model.Common;
using Com.Ralvirix.Obdavia.Model.Media;
using Com.Ralvirix.Obdavia.ViewModel;
using Com.Ralvirix.Obdavia.Model;
using Com.Ralvirix.Obdavia.Service;
using Com.Ralvirix.Obdavia.Service.Local;
using Com.Ralvirix.Obdavia.Lang.Properties;
using Com.Ralvirix.Obdavia.Utility;
using System.Windows.Controls;
using Com.Ralvirix.Obdavia.Gw;
using Com.Ralvirix.Obdavia.Model.Enums;
using System.Windows.Threading;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace Com.Ralvirix.Obdavia.Wizard.ImagePosition
{
    /// <summary>
    /// MeasurePointSettingFormView.xaml 的交互逻辑
    /// </summary>
    public partial class MeasurePointSettingFormView : Window
    {
        public MeasurePointSettingFormView(Window parent, MeasurePointSetting measureSetting, PaperSize paperSize, PrintSide printSide)
        {
            InitializeComponent();
            // The view model is created after InitializeComponent so bindings resolve against it,
            // and Owner makes the parent this dialog's owner window.
            DataContext = new MeasurePointSettingFormViewModel(this, measureSetting, paperSize, printSide);
            Owner = parent;

        }

      
    }

    public class MeasurePointSettingFormViewModel : ViewModelBase
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// 此属性用来确保只显示小数点后3位精度
        /// </summary>
        public int MagnificationRound
        {
            get { return 3; }
        }
        //恢复默认像素开关
        private bool _ResetToDefaultEnable = false;
        /// <summary>
        /// Flag exposed for binding, set by every distance setter and false when the opening values
        /// all equal the defaults or right after a reset.
        /// </summary>
        public bool ResetToDefaultEnable
        {
            get { return _ResetToDefaultEnable; }
            set { SetPropertyAndNotify(ref _ResetToDefaultEnable, value, "ResetToDefaultEnable"); }
        }
        public double Min { get { return 0.0; } } //最小像素值
        public double Max { get { return 2000; } }  //最大像素值

        /// <summary>
        /// Working copy edited by all bindings; _measureSetting is the caller's object and receives
        /// the copy only on OK.
        /// </summary>
        private MeasurePointSetting _measureSettingCopy = null;
        
        private MeasurePointSetting _measureSetting = null;
        /// <summary>
        /// 给像素赋值
        /// </summary>
        private double GetCorectedValue(double value)
        {
            // Clamps into [Min, Max]: -5 becomes 0, 2500 becomes 2000, and 300 is returned
            // unchanged.
            if (value < Min)
            {
                return Min;
            }

            if (value > Max)
            {
                return Max;
            }
            return value;
        }
        /// <summary>
        /// Defaults used both by the reset command and by the constructor's check of whether the
        /// values already match them.
        /// </summary>
        private const double _MediaLengthLDefaule = 450;
        private const double _MediaLengthAEDefaule = 15;
        private const double _MediaLengthBFDefaule = 400;
        private const double _MediaLengthCGDefaule = 20;
        private const double _MediaLengthDHDefaule = 280;
        public double MediaLengthL
        {
            get { return _measureSettingCopy.MeasurePointL; }
            set
            {
                // Writes the clamped value, rounded with MagnificationRound (3), into the copy's
                // MeasurePointL and notifies MediaLengthL, so 2500.12345 is stored as 2000; the
                // log line records the typed value, not the stored one.
                SetPropertyAndNotify(_measureSettingCopy, "MeasurePointL", MathUtils.Round(GetCorectedValue(value), MagnificationRound), "MediaLengthL");
                log.Info("MediaLengthL: " + value);
                // Set on every assignment, including those made by the reset, which is why the
                // reset clears it afterwards.
                ResetToDefaultEnable = true;
            }
        }

        public double MediaLengthAE
        {
            get { return _measureSettingCopy.MeasurePointAE; }
            set
            {
                SetPropertyAndNotify(_measureSettingCopy, "MeasurePointAE", MathUtils.Round(GetCorectedValue(value), MagnificationRound), "MediaLengthAE");
                log.Info("MediaLengthAE: " + value);
                ResetToDefaultEnable = true;
            }
        }

        public double MediaLengthBF
        {
            get { return _measureSettingCopy.MeasurePointBF; }
            set
            {
                SetPropertyAndNotify(_measureSettingCopy, "MeasurePointBF", MathUtils.Round(GetCorectedValue(value), MagnificationRound), "MediaLengthBF");
                log.Info("MeasurePointBF: " + value);
                ResetToDefaultEnable = true;
            }
        }

        public double MediaLengthCG
        {
            get { return _measureSettingCopy.MeasurePointCG; }
            set
            {
                SetPropertyAndNotify(_measureSettingCopy, "MeasurePointCG", MathUtils.Round(GetCorectedValue(value), MagnificationRound), "MediaLengthCG");
                log.Info("MediaLengthCG: " + value);
                ResetToDefaultEnable = true;
            }
        }

        public double MediaLengthDH
        {
            get { return _measureSettingCopy.MeasurePointDH; }
            set
            {
                SetPropertyAndNotify(_measureSettingCopy, "MeasurePointDH", MathUtils.Round(GetCorectedValue(value), MagnificationRound), "MediaLengthDH");
                log.Info("MediaLengthDH: " + value);
                ResetToDefaultEnable = true;
            }
        }
      
        string _ImagePositionSidePath;
        /// <summary>
        /// Set once in the constructor; the setter raises no change notification, so later
        /// assignments would not reach bindings.
        /// </summary>
        public string ImagePositionPath
        {
            get
            {
                return _ImagePositionSidePath;
            }
            set
            {
                this._ImagePositionSidePath = value;
            }
        }

        //恢复默认值
        private DelegateCommand _ResetToDefaultValueCommand;
        public DelegateCommand ResetToDefaultValueCommand
        {
            get
            {
                if (_ResetToDefaultValueCommand == null)
                    _ResetToDefaultValueCommand = new DelegateCommand(this.OnResetToDefaultValueCommand);
                return _ResetToDefaultValueCommand;
            }
        }

        /// <summary>
        /// Static, so one lazily created DialogService is shared by every instance, and assigning
        /// DialogService replaces it for all of them.
        /// </summary>
        private static IDialogService _dialogService;
        public IDialogService DialogService
        {
            get { if (_dialogService == null) _dialogService = new DialogService(); return _dialogService; }
            set { _dialogService = value; }
        }

        void OnResetToDefaultValueCommand(Object obj)
        {
            // Declining the confirmation returns before any value changes.
            if (!DialogService.ShowYesNoDialog("MSG_0133_ConfirmToRestoreAdjustment")) return;
            // Defaults go through the property setters, so they are clamped, rounded, logged and
            // announced like user input.
            MediaLengthL = _MediaLengthLDefaule;
            MediaLengthAE = _MediaLengthAEDefaule;
            MediaLengthBF = _MediaLengthBFDefaule;
            MediaLengthCG = _MediaLengthCGDefaule;
            MediaLengthDH = _MediaLengthDHDefaule;
            // Must follow the five assignments, because each of them set the flag back to true.
            ResetToDefaultEnable = false;
            DialogService.ShowInformationDialog("MSG_0134_DoneToRestoreAdjustment");
        }

        private DelegateCommand _OkCommand;
        public DelegateCommand OkCommand
        {
            get
            {
                if (_OkCommand == null)
                    _OkCommand = new DelegateCommand(this.OnOkCommand);
                return _OkCommand;
            }
        }

       

        private MeasurePointSettingFormView _ownerWindow;
        void OnOkCommand(Object obj)
        {
            // Saving comes before the caller's object is updated, so if SaveMeasureSetting throws,
            // the original stays unchanged and the dialog stays open.
            LocalFileService.GetInstance().SaveMeasureSetting(_measureSettingCopy);
            _measureSetting.CopyFrom(_measureSettingCopy);
            // Setting DialogResult on a window shown with ShowDialog closes it and returns true to
            // the caller.
            _ownerWindow.DialogResult = true;
        }
        public MeasurePointSettingFormViewModel(MeasurePointSettingFormView view, MeasurePointSetting measureSetting, PaperSize paperSize, PrintSide printSide)
        {
            log.Info(" MeasurePointSettingFormViewModel In:");
            _ownerWindow = view;
            // The cast assumes Clone returns a MeasurePointSetting; all later edits go to this
            // clone.
            _measureSettingCopy = (MeasurePointSetting)measureSetting.Clone();
            _measureSetting = measureSetting;
            ImagePositionPath = SettingImagePositionPath(printSide);
            // True when any value differs from its default: L = 451 with the others at 15, 400, 20
            // and 280 gives true, while all five equal to the defaults gives false; it runs after
            // the clone exists because MediaLengthL reads it.
            ResetToDefaultEnable = MediaLengthL != _MediaLengthLDefaule
                                     || _measureSettingCopy.MeasurePointAE != _MediaLengthAEDefaule
                                     || _measureSettingCopy.MeasurePointBF != _MediaLengthBFDefaule
                                     || _measureSettingCopy.MeasurePointCG != _MediaLengthCGDefaule
                                     || _measureSettingCopy.MeasurePointDH != _MediaLengthDHDefaule;
            log.Info(" MeasurePointSettingFormViewModel Out:");

        }

        private string SettingImagePositionPath(PrintSide printSide)
        {
           
            // Only TwoSidedOpenToTopBottom uses the side5 image; every other print side gets
            // side3.
            if (printSide == PrintSide.TwoSidedOpenToTopBottom)
            {
                return "/MediaManagementTool;component/Resources/img_position_side5.png";
            }
            else
            {
                return "/MediaManagementTool;component/Resources/img_position_side3.png";
            }
          
        }
    }
}
