namespace Com.Ralvirix.Obdavia.Model.Enums
{
    /// <summary>
    /// @class      TextureType
    /// @brief      TextureType enum
    /// @Date     	2015/10/14
    /// </summary>
    public enum TextureType
    {
        /// <summary>
        /// Values 0 and 1 map to the print mode codes; Unknow leaves the current mode unchanged.
        /// </summary>
        TextureeOff,        // 0x0000 : The texture print mode normal print.
        TextureOn,          // 0x0001 : The texture print mode texture on.
        Unknow              // Do not change the texture print mode.
    }
}
