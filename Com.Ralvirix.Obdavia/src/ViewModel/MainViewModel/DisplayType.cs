namespace Com.Ralvirix.Obdavia.ViewModel.MainViewModel
{
    /// <summary>
    /// Which media list a grid view model shows: the local catalog or the media of an import,
    /// download or MOSES search grouped by machine.
    /// </summary>
    public enum DisplayType
    {
        LocalMedia,
        ByMachine
    }
}
