/*
 * Fuser settings for a job; Normal is zero, the enum's default value.
 */
namespace Com.Ralvirix.Obdavia.Fiery
{
    public enum FieryEFFuserSetting
    {
        Normal = 0,
        HighQuality,
    }
}
