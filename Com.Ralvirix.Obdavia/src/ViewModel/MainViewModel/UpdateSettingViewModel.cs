/*
 * Backs the update settings dialog. The constructor loads the stored synchronize setting, or
 * builds a default with server synchronization on and machine synchronization by local media when
 * none is stored. It shows that setting through radio option numbers and an update priority. Every
 * setter writes straight into the held SynchronizeSetting, so that object always carries the
 * current choices, and the apply command saves it and closes the form. The window passed in must
 * be an UpdateSettingFormView, since the constructor casts it.
 */
namespace Com.Ralvirix.Obdavia.ViewModel.MainViewModel
{
    using System.Reflection;
    using System.Windows;

    using Com.Ralvirix.Obdavia.Model.Enums;
    using Com.Ralvirix.Obdavia.Model.Setting;
    using Com.Ralvirix.Obdavia.Service;
    using Com.Ralvirix.Obdavia.Service.Local;
    using Com.Ralvirix.Obdavia.View.MainView;
    using ViewModel;

    using log4net;

    internal class UpdateSettingViewModel : ViewModelBase
    {
        /// <summary>
        /// Static, so all instances share one dialog service, created lazily on first use.
        /// </summary>
        private static IDialogService _dialogService;

        private bool _componentEnable;

        /// <summary>
        /// The _auto update radion setting option.
        /// </summary>
        private int _autoUpdateRadionSettingOption;

        /// <summary>
        /// The _synchronize setting radion setting option.
        /// </summary>
        private int _synchronizeSettingRadionSettingOption;

        /// <summary>
        /// The _synchronize setting.
        /// </summary>
        private SynchronizeSetting _synchronizeSetting;

        /// <summary>
        /// The _form.
        /// </summary>
        private UpdateSettingFormView _form;

        /// <summary>
        /// The _apply btn command.
        /// </summary>
        private DelegateCommand _applyBtnCommand;

        private MachineUpdateType _updatePriority;

        /// <summary>Initializes a new instance of the <see cref="UpdateSettingViewModel"/> class.</summary>
        /// <param name="form">The form.</param>
        public UpdateSettingViewModel(Window form)
        {
            // SettingParameters must run before any option setter, because each setter writes into
            // the synchronize setting it loads.
            log.Info("UpdateSettingViewModel In.");
            this._form = (UpdateSettingFormView)form;
            this.SettingParameters();
            log.Info("UpdateSettingViewModel Out.");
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
            {
                _dialogService = value;
            }
        }

        /// <summary>Gets or sets a value indicating whether component enable.</summary>
        public bool ComponentEnable
        {
            get
            {
                return this._componentEnable;
            }

            set
            {
                this.SetPropertyAndNotify(ref this._componentEnable, value, "ComponentEnable"); 
            }
        }

        /// <summary>Gets or sets the auto update radion setting option.</summary>
        public int AutoUpdateRadionSettingOption
        {
            get
            {
                return this._autoUpdateRadionSettingOption;
            }

            set
            {
                // Only option 2 turns server synchronization off; 1 and any other value turn it
                // on.
                this._synchronizeSetting.ServerSynchronize = (value != 2);
                this.SetPropertyAndNotify(ref this._autoUpdateRadionSettingOption, value, "AutoUpdateRadionSettingOption");
            }
        }

        public MachineUpdateType UpdatePriority
        {
            get
            {
                return _updatePriority;
            }
            
            set
            {
                // This property and the synchronize radio option both write MachineSynchronize, so
                // whichever is set last wins.
                _synchronizeSetting.MachineSynchronize = value;
                this.SetPropertyAndNotify(ref this._updatePriority, value, "UpdatePriority");
            }
        }

        /// <summary>Gets or sets the synchronize setting radion setting option.</summary>
        public int SynchronizeSettingRadionSettingOption
        {
            get
            {
                return this._synchronizeSettingRadionSettingOption;
            }

            set
            {
                // Options 1, 2 and 3 map to ByLocalMedia, Auto and ByMachine; any other value
                // leaves MachineSynchronize unchanged but is still stored and notified.
                switch (value)
                {
                    case 1:
                        _synchronizeSetting.MachineSynchronize = MachineUpdateType.ByLocalMedia;
                        break;
                    case 2:
                        _synchronizeSetting.MachineSynchronize = MachineUpdateType.Auto;
                        break;
                    case 3:
                        _synchronizeSetting.MachineSynchronize = MachineUpdateType.ByMachine;
                        break;
                }

                this.SetPropertyAndNotify(ref this._synchronizeSettingRadionSettingOption, value, "SynchronizeSettingRadionSettingOption");
            }
        }

        /// <summary>Gets the apply btn command.</summary>
        public DelegateCommand ApplyBtnCommand
        {
            get
            {
                if (this._applyBtnCommand == null)
                {
                    this._applyBtnCommand = new DelegateCommand(this.ApplyServerConnectionSetting);
                }

                return this._applyBtnCommand;
            }
        }

        /// <summary>The setting parameters.</summary>
        private void SettingParameters()
        {
            log.Info("SettingParameters In.");
            // A null result is treated as nothing stored and replaced by defaults.
            this._synchronizeSetting = LocalFileService.GetInstance().GetSynchronizeSetting();
            if (this._synchronizeSetting == null)
            {
                this._synchronizeSetting = new SynchronizeSetting();
                this._synchronizeSetting.ServerSynchronize = true;
                this._synchronizeSetting.MachineSynchronize = MachineUpdateType.ByLocalMedia;
            }

            // True maps to option 1 and false to 2, and going through the setters writes the same
            // values back and raises notifications. The synchronize radio option is not set here
            // and stays 0 until the view sets it.
            this.AutoUpdateRadionSettingOption = this._synchronizeSetting.ServerSynchronize ? 1 : 2;
            this.UpdatePriority = this._synchronizeSetting.MachineSynchronize;
            log.Info("SettingParameters Out.");
        }

        private void ApplyServerConnectionSetting(object sender)
        {
            // A failed save shows an error, but the form still closes with a true result.
            if (!LocalFileService.GetInstance().SaveSynchronizeSetting(this._synchronizeSetting))
            {
                this.DialogService.ShowErrorDialog(SiteCode.UpdateSetting, "MSG_0014_FailedToSaveSetting");
            }

            this._form.DialogResult = true;
        }

        /// <summary>
        /// The log.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
    }
}
