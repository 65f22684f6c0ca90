namespace Com.Ralvirix.Obdavia.Model.Kurofune.Constants
{
    /// <summary>
    /// Selects which resource list a media list request asks for; All requests every kind.
    /// </summary>
    public enum KurofuneResourceName
    {
        InfoprintCalibrationTypeParams,
        ColorSpaceConversionParams,
        ElementColorParams,
        Media,
        Ink,
        /// <summary>
        /// Screenig params value for case Screening kind select "ScreeningParams"
        /// </summary>
        ScreeningParams,
        All
    }
}
