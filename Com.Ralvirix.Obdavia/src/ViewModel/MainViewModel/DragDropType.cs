/*
 * Names what a drag-and-drop carries: a media file or ICC profile.
 */
namespace Com.Ralvirix.Obdavia.ViewModel.MainViewModel
{
    /// <summary>
    /// ドラッグしてドロップする内容
    /// </summary>
    public enum DragDropType
    {
        MediaFile,
        IccProfile
    }
}
