using Com.Ralvirix.Obdavia.Lang.Properties;

namespace Com.Ralvirix.Obdavia.ViewModel.MainViewModel
{
    /// <summary>
    /// Values of a media's State (MediaBase.State): 0 certified (master), 1 initialized,
    /// 2 testing, 3 released.
    /// </summary>
    public enum MediaStateType
    {
        Certified = 0,
        Initialized = 1,
        Testing = 2,
        Released = 3
    }

    /// <summary>
    /// Display names of the media states.
    /// </summary>
    public static class MediaStateName
    {
        /// <summary>Empty for a value outside the four states.</summary>
        public static string GetMediaStateName(MediaStateType state)
        {
            switch (state)
            {
                case MediaStateType.Certified: return Resources.MediaStateCertified;
                case MediaStateType.Initialized: return Resources.MediaStateInitialized;
                case MediaStateType.Testing: return Resources.MediaStateTesting;
                case MediaStateType.Released: return Resources.MediaStateReleased;
                default: return string.Empty;
            }
        }
    }
}
