namespace Com.Ralvirix.Obdavia.ViewModel.MainViewModel
{
    /// <summary>
    /// Why the media download view is opened: to import media from a file, or to show the local
    /// media a MOSES scan found.
    /// </summary>
    public enum DownloadImportMosesType
    {
        ImportDownload,
        MosesSearchToLocal
    }
}
