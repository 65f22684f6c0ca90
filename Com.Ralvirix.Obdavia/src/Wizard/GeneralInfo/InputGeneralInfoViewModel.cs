using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Com.Ralvirix.Obdavia.Common.DataContainer.Constants;
using Com.Ralvirix.Obdavia.MediaDetail.Engine;
using Com.Ralvirix.Obdavia.Model.Enums;
using Com.Ralvirix.Obdavia.Model.Media;
using Com.Ralvirix.Obdavia.Model.ModelInfo;
using Com.Ralvirix.Obdavia.Model.Paper;
using Com.Ralvirix.Obdavia.Model.Setting;
using Com.Ralvirix.Obdavia.Service;
using Com.Ralvirix.Obdavia.ViewModel;
using log4net;

namespace Com.Ralvirix.Obdavia.Wizard.GeneralInfo
{
    /// <summary>
    /// View model of the wizard's general information page: the user media name and the paper
    /// attributes (type, weight, colour, coating, punched, textured, size) written straight into
    /// the media's PrintControl. When an attribute the engine defaults depend on changed,
    /// EngineParameterInitial asks whether to initialise the engine parameters before the page is
    /// left. In create-new mode the media arrives later through SettingMachineAndMedia.
    /// </summary>
    public class InputGeneralInfoViewModel : ViewModelBase, IWizardViewModel, IEngineParamsInitRelatedModel
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(InputGeneralInfoViewModel));

        private static readonly Dictionary<string, string> _generalInfoNames = new Dictionary<string, string>
        {
            { nameof(PaperGeneralInfo.PaperType), nameof(SelectedPaperType) },
            { nameof(PaperGeneralInfo.Weight), nameof(SelectedPaperWeight) },
            { nameof(PaperGeneralInfo.Color), nameof(SelectedPaperColor) },
            { nameof(PaperGeneralInfo.Coated), nameof(SelectedPaperCoated) },
            { "IsPunched", nameof(Prepunched) },
            { "IsTextured", nameof(Texture) },
        };

        private readonly WizardType _wizardType;
        private CustomMedia _media;
        private MachineSetting _machineSetting;
        private PaperGeneralInfo _generalInfo;
        private EngineParamsInitController _engineParamsInitController;
        private bool _printTestChartIsEnable;

        public event NotifyParameterChangeDelegate ParameterChangedEvent;

        /// <summary>Raised with the new state whenever PrintTestChartIsEnable changes.</summary>
        public event Action<bool> PrintTestChartIsEnabledChangedEvent;

        public event NotifyApplyChangedToMediaDelegate NotifyApplyChangedToMedia;

        public InputGeneralInfoViewModel(CustomMedia media, WizardType wizardType, MachineSetting machineSetting)
        {
            _wizardType = wizardType;
            PaperTypes = Enum.GetValues(typeof(PaperTypeCode)).Cast<PaperTypeCode>().Where(PaperTypeCodeTypeName.IsDefined)
                .Select(x => new KeyValuePair<int, string>((int)x, PaperTypeCodeTypeName.GetDisplayNameByType(x))).ToList();
            PaperWeights = Enum.GetValues(typeof(PaperWeightCode)).Cast<PaperWeightCode>().Where(PaperWeightName.IsDefined)
                .Select(x => new KeyValuePair<int, string>((int)x, PaperWeightName.GetDisplayName(x))).ToList();
            PaperColors = Enum.GetValues(typeof(PaperColorType)).Cast<PaperColorType>().Where(x => PaperColorName.GetPaperColorDisplayName(x) != null)
                .Select(x => new KeyValuePair<int, string>((int)x, PaperColorName.GetPaperColorDisplayName(x))).ToList();
            PaperCoateds = Enum.GetValues(typeof(PaperCoatedCode)).Cast<PaperCoatedCode>()
                .Select(x => new KeyValuePair<int, string>((int)x, PaperCoatedName.GetPaperCoatedName(x))).ToList();
            PaperSizes = Enum.GetValues(typeof(PaperSize)).Cast<PaperSize>().Where(PaperSizeConversion.IsDefined)
                .Select(x => new KeyValuePair<int, string>((int)x, PaperSizeConversion.GetPaperSizeCodeDisplayName(x))).ToList();
            SettingMachineAndMedia(media, machineSetting);
        }

        #region Lists shown in the combo boxes (code, display name)
        public List<KeyValuePair<int, string>> PaperTypes { get; private set; }
        public List<KeyValuePair<int, string>> PaperWeights { get; private set; }
        public List<KeyValuePair<int, string>> PaperColors { get; private set; }
        public List<KeyValuePair<int, string>> PaperCoateds { get; private set; }
        public List<KeyValuePair<int, string>> PaperSizes { get; private set; }
        #endregion

        /// <summary>False until the wizard has a media to edit.</summary>
        public bool IsEditable { get { return _media != null; } }

        public string UserRegisName
        {
            get { return _media?.PrintControl.UserRegisName; }
            set { Write(c => c.UserRegisName = value); }
        }

        public int PaperType
        {
            get { return _media == null ? -1 : _media.PrintControl.PaperType; }
            set { Write(c => c.PaperType = (byte)value); }
        }

        public int PaperWeight
        {
            get { return _media == null ? -1 : (int)_media.PrintControl.PaperWeight; }
            set { Write(c => c.PaperWeight = (uint)value); }
        }

        public int Color
        {
            get { return _media == null ? -1 : _media.PrintControl.Color; }
            set { Write(c => c.Color = (byte)value); }
        }

        public int PaperCoated
        {
            get { return _media == null ? -1 : _media.PrintControl.PaperCoated; }
            set { Write(c => c.PaperCoated = (byte)value); }
        }

        public bool Punched
        {
            get { return _media != null && _media.PrintControl.Punched; }
            set { Write(c => c.Punched = value); }
        }

        public bool TexturesSetting
        {
            get { return _media != null && _media.PrintControl.TexturesSetting; }
            set { Write(c => c.TexturesSetting = value); }
        }

        public int PaperSizeCode
        {
            get { return _media == null ? -1 : (int)_media.PrintControl.PaperSizeCode; }
            set
            {
                Write(c =>
                {
                    // A standard size brings its width and height, as MediaFactory gives them; a
                    // custom (Indeterminate) size keeps the entered ones.
                    c.PaperSizeCode = (uint)value;
                    MediaFactory.adjustPaperSizes(_media);
                });
            }
        }

        /// <summary>Custom size across the feed (main scan); used when the size is Indeterminate.</summary>
        public double CustomSizeMainScan
        {
            get { return _media == null ? 0 : _media.PrintControl.PaperSizeUnknownMain; }
            set { Write(c => c.PaperSizeUnknownMain = value); }
        }

        /// <summary>Custom size along the feed (sub scan).</summary>
        public double CustomSizeSubScan
        {
            get { return _media == null ? 0 : _media.PrintControl.PaperSizeUnknownVertical; }
            set { Write(c => c.PaperSizeUnknownVertical = value); }
        }

        /// <summary>
        /// A test chart can be printed once the media exists and has its user media name.
        /// </summary>
        public bool PrintTestChartIsEnable
        {
            get { return _printTestChartIsEnable; }
            private set
            {
                if (SetPropertyAndNotify(ref _printTestChartIsEnable, value))
                {
                    PrintTestChartIsEnabledChangedEvent?.Invoke(value);
                }
            }
        }

        /// <summary>
        /// Writes one PrintControl value, then refreshes the bindings and the engine-related
        /// state and tells the wizard. Nothing is written while there is no media.
        /// </summary>
        private void Write(Action<Control> write)
        {
            if (_media == null)
            {
                return;
            }
            write(_media.PrintControl);
            _generalInfo.Reload();
            RaisePropertyChanged(string.Empty);
            RaisePropertyChanged(nameof(CustomSizeMain));
            PrintTestChartIsEnable = !string.IsNullOrEmpty(_media.PrintControl.UserRegisName);
            ParameterChangedEvent?.Invoke();
        }

        /// <summary>
        /// Before the page is left (isApply false) or the media saved or applied (isApply true):
        /// when a paper attribute the engine defaults depend on changed, asks whether to initialise
        /// the engine parameters. False when the user declines; the wizard then stays here.
        /// </summary>
        public bool EngineParameterInitial(bool isApply)
        {
            if (_engineParamsInitController == null)
            {
                return true;
            }
            var result = _engineParamsInitController.CommitToInitializeEngineParamsIfNeeded();
            log.Info($"EngineParameterInitial({isApply}): {result}");
            if (result == EngineParamsInitController.CommitToInitializeEngineParamsIfNeededResult.Cancel)
            {
                return false;
            }
            if (result == EngineParamsInitController.CommitToInitializeEngineParamsIfNeededResult.Initialized)
            {
                ParameterChangedEvent?.Invoke();
            }
            return true;
        }

        #region IEngineParamsInitRelatedModel
        public PaperType SelectedPaperType { get { return _generalInfo?.PaperType; } }
        public PaperWeight SelectedPaperWeight { get { return _generalInfo?.Weight; } }
        public PaperColor SelectedPaperColor { get { return _generalInfo?.Color; } }
        public PaperCoated SelectedPaperCoated { get { return _generalInfo?.Coated; } }
        public string Prepunched { get { return _generalInfo?.IsPunchedString; } }
        public string Texture { get { return _generalInfo?.IsTexturedString; } }
        public double CustomSizeMain { get { return CustomSizeMainScan; } }
        public Model.Media.Media Media { get { return _media; } }
        public bool InitializePaperSizeChanges { get; private set; }
        #endregion

        #region IWizardViewModel
        public bool VerifyData()
        {
            return true;
        }

        public string GetHelpFileName()
        {
            return "wizard_general.html";
        }

        /// <summary>
        /// Takes the wizard's (new) media and machine; the engine-related values of this media
        /// become the baseline for EngineParameterInitial.
        /// </summary>
        public void SettingMachineAndMedia(CustomMedia media, MachineSetting machineSetting)
        {
            _engineParamsInitController?.Dispose();
            _engineParamsInitController = null;
            _media = media;
            _machineSetting = machineSetting;
            if (_media != null)
            {
                _generalInfo = new PaperGeneralInfo(_media, _media.GetTrayList(), machineSetting);
                _generalInfo.PropertyChanged += generalInfo_PropertyChanged;
                InitializePaperSizeChanges = machineSetting != null
                    && new ModelInfoFactory().Create(machineSetting.Machine, machineSetting.MachineModel, string.Empty).InitializePaperSizeChanges;
                _engineParamsInitController = new EngineParamsInitController(_wizardType, this);
            }
            PrintTestChartIsEnable = _media != null && !string.IsNullOrEmpty(_media.PrintControl.UserRegisName);
            RaisePropertyChanged(string.Empty);
        }

        public void SettingTrayNumber(string traynumber)
        {
        }
        #endregion

        private void generalInfo_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            string name;
            if (_generalInfoNames.TryGetValue(e.PropertyName, out name))
            {
                RaisePropertyChanged(name);
            }
        }
    }
}
