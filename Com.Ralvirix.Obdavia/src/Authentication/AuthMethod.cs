namespace Com.Ralvirix.Obdavia.Authentication
{
    /// <summary>
    /// AuthMethod
    /// </summary>
    public enum AuthMethod : int
    {
        /// <summary>
        /// None
        /// </summary>
        None = 1,

        /// <summary>
        /// Local
        /// </summary>
        Local = 2,

        /// <summary>
        /// Ldap
        /// </summary>
        Ldap = 3
    }
}
