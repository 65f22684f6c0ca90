/*
 * Dialog abstraction where each dialog takes a resource key plus extra arguments, and error and
 * warning dialogs also take a SiteCode; DialogResult lists three outcomes.
 */
namespace Com.Ralvirix.Obdavia.Service
{
    public enum DialogResult
    {
        None,
        OkOrYes,
        CancelOrNo
    }

    public interface IDialogService
    {
        void ShowInformationDialog(string resourceKey, params object[] args);
        bool ShowYesNoDialog(string resourceKey, params object[] args);
        void ShowErrorDialog(SiteCode siteCode, string resourceKey, params object[] args);
        void ShowWarningDialog(SiteCode siteCode, string resourceKey, params object[] args);
    }
}
