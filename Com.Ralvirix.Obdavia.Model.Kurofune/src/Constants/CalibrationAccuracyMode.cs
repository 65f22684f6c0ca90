/*
 * Calibration accuracy choices that XmlSerializer writes as the strings 0, 1 and 2 instead of
 * member names.
 */
namespace Com.Ralvirix.Obdavia.Model.Kurofune.Constants
{
    [System.Serializable]
    public enum CalibrationAccuracyMode
    {
        [System.Xml.Serialization.XmlEnum("0")]
        CAM_NOT_SET,

        [System.Xml.Serialization.XmlEnum("1")]
        CAM_HIGH,

        [System.Xml.Serialization.XmlEnum("2")]
        CAM_STANDARD
    }
}
