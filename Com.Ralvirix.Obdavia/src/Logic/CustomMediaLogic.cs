using Com.Ralvirix.Obdavia.Machine;
using Com.Ralvirix.Obdavia.Model;
using Com.Ralvirix.Obdavia.Model.Enums;
using Com.Ralvirix.Obdavia.Model.Media;
using Com.Ralvirix.Obdavia.Model.Machine;
using Com.Ralvirix.Obdavia.Service;
using System.Windows;

namespace Com.Ralvirix.Obdavia.Logic
{
    /// <summary>
    /// Declaration of logic regarding custom media
    /// </summary>
    public class CustomMediaLogic
    {
        /// <summary>
        /// The first time editing mode when editing custom media in the same session
        /// </summary>
        private readonly WizardType _firstWizardType;

        /// <summary>
        /// The editing mode that is currently manipulating custom media
        /// </summary>
        private WizardType _currentWizardType;

        /// <summary>
        /// IRestorer for reverting to the state before performing the custom media operation for the first time in the same session
        /// </summary>
        private IRegistrationRestorer _firstRestorer;

        /// <summary>
        /// Dialog service
        /// </summary>
        private IDialogService _dialogService;

        /// <summary>
        /// Custom Medium Owned Window
        /// </summary>
        private Window _ownerWindow;
        /// <summary>
        /// Cancel setting of custom media
        /// </summary>
        /// <param name="media">Custom media to cancel setting</param>
        public bool CancelCustomMedia(CustomMedia media)
        {
            // Returns true without asking the user when nothing has been applied yet or the media
            // is null.
            return restoreCustomMedia(media);
        }

        /// <summary>
        /// logic regarding custom media
        /// </summary>
        /// <param name="type">edit mode</param> 
        /// <param name="dialogService">Dialog service</param> 
        /// <param name="window">Owner window</param> 
        public CustomMediaLogic(WizardType type, IDialogService dialogService, Window window)
        {
            // The first mode is kept apart from the current one because the current mode changes
            // to Edit after the first successful registration.
            _firstWizardType = type;
            _currentWizardType = type;
            _dialogService = dialogService;
            _ownerWindow = window;
        }

        /// <summary>
        /// save processing of custom media
        /// </summary>
        /// <param name="media">Custom Media</param> 
        public RegistrationResult SaveCustomMedia(CustomMedia media)
        {
            // Any earlier applied change is undone first, and a refused or failed undo stops the
            // save before anything is written to the machine.
            if (!restoreBeforeSaveMedia(media))
            {
               return RegistrationResult.Failure();
            }
            // Passing false makes this a final registration rather than a temporary apply.
            return regsterToMachineCustomMedia(media, false);
        }

        /// <summary>
        /// Apply custom media
        /// </summary>
        /// <param name="media">Custom Media</param> 
        public RegistrationResult ApplyCustomMedia(CustomMedia media)
        {
            var result = regsterToMachineCustomMedia(media, true);
            // Only the restorer from the first successful apply is kept, so a cancel returns the
            // machine to its state before the session, not before the latest apply.
            if (result.Status == true && _firstRestorer == null)
            {
                _firstRestorer = result.Restorer;
            }

            return result;
        }

        /// <summary>
        /// Cancel processing of applied custom media
        /// </summary>
        /// <param name="media">Targeted Custom Media</param>
        private bool restoreCustomMedia(CustomMedia media)
        {
            // With no successful apply in this session there is nothing to undo, and that counts
            // as success.
            if (_firstRestorer == null || media == null)
            {
                return true;
            }

            var service = new RestoreCustomMediaService(_dialogService);
            // Wraps the stored restorer so the user sees a progress bar while the machine is
            // restored.
            var restorer = new ProgressBarRegistrationRestorer(_firstRestorer, _ownerWindow);
            return service.Restore(restorer, media);
        }

        /// <summary>
        /// Register provisional custom media in machine
        /// </summary>
        /// <param name="media">Targeted Custom Media</param>
        /// <param name="temporary">whether temporary editing</param>
        private RegistrationResult regsterToMachineCustomMedia(CustomMedia media, bool temporary)
        {

            // New and GWAdd register a new media only once per session; after that, later calls
            // update it.
            if (_currentWizardType == WizardType.CreateNew || _currentWizardType == WizardType.Customize)
            {
                // When GW is new or add, change to the edit mode for editing custom media within the same session
                var logic = new RegisterNewCustomMediaLogic(_ownerWindow, SiteCode.CreateMediaCatalog);
                var result = logic.Register(media, temporary);
                if (result.Status)
                {
                    // The mode changes only on success, so a failed first registration is tried
                    // again as a new registration next time.
                    _currentWizardType = WizardType.Edit;
                }
                return result;
            }
            var updateLogic = new UpdateCustomMediaLogic(SiteCode.EditMediaCatalog, _ownerWindow);
            return updateLogic.UpdateCustomMedia(media, temporary);
        }

        /// <summary>
        /// Restoring processing before editing or saving
        /// </summary>
        /// <param name="media">Custom Media Editing or Save Targets</param>
        private bool restoreBeforeSaveMedia(CustomMedia media)
        {
            if (_firstRestorer == null)
            {
                return true;
            }
            var service = new RestoreCustomMediaService(_dialogService);
            var restorer = new ProgressBarRegistrationRestorer(_firstRestorer, _ownerWindow);
            // Media that is not yet synchronized is restored in full, while synchronized or null
            // media has only its tray assignment restored.
            if (media != null && !media.SynchState)
            {
                return service.Restore(restorer, media);
            }
            else
            {               
                return service.RestoreTrayAssign(restorer);
            }
        }
    }
}
