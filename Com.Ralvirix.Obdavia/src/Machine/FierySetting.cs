/*
 * Holds Fiery login credentials; validation requires a non-empty user name and never checks the
 * password, which may stay empty.
 */
namespace Com.Ralvirix.Obdavia.Machine
{
    /// <summary>
    /// The Fiery connection setting.
    /// </summary>
    public class FierySetting
    {
        public string UserName { get; set; }

        public string Password { get; set; }

        internal bool Validate()
        {
            if (string.IsNullOrEmpty(this.UserName))
            {
                return false;
            }

            return true;
        }
    }
}
