namespace Com.Ralvirix.Obdavia.Model.Enums
{
    /// <summary>
    /// Maker of the external controller: Ralvirix (TotalFlow) or HDM (Prinect) for a Kurofune
    /// controller, EFI for a Fiery, None without a controller.
    /// </summary>
    public enum DfeVendor
    {
        None,
        Ralvirix,
        HDM,
        EFI,
    }
}
