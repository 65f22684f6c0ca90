namespace Com.Ralvirix.Obdavia.Model.Enums
{
    /// <summary>
    /// Paper weight class kept in Control.PaperWeight. 1 to 9 are the weight ranges, from
    /// 52-63 gsm (D64g) up to 360-400 gsm (L200g); Custom is a weight left to the printer. The
    /// member names are also the weight names of the paper library.
    /// </summary>
    public enum PaperWeightCode
    {
        Custom = 0,
        D64g = 1,
        E80g = 2,
        F105g = 3,
        G157g = 4,
        H216g = 5,
        I256g = 6,
        J300g = 7,
        K350g = 8,
        L200g = 9,
        Unknown = 255,
    }
}
