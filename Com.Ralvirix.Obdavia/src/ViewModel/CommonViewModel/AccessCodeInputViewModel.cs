/*
 * Puts the application behind an access code. The view model collects the code typed into a
 * window, and its command passes it to the static controller, which checks it through
 * AccessCode.IsValid and clears a lock flag that the whole process shares. A valid code closes the
 * window. An invalid one leaves the window open and shows an error through the shared dialog
 * service.
 */
using System.Windows;
using Com.Ralvirix.Obdavia.Service;
using Com.Ralvirix.Obdavia.Model.Security;


namespace Com.Ralvirix.Obdavia.ViewModel.CommonViewModel
{
    internal static class AccessCodeController
    {
        /// <summary>
        /// Starts locked and can only be cleared. Unlock sets it to false on a valid code, and
        /// nothing in the class sets it back to true.
        /// </summary>
        public static bool IsLocked { get; private set; } = true;

        public static bool Unlock(string inputAccessCode)
        {
            // An invalid code returns false and leaves IsLocked as it was.
            if (!new AccessCode(inputAccessCode).IsValid)
            {
                return false;
            }

            IsLocked = false;
            return true;
        }
    }


    public class AccessCodeInputViewModel : ViewModelBase
	{
        private static IDialogService _dialogService;
        private Window _window;
        private DelegateCommand _ValidateAccessCodeCommand;
        private string _AccessCode;

        public static IDialogService DialogService
        {
            get
            {
                // Created on first read. Because the field is static, one instance is shared by
                // every view model, and the setter lets a caller put another IDialogService in its
                // place.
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

        public AccessCodeInputViewModel(Window window)
		{
            _window = window;
		}

        /// <summary>
        /// アクセスコード検証コマンド
        /// </summary>
        public DelegateCommand ValidateAccessCodeCommand
        {
            get
            {
                if (_ValidateAccessCodeCommand == null)
                {
                    // The command is disabled while AccessCode is null or empty, and WPF
                    // re-queries this predicate through CommandManager.RequerySuggested.
                    _ValidateAccessCodeCommand = new DelegateCommand(ValidateAccessCode,
                                                                     o => !string.IsNullOrEmpty(AccessCode));
                }
                return _ValidateAccessCodeCommand;
            }
        }

        /// <summary>
        /// アクセスコード
        /// </summary>
        public string AccessCode
        {
            get
            {
                return _AccessCode;
            }
            set
            {
                // Only a real change raises the notification, so setting the same text twice fires
                // nothing the second time.
                if (_AccessCode != value)
                {
                    _AccessCode = value;
					RaisePropertyChanged("AccessCode");
                }
            }
        }

        private void ValidateAccessCode(object param)
        {
			if (AccessCodeController.Unlock(AccessCode))
			{
                // Closes the window given to the constructor, so the input dialog ends only after
                // a successful unlock.
                _window.Close();
            }
			else
			{
                DialogService.ShowErrorDialog(SiteCode.Authentication, "OBDAVIA_MSG_0149");
            }
        }
	}
}
