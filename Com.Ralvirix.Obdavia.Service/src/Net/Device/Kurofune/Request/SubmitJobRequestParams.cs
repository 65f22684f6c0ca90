using Com.Ralvirix.Obdavia.Model.Enums;
using Com.Ralvirix.Obdavia.Model.Kurofune;
using Com.Ralvirix.Obdavia.Model.Media;
using Com.Ralvirix.Obdavia.Service.Machine;
using Com.Ralvirix.Obdavia.Utility.Constants;
using Constants = Com.Ralvirix.Obdavia.Model.Kurofune.Constants;
using KurofuneMedia = Com.Ralvirix.Obdavia.Model.Media.KurofuneMedia;

namespace Com.Ralvirix.Obdavia.Service.Net.Device.Kurofune.Request
{
    /// <summary>
    /// This class is request params of draft submit.
    /// </summary>
    public class SubmitJobRequestParams : KurofunePostRequestBaseParams
    {
        /// <summary>
        /// Get or set whether or not to fuse print.
        /// </summary>
        public Constants.KurofunePrintKind PrintKind { get; set; }
        /// <summary>
        /// Get or set print data file path.
        /// </summary>
        public string PrintDataFilePath { get; set; }
        /// <summary>
        /// Get or set tray number.
        /// </summary>
        public string TrayNumber { get; set; }
        /// <summary>
        /// Get or set fuser attribute type.
        /// </summary>
        public FuserSettingType FuserAttributeType { get; set; }
        /// <summary>
        /// Get sender id.
        /// </summary>
        public string SenderId { get; private set; }
        /// <summary>
        /// Get content id.
        /// </summary>
        public string ContentId { get; private set; }
        /// <summary>
        /// Get or set number of paper.
        /// </summary>
        public int PaperNumber { get; set; }
        /// <summary>
        /// Get or set print color.
        /// </summary>
        public PrintColorSettingType PrintColor { get; set; }
        /// <summary>
        /// Gets or sets job name.
        /// </summary>
        public string InternalJobName { get; internal set; }
        /// <summary>
        /// Gets or sets print side.
        /// </summary>
        public Constants.PrintSideMode PrintSide { get; internal set; }
        /// <summary>
        /// Gets or sets number of copies.
        /// </summary>
        public int NumberOfCopies { get; internal set; }
        /// <summary>
        /// Gets or sets media data.
        /// </summary>
        public KurofuneMedia Media { get; internal set; }
        /// <summary>
        /// Gets or sets device UUID.
        /// </summary>
        public string DeviceUUID { get; internal set; }
        /// <summary>
        /// Gets or sets output bin name.
        /// </summary>
        public string OutputBinName { get; internal set; }
        /// <summary>
        /// Gets or sets whether or not to use long edge feed.
        /// </summary>
        public bool LongEdgeFeed { get; internal set; }
        /// <summary>
        /// Gets or sets print orientation.
        /// </summary>
        public Orientation Orientation { get; internal set; }
        /// <summary>
        /// Gets or sets wizard type executed by user.
        /// </summary>
        public WizardType WizardType { get; internal set; }

        /// <summary>
        /// SubmitJobRequestParams constructor
        /// </summary>
        /// <param name="senderId">Sender id.</param>
        /// <param name="contentId">Content id.</param>
        public SubmitJobRequestParams(ITFPSConnectorWrapper connector, string senderId, string contentId, bool isPdf)
            : base(connector)
        {
            // Sender and content ids are fixed at construction and cannot be changed afterwards;
            // the print settings below are filled in after the object is built.
            this.SenderId = senderId;
            this.ContentId = contentId;
            // The job is sent as a multipart body, so the content type is set here rather than
            // left to the base class.
            this.ContentType = Utility.Constants.HttpRequestConstants.MultiPartContentType;
            // A PDF job goes to the "/Totalflow" subdirectory under the base directory; any other
            // job keeps the base directory unchanged.
            _directory = isPdf ? _directory + "/Totalflow" : _directory;
        }

        /// <summary>
        /// The request body is produced by the connector passed to the constructor, so
        /// serialization follows whatever that connector does with these properties.
        /// </summary>
        public override System.IO.Stream GetRequestContentStream()
        {
            return tfpsConnector.SerializeSubmitJobRequestParams(this);
        }
    }
}
