/*
 * Holds one media's print settings as a mutable record: every public property is a bare get/set
 * over a private field, with no validation, conversion or events, so a value stays as it was last
 * assigned. Defaults come only from the field initializers. The ten registration offsets start at
 * the "not specified" sentinel, both unit fields start at millimeters, and several strings start
 * as null while others start empty.
 */
using Com.Ralvirix.Obdavia.Model.Kurofune.Constants;

using System.ComponentModel;
using System.Xml.Serialization;

namespace Com.Ralvirix.Obdavia.Model.Kurofune
{
    /// <summary>
    /// No constructor is declared, so a fresh instance carries exactly the initializer defaults
    /// below and any property can be set in any order.
    /// </summary>
    public class KurofuneMedia
    {
        
        /// <summary>
        /// Not Specified Value .
        /// </summary>
        public static readonly int PrintRegistrationNotSpecifiedValue = 999999;

        #region private field
        private string description = string.Empty;
        private bool edgeSensitive = false;
        private bool sideSensitive = false;
        private string calibrationType = string.Empty;
        /// <summary>
        /// The int sentinel 999999 widens to the double 999999.0, so an offset still equal to that
        /// value has not been assigned; assigning the sentinel later makes it look unassigned
        /// again.
        /// </summary>
        private double mediaPrintRegistrationSimplexX = PrintRegistrationNotSpecifiedValue;
        /// <summary>
        /// The offsets come in X/Y pairs for five cases (simplex, duplex front and back, tumble
        /// front and back), ten fields in all, and each pair is set independently.
        /// </summary>
        private double mediaPrintRegistrationSimplexY = PrintRegistrationNotSpecifiedValue;
        private double mediaPrintRegistrationDuplexFrontX = PrintRegistrationNotSpecifiedValue;
        private double mediaPrintRegistrationDuplexFrontY = PrintRegistrationNotSpecifiedValue;
        private double mediaPrintRegistrationDuplexBackX = PrintRegistrationNotSpecifiedValue;
        private double mediaPrintRegistrationDuplexBackY = PrintRegistrationNotSpecifiedValue;
        private double mediaPrintRegistrationTumbleFrontX = PrintRegistrationNotSpecifiedValue;
        private double mediaPrintRegistrationTumbleFrontY = PrintRegistrationNotSpecifiedValue;
        private double mediaPrintRegistrationTumbleBackX = PrintRegistrationNotSpecifiedValue;
        private double mediaPrintRegistrationTumbleBackY = PrintRegistrationNotSpecifiedValue;
        /// <summary>
        /// Only the unit is stored here, and changing it does not rescale offsets that are already
        /// stored.
        /// </summary>
        private UnitEnum printRegistrationUnit = UnitEnum.Millimeter;
        private uint mQPDataVersion;
        /// <summary>
        /// Unlike description, destination and mqpComment, which start empty, this field and
        /// vendor, trayNumber and mediaManualMode start as null, so readers must handle null for
        /// these four.
        /// </summary>
        private string mqpFileVersion = null;
        private int revision = 0;
        private string destination = string.Empty;
        private string mqpComment = string.Empty;
        private string vendor = null;
        /// <summary>
        /// Starts as a new, non-null Control, but the setter accepts null and stores whatever
        /// reference it is given, so the caller and this object share one instance.
        /// </summary>
        private Control printControl = new Control();
        /// <summary>
        /// Starts null, and the getter returns the stored array itself, so changing its elements
        /// changes this object's data without going through the setter.
        /// </summary>
        private byte[] engineParam;
        private string trayNumber = null;
        private string mediaManualMode = null;
        /// <summary>
        /// Starts at -1, while tabHeight and tabWidth start at 0.
        /// </summary>
        private double topMargin = -1;
        private double tabHeight = 0;
        private double tabWidth = 0;
        /// <summary>
        /// Separate from printRegistrationUnit, so paper sizes and registration offsets can be in
        /// different units; both default to millimeters.
        /// </summary>
        private UnitEnum paperSizeUnit = UnitEnum.Millimeter;
        private TabMethodEnum tabMethod = TabMethodEnum.None;
        #endregion

        #region public property
        public string Description
        {
            get { return description; }
            set { description = value; }
        }

        public bool EdgeSensitive
        {
            get { return edgeSensitive; }
            set { edgeSensitive = value; }
        }

        public bool SideSensitive
        {
            get { return sideSensitive; }
            set { sideSensitive = value; }
        }

        public string CalibrationType
        {
            get { return calibrationType; }
            set { calibrationType = value; }
        }

        /// <summary>
        /// Any double is accepted, including negative values and NaN; only the 999999 sentinel has
        /// a meaning given in this class.
        /// </summary>
        public double MediaPrintRegistrationSimplexX
        {
            get { return mediaPrintRegistrationSimplexX; }
            set { mediaPrintRegistrationSimplexX = value; }
        }

        public double MediaPrintRegistrationSimplexY
        {
            get { return mediaPrintRegistrationSimplexY; }
            set { mediaPrintRegistrationSimplexY = value; }
        }

        public double MediaPrintRegistrationDuplexFrontX
        {
            get { return mediaPrintRegistrationDuplexFrontX; }
            set { mediaPrintRegistrationDuplexFrontX = value; }
        }

        public double MediaPrintRegistrationDuplexFrontY
        {
            get { return mediaPrintRegistrationDuplexFrontY; }
            set { mediaPrintRegistrationDuplexFrontY = value; }
        }

        public double MediaPrintRegistrationDuplexBackX
        {
            get { return mediaPrintRegistrationDuplexBackX; }
            set { mediaPrintRegistrationDuplexBackX = value; }
        }

        public double MediaPrintRegistrationDuplexBackY
        {
            get { return mediaPrintRegistrationDuplexBackY; }
            set { mediaPrintRegistrationDuplexBackY = value; }
        }

        public double MediaPrintRegistrationTumbleFrontX
        {
            get { return mediaPrintRegistrationTumbleFrontX; }
            set { mediaPrintRegistrationTumbleFrontX = value; }
        }

        public double MediaPrintRegistrationTumbleFrontY
        {
            get { return mediaPrintRegistrationTumbleFrontY; }
            set { mediaPrintRegistrationTumbleFrontY = value; }
        }

        public double MediaPrintRegistrationTumbleBackX
        {
            get { return mediaPrintRegistrationTumbleBackX; }
            set { mediaPrintRegistrationTumbleBackX = value; }
        }

        public double MediaPrintRegistrationTumbleBackY
        {
            get { return mediaPrintRegistrationTumbleBackY; }
            set { mediaPrintRegistrationTumbleBackY = value; }
        }

        public UnitEnum PrintRegistrationUnit
        {
            get { return printRegistrationUnit; }
            set { printRegistrationUnit = value; }
        }

        /// <summary>
        /// An unsigned value, so it can never be negative; it defaults to 0 because its field has
        /// no initializer.
        /// </summary>
        public uint MQPDataVersion
        {
            get { return mQPDataVersion; }
            set { mQPDataVersion = value; }
        }

        public string MqpFileVersion
        {
            get { return mqpFileVersion; }
            set { mqpFileVersion = value; }
        }

        public int Revision
        {
            get { return revision; }
            set { revision = value; }
        }

        public string Destination
        {
            get { return destination; }
            set { destination = value; }
        }

        public string MqpComment
        {
            get { return mqpComment; }
            set { mqpComment = value; }
        }

        public string Vendor
        {
            get { return vendor; }
            set { vendor = value; }
        }

        /// <summary>
        /// Returns the live Control object, so setting properties on the result changes this
        /// media's settings directly.
        /// </summary>
        public Control PrintControl
        {
            get { return printControl; }
            set { printControl = value; }
        }

        /// <summary>
        /// Can return null until a value is assigned.
        /// </summary>
        public byte[] EngineParam
        {
            get { return engineParam; }
            set { engineParam = value; }
        }

        public string TrayNumber
        {
            get { return trayNumber; }
            set { trayNumber = value; }
        }

        public string MediaManualMode
        {
            get { return mediaManualMode; }
            set { mediaManualMode = value; }
        }

        /// <summary>
        /// The setter stores values as given, so -1 stays until a caller replaces it.
        /// </summary>
        public double TopMargin
        {
            get { return topMargin; }
            set { topMargin = value; }
        }

        public double TabHeight
        {
            get { return tabHeight; }
            set { tabHeight = value; }
        }

        public double TabWidth
        {
            get { return tabWidth; }
            set { tabWidth = value; }
        }

        /// <summary>
        /// Reassigning the unit does not convert TopMargin, TabHeight or TabWidth.
        /// </summary>
        public UnitEnum PaperSizeUnit
        {
            get { return paperSizeUnit; }
            set { paperSizeUnit = value; }
        }

        public TabMethodEnum TabMethod
        {
            get { return tabMethod; }
            set { tabMethod = value; }
        }
        #endregion
    }
}
