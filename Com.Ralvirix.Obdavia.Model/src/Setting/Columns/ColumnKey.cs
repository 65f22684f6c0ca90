/*
 * Keys the columns by name, in alphabetical order from Coated to Weight. Each member's value comes
 * from its position.
 */
namespace Com.Ralvirix.Obdavia.Model.Setting.Columns
{
    public enum ColumnKey
    {
        Coated,
        Color,
        Id,
        MachineName,
        MakerName,
        MediaName,
        ModelName,
        MqpStatus,
        Notes1,
        Notes2,
        PaperSize,
        PaperType,
        PrePunched,
        SerialNumber,
        Status,
        SynchronizedStatus,
        Textured,
        Thickness,
        TrayNumber,
        UserRegistrationName,
        Vendor,
        Weight,
        /// <summary>
        /// Placed after Weight, outside the alphabetical order, so the values of all earlier
        /// members stay as they are.
        /// </summary>
        CustomPaperId
    }
}
