using Com.Ralvirix.Obdavia.Model.Enums;
using Com.Ralvirix.Obdavia.Model.Machine;
using Com.Ralvirix.Obdavia.Model.Media;

namespace Com.Ralvirix.Obdavia.Model.Common
{
    /// <summary>
    /// One test print job: the media to print on, the tray, the PDF or built-in job and the print
    /// options. Either PDFDataFilePath or InternalJobName is set, not both.
    /// </summary>
    public class PrintDataSetting
    {
        public CustomMedia MediaInfo { get; set; }

        public string TrayNumber { get; set; }

        public string DeviceId { get; set; }

        public WizardType WizardType { get; set; }

        public string OutputBinName { get; set; }

        public string PDFDataFilePath { get; set; }

        /// <summary>Name of a job stored on the device, used when no PDF is sent.</summary>
        public string InternalJobName { get; set; }

        public int NumberOfCopies { get; set; } = 1;

        /// <summary>Pages per copy, used to work out the print timeout.</summary>
        public int PaperNumber { get; set; } = 1;

        public FuserSetting FuserSetting { get; set; }

        public PrintColorSettingType PrintColor { get; set; }

        public PrintSide PrintSide { get; set; }

        public bool LongEdgeFeed { get; set; }

        public Orientation Orientation { get; set; }

        public override string ToString()
        {
            return string.Format("[Tray={0}, OutputBin={1}, Pdf={2}, Job={3}, Copies={4}, Pages={5}, Fuser={6}, Color={7}, Side={8}, LongEdgeFeed={9}, Orientation={10}, Device={11}]",
                TrayNumber, OutputBinName, PDFDataFilePath, InternalJobName, NumberOfCopies, PaperNumber, FuserSetting, PrintColor, PrintSide, LongEdgeFeed, Orientation, DeviceId);
        }
    }
}
