namespace Com.Ralvirix.Obdavia.Model.Enums
{
    /// <summary>
    /// @class      SliderUserControlEnums
    /// @brief      SliderUserControlEnums enum
    /// @Date     	2015/10/23
    /// </summary>
    public enum SliderUserControlEnums
    {
        /// <summary>
        /// Slider User Control
        /// </summary>
        SliderUserControl
    }
}
