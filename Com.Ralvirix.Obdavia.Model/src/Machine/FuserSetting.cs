namespace Com.Ralvirix.Obdavia.Model.Machine
{
    /// <summary>
    /// @class      FuserSetting
    /// @brief      Fuser Setting enum
    /// @Date     	2015/05/27
    /// </summary>
    public enum FuserSetting
    {
        /// <summary>
        /// None means the fuser setting is not applied, rather than a third quality level.
        /// </summary>
        HighQuality,
        Standard,
        None   
    }
}
