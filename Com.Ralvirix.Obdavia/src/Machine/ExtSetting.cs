/*
 * Holds the external controller host name; validation fails only when it is null or empty, so a
 * whitespace-only name passes.
 */
namespace Com.Ralvirix.Obdavia.Machine
{
    /// <summary>
    /// The external controller connection setting.
    /// </summary>
    public class ExtSetting
    {
        public string HostName { get; set; }

        internal bool Validate()
        {
            if (string.IsNullOrEmpty(this.HostName))
            {
                return false;
            }

            return true;
        }
    }
}
