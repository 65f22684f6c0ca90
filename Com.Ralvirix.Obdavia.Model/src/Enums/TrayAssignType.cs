namespace Com.Ralvirix.Obdavia.Model.Enums
{
    /// <summary>
    /// @class      TrayAssignType
    /// @brief      TrayAssignType enum
    /// @Date     	2015/05/20
    /// </summary>
    public enum TrayAssignType
    {
        /// <summary>
        /// The tray assign
        /// </summary>
        TrayAssign,
        /// <summary>
        /// The print test
        /// </summary>
        PrintTest,
        /// <summary>
        /// Master Tray Assign
        /// </summary>
        MasterTrayAssign
    }
}
