namespace Com.Ralvirix.Obdavia.Model.Enums
{
    /// <summary>
    /// Market a machine or a media is made for. Unknown means not selected.
    /// </summary>
    public enum Destination
    {
        Unknown,
        Japan,
        NorthAmerica,
        Europe,
        MiddleEast,
    }
}
