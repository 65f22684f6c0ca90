/*
 * Holds printer connection values; a host name is required, except that alongside a DFE all three
 * fields may be left empty.
 */
namespace Com.Ralvirix.Obdavia.Machine
{
    /// <summary>
    /// The printer connection setting.
    /// </summary>
    public class PrinterSetting
    {
        public string HostName { get; set; }

        public string UserName { get; set; }

        public string Password { get; set; }

        internal bool Validate(bool useWithDfe)
        {
            // Example: with useWithDfe true, a user name without a host still fails at the host
            // check below.
            if (useWithDfe
                && string.IsNullOrEmpty(this.HostName)
                && string.IsNullOrEmpty(this.UserName)
                && string.IsNullOrEmpty(this.Password))
            {
                return true;
            }

            if (string.IsNullOrEmpty(this.HostName))
            {
                return false;
            }

            return true;
        }
    }
}
