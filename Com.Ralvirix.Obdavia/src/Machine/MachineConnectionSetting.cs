/*
 * Holds what the connection dialog collects and decides whether it is complete. The constructor
 * creates every sub-setting and sets Destination to Unknown, so a fresh instance fails validation
 * until a name and a destination are chosen. IsValid re-runs Validate on each read, so it always
 * reflects the current field values.
 */
namespace Com.Ralvirix.Obdavia.Machine
{
    using Com.Ralvirix.Obdavia.Model.Enums;

    /// <summary>
    /// The machine connection setting.
    /// </summary>
    public class MachineConnectionSetting
    {
        public MachineConnectionSetting()
        {
            this.Destination = Destination.Unknown;
            this.DfeModel = DfeModel.TotalFlow;
            this.ExtSetting = new ExtSetting();
            this.FierySetting = new FierySetting();
            this.PrinterSetting = new PrinterSetting();
        }

        public DfeModel DfeModel { get; set; }

        public string Name { get; set; }

        public Destination Destination { get; set; }

        public ExtSetting ExtSetting { get; set; }

        public FierySetting FierySetting { get; set; }

        public PrinterSetting PrinterSetting { get; set; }

        public bool IsValid
        {
            get
            {
                return this.Validate();
            }
        }

        public bool Validate()
        {
            if (string.IsNullOrEmpty(this.Name))
            {
                return false;
            }

            if (this.Destination == Destination.Unknown)
            {
                return false;
            }

            // The external type of the selected DFE model picks the required parts. Kurofune needs
            // a host and a printer setting that may be left wholly empty, Fiery needs a host, a
            // user name and a printer host, None needs only a printer host, and any other type
            // fails. For example, a Fiery entry with a host and a user but no printer host fails.
            switch (this.DfeModel.ExternalType)
            {
                case ExternalControlType.Kurofune:
                    if (!this.ExtSetting.Validate())
                    {
                        return false;
                    }

                    if (!this.PrinterSetting.Validate(true))
                    {
                        return false;
                    }

                    break;
                case ExternalControlType.Fiery:
                    if (!this.ExtSetting.Validate())
                    {
                        return false;
                    }

                    if (!this.FierySetting.Validate())
                    {
                        return false;
                    }

                    if (!this.PrinterSetting.Validate(false))
                    {
                        return false;
                    }

                    break;
                case ExternalControlType.None:
                    if (!this.PrinterSetting.Validate(false))
                    {
                        return false;
                    }

                    break;
                default:
                    return false;
            }

            return true;
        }
    }
}
