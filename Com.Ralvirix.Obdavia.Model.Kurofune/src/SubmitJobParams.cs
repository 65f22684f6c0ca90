/*
 * Input bundle for SerializeSubmitJobRequestParams, together with the FuserSettingType and
 * Orientation enums it uses. Every property is a plain get/set pair except NumberOfCopies, which
 * starts at 1 and ignores values below 1.
 */
using Com.Ralvirix.Obdavia.Model.Kurofune.Constants;

namespace Com.Ralvirix.Obdavia.Model.Kurofune
{
    public enum FuserSettingType
    {
        /// <summary>
        /// The explicit 0 makes FSS_NOT_SET the value of an unset FuserAttributeType.
        /// </summary>
        FSS_NOT_SET = 0,
        FSS_HIGH_QUALITY = 1,
        FSS_STANDARD = 2,
    }

    public enum Orientation
    {
        /// <summary>
        /// Portrait is first, so an unset Orientation is Portrait.
        /// </summary>
        Portrait,
        Landscape
    }

    public class SubmitJobParams
    {
        private Orientation _orientation;
        public Orientation Orientation
        {
            get { return _orientation; }
            set { _orientation = value; }
        }

        /// <summary>
        /// Defaults to OBDAVIASavedChart, the first member.
        /// </summary>
        private KurofunePrintKind _printKind;
        public KurofunePrintKind PrintKind
        {
            get { return _printKind; }
            set { _printKind = value; }
        }

        private string _trayNumber;
        public string TrayNumber
        {
            get { return _trayNumber; }
            set { _trayNumber = value; }
        }

        /// <summary>
        /// An int with no range check, unlike NumberOfCopies; defaults to 0.
        /// </summary>
        private int _paperNumber;
        public int PaperNumber
        {
            get { return _paperNumber; }
            set { _paperNumber = value; }
        }

        private string _senderId;
        public string SenderId
        {
            get { return _senderId; }
            set { _senderId = value; }
        }

        private string _contentId;
        public string ContentId
        {
            get { return _contentId; }
            set { _contentId = value; }
        }

        private FuserSettingType _fuserAttrType;
        public FuserSettingType FuserAttributeType
        {
            get { return _fuserAttrType; }
            set { _fuserAttrType = value; }
        }

        private string _internalJobName;
        public string InternalJobName
        {
            get { return _internalJobName; }
            set { _internalJobName = value; }
        }

        /// <summary>
        /// The field and the property have different names but hold one bool, which is false by
        /// default.
        /// </summary>
        private bool _monoPrint;
        public bool WhiteBlackColorMode
        {
            get { return _monoPrint; }
            set { _monoPrint = value; }
        }

        /// <summary>
        /// Defaults to OneSide, not NotSet.
        /// </summary>
        private PrintSideMode _printSide;
        public PrintSideMode PrintSide
        {
            get { return _printSide; }
            set { _printSide = value; }
        }

        /// <summary>
        /// Starts at 1, and the setter never stores less, so the property never reports fewer than
        /// one copy.
        /// </summary>
        private int numberOfCopies = 1;
        public int NumberOfCopies
        {
            get { return numberOfCopies; }
            // Values below 1 are dropped silently. For example, setting 0 or -3 keeps the previous
            // count, whether that is 1 or an earlier 5, and no exception is thrown.
            set
            {
                if (value >= 1)
                {
                    numberOfCopies = value;
                }
            }
        }

        private string _deviceUUID;
        public string DeviceUUID
        {
            get { return _deviceUUID; }
            set { _deviceUUID = value; }
        }

        /// <summary>
        /// PaperCatalog holds a name as text and CatalogInfo holds a full KurofuneMedia; nothing
        /// here keeps the two in step.
        /// </summary>
        private string _paperCatalog;
        public string PaperCatalog
        {
            get { return _paperCatalog; }
            set { _paperCatalog = value; }
        }

        private KurofuneMedia _catalogInfo;
        public KurofuneMedia CatalogInfo
        {
            get { return _catalogInfo; }
            set { _catalogInfo = value; }
        }

        private string _OutputBinName;
        public string OutputBinName
        {
            get { return _OutputBinName; }
            set { _OutputBinName = value; }
        }

        private bool _longEdgeFeed;
        public bool LongEdgeFeed
        {
            get { return _longEdgeFeed; }
            set { _longEdgeFeed = value; }
        }
    }
}
