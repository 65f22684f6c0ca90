/*
 * Registers a new machine connection from the dialog's entries. The apply command validates the
 * entry setting held by the base view model and builds a machine setting from it. It then rejects
 * duplicates, queries the machine for its information and media list, and checks the total media
 * limit. On success each fetched media gets a new Guid and the new machine's Guid, the media list
 * and machine setting are published through properties, and the owning window closes with a true
 * result so the caller can read them. The media container is read only to count the media already
 * stored.
 */
namespace Com.Ralvirix.Obdavia.Machine
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;

    using log4net;

    using Com.Ralvirix.Obdavia.Common;
    using Com.Ralvirix.Obdavia.Logic;
    using Com.Ralvirix.Obdavia.Machine;
    using Com.Ralvirix.Obdavia.Model;
    using Com.Ralvirix.Obdavia.Model.Common;
    using Com.Ralvirix.Obdavia.Model.Enums;
    using Com.Ralvirix.Obdavia.Model.Media;
    using Com.Ralvirix.Obdavia.Model.Setting;
    using Com.Ralvirix.Obdavia.Service;
    using Com.Ralvirix.Obdavia.Utility;
    using Constants = Com.Ralvirix.Obdavia.Utility.Constants;
    using Com.Ralvirix.Obdavia.ViewModel;
using Com.Ralvirix.Obdavia.Columns;

    /// <summary>
    /// The create new machine connection view model.
    /// </summary>
    internal class CreateNewMachineConnectionViewModel : MachineConnectionCommonViewModel
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(CreateNewMachineConnectionViewModel));

        private DelegateCommand _registMachineCommand;

        /// <summary>
        /// Read only for its total media count, which, added to the fetched media, must stay within
        /// the limit.
        /// </summary>
        private IMediaContainer _mediaContainer;

        public CreateNewMachineConnectionViewModel(IMediaContainer mediaContainer)
        {
            this._mediaContainer = mediaContainer;
        }

        public override string HelpFileName
        {
            get
            {
                return "menu_connect_regist.html";
            }
        }

        public override EditMode EditMode
        {
            get
            {
                return EditMode.Create;
            }
        }

        /// <summary>Gets registration command.</summary>
        public override DelegateCommand ApplyCommand
        {
            get
            {
                // Built once on first access and cached; its can-execute predicate re-runs the
                // full validation whenever it is queried.
                if (this._registMachineCommand == null)
                {
                    this._registMachineCommand = new DelegateCommand(
                        RegistMachineConnection,
                        o => _setting.IsValid);
                }

                return this._registMachineCommand;
            }
        }

        /// <summary>
        /// Set only after every check passes; if the command stops earlier it keeps its previous
        /// value.
        /// </summary>
        public List<CustomMedia> ListCustomMedia { get; protected set; }
        
        public MachineSetting MachineSetting { get; private set; }

        #region command
        private void RegistMachineConnection(object sender)
        {
            using (dev.LogMethod(log, "RegistMachineConnection"))
            {
                // Validation is repeated at execution; an invalid setting ends the command without
                // any dialog.
                if (!_setting.Validate())
                {
                    return;
                }

                var machineSetting = CreateMachineSettingFromProperties();     

                if (!CheckDuplication(machineSetting))
                {
                    DialogService.ShowWarningDialog(SiteCode.MachineConnectionSetting, "MSG_165_ConflictsWithRegisteredDevices");
                    return;
                }

                var infoAndMediaListResult = GetMachineInfoAdnMediaListAsync(machineSetting);

                // Any status other than OK stops here, before the media limit check and before
                // anything is published.
                if (infoAndMediaListResult.StatusCode != Constants.ErrorCodeDef.ERR_CODE_OK)
                {
                    ShowErrorDialogGetDeviceInformation(infoAndMediaListResult.StatusCode);
                    return;
                }
                // The comparison is strictly greater: if the limit were 100 with 95 stored, 5
                // fetched media give exactly 100 and pass, while 6 give 101 and are refused.
                if (this._mediaContainer.GetAllCount() + infoAndMediaListResult.MediaListResult.MediaList.Count() > ParameterDefine.MaxNumberOfMedia)
                {
                    DialogService.ShowErrorDialog(SiteCode.MachineConnectionSetting, "MSG_0051_LocalMediaMainLimitMediasMsg");
                    return;
                }

                foreach (var media in infoAndMediaListResult.MediaListResult.MediaList)
                {
                    // Stamping happens before publishing, so every media in ListCustomMedia is
                    // linked to MachineSetting by its Guid.
                    media.Guid = Guid.NewGuid().ToString();
                    media.MachineGuid = machineSetting.Guid;
                }

                ListCustomMedia = infoAndMediaListResult.MediaListResult.MediaList.ToList();
                MachineSetting = machineSetting;

                // Without an attached window the results are still set, but nothing closes.
                if (Window != null)
                {
                    ((Window)Window).DialogResult = true;
                }
            }
        }
        #endregion


    }
}
