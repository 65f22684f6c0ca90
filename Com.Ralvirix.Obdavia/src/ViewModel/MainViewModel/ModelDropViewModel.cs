/*
 * Declares delete and drop callbacks, each receiving a TrayAssignViewModel.
 */
namespace Com.Ralvirix.Obdavia.ViewModel.MainViewModel
{
    public delegate void NotifyDelateMediaDelegate(TrayAssignViewModel ViewModel);

    public delegate void NotifyDropMediaDelegate(TrayAssignViewModel ViewModel);
}
