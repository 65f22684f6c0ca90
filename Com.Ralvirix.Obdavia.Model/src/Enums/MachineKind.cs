namespace Com.Ralvirix.Obdavia.Model.Enums
{
    /// <summary>
    /// Printer line whose color list applies.
    /// </summary>
    public enum MachineKind
    {
        GW,
        Kurofune,
    }
}
