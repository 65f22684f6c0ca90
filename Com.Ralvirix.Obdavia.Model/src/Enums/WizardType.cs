namespace Com.Ralvirix.Obdavia.Model.Enums
{
    /// <summary>
    /// @class      WizardType
    /// @brief      WizardType enum
    /// @Date     	2014/11/27
    /// </summary>
    public enum WizardType
    {
        /// <summary>
        /// The create new
        /// </summary>
        CreateNew,
        /// <summary>
        /// The customize
        /// </summary>
        Customize,
        /// <summary>
        /// The edit
        /// </summary>
        Edit,
        /// <summary>
        /// The view reference
        /// </summary>
        ViewReference,
        /// <summary>
        /// Unknown type
        /// </summary>
        Unknown,
        /// <summary>
        /// Replacing a template with a cut-sheet media
        /// </summary>
        ReplaceWithCutSheetWizard,
        /// <summary>
        /// Replacing a template with a roll media
        /// </summary>
        ReplaceRollWizard
    }
}
