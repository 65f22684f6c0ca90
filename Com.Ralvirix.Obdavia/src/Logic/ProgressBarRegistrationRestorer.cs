/*
 * Wraps another IRegistrationRestorer so that each restore call runs inside
 * ProgressWindow.DoActionWithProgressBar with the sync-waiting message, owned by the given window.
 * The wrapped restorer does the actual work, and its result is returned through that call.
 */
using System;
using Com.Ralvirix.Obdavia.Machine;
using Com.Ralvirix.Obdavia.Model.Media;
using Com.Ralvirix.Obdavia.View.CommonView;
using System.Windows;
using Com.Ralvirix.Obdavia.Lang;

namespace Com.Ralvirix.Obdavia.Logic
{
    /// <summary>
    /// Decoration for IRegistrationRestorer to display the progress bar.
    /// </summary>
    class ProgressBarRegistrationRestorer : IRegistrationRestorer
    {
        private IRegistrationRestorer _decorated;
        private System.Windows.Window _owerWindow;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <exception cref="ArgumentNullException"></exception>
        /// <param name="decorated">Object to be decorated</param>
        /// <param name="owerWindow">The owner window of the progress bar</param>
        public ProgressBarRegistrationRestorer(IRegistrationRestorer decorated, Window owerWindow)
        {
            // The wrapped restorer is required because both restore methods call it; the owner
            // window is stored without a check.
            if (decorated == null)
            {
                throw new ArgumentNullException(nameof(decorated));
            }

            _decorated = decorated;
            _owerWindow = owerWindow;
        }

        public RestoredMediaResult Restore(CustomMedia media)
        {
            return ProgressWindow.DoActionWithProgressBar(
                      () => _decorated.Restore(media),
                     Lang.Properties.Resources.SyncWaitingMsg,
                      _owerWindow);
        }

        /// <summary>
        /// Same wrapping as Restore, but for the tray assignment only; CustomMediaLogic reaches
        /// this through RestoreCustomMediaService when the media is null or already synchronized.
        /// </summary>
        public RestoredMediaResult RestoreTrayAssign()
        {
            return ProgressWindow.DoActionWithProgressBar(
                     () => _decorated.RestoreTrayAssign(),
                    Lang.Properties.Resources.SyncWaitingMsg,
                     _owerWindow);
        }
    }
}
