/*
 * Extends CustomMedia with the settings of one media type: a description, sheet side and edge
 * sensing flags, a calibration type, four feed-direction adjustments, ten print registration
 * offsets and tab-paper parameters. It gives PaperNameId real storage and ties sync state to it.
 * UpdateStateForSync copies the registration name from PrintControl into PaperNameId, and
 * IsValidStateForSync checks that they match; the Unsync pair clears the name and checks for null.
 * Copy, Equals, Parse and ToString extend the base versions, and Parse ends with
 * ResetTabInfoIfNeed so the tab values agree with the paper type. IsValid checks the description
 * length and every registration offset before deferring to the base rules.
 */
namespace Com.Ralvirix.Obdavia.Model.Media
{
    using Com.Ralvirix.Obdavia.Model.Enums;
    using Com.Ralvirix.Obdavia.Model.Machine;
    using Com.Ralvirix.Obdavia.Utility;
    using log4net;
    using System;
    using System.Runtime.Serialization;
    using System.Text;
    using System.Xml;
    using System.Xml.Linq;
    using System.Xml.Serialization;

    /// <summary>
    /// Kurofune media model
    /// </summary>
    [Serializable]
    [DataContractAttribute]
    [XmlRootAttribute("Media")]
    public class KurofuneMedia : CustomMedia
    {
        /// <summary>
        /// Define log
        /// </summary>
        private readonly static ILog log = LogManager.GetLogger(typeof(KurofuneMedia));

        /// <summary>
        /// Maximum length of the description
        /// </summary>
        private const int MaxDescriptionLength = 64;

        /// <summary>
        /// Absolute limit of the print registration values
        /// </summary>
        private const double RegistrationLimit = 152.4;

        /// <summary>
        /// Two media are the same when their PrintControl registration names are equal as strings
        /// (ordinal comparison). A null other, a null PrintControl on the other media or a null
        /// name there gives false. A null PrintControl on this instance compares null with a
        /// non-null name, which also gives false.
        /// </summary>
        public override bool IsSame(CustomMedia other)
        {
            string regisName = other?.PrintControl?.UserRegisName;
            if (regisName == null) return false;
            return PrintControl?.UserRegisName == regisName;
        }

        protected override MediaBase CreateInstanceCore()
        {
            return new KurofuneMedia();
        }

        private string _paperNameId;

        /// <summary>
        /// Media registration name
        /// </summary>
        public override string PaperNameId {
            // Backed by a field with change notification, unlike the base property that discards
            // assignments. This is what lets the base Copy and the sync methods below actually
            // keep the name.
            get { return _paperNameId; }
            set { this.SetPropertyAndNotify<string>(ref this._paperNameId, value, "PaperNameId"); }
        }

        protected override void CloneCore(MediaBase source)
        {
            this.Copy(source, true);

            KurofuneMedia src = source as KurofuneMedia;
            // Copy already set PaperNameId through this class's override; this assigns it again
            // from the source. When the source is not a KurofuneMedia, src is null and PaperNameId
            // becomes null.
            this.PaperNameId = src?.PaperNameId?.Clone() as string;
        }

        /// <summary>
        /// Print registration unit 
        /// off : Switch unit by country (default)
        /// inch : Switch to inch
        /// Millimeter : Switch to mm
        /// </summary>
        [DataMemberAttribute(Name = "print_registration_unit")]
        [XmlElement("PrintRegistrationUnit")]
        public PaperSizeUnit PrintRegistrationUnit { get; set; } = PaperSizeUnit.Millimeter;

        /// <summary>
        /// Top margin
        /// </summary>
        [DataMemberAttribute(Name = "top_margin")]
        [XmlElement("TopMargin")]
        public double TopMargin { get; set; } = -1;

        /// <summary>
        /// Tab width
        /// </summary>
        [DataMemberAttribute(Name = "tab_width")]
        [XmlElement("TabWidth")]
        public double TabWidth { get; set; } = -1;

        /// <summary>
        /// Tab height
        /// </summary>
        [DataMemberAttribute(Name = "tab_height")]
        [XmlElement("TabHeight")]
        public double TabHeight { get; set; } = -1;

        /// <summary>
        /// Tab method
        /// </summary>
        [XmlElement("TabMethod")]
        public TabMethod TabMethod { get; set; } = TabMethod.None;

        /// <summary>
        /// Leaves TopMargin, TabWidth and TabHeight at -1, TabMethod at None and the unit at
        /// Millimeter, all from the property initializers.
        /// </summary>
        public KurofuneMedia()
        {
        }

        public KurofuneMedia(CustomMedia other)
        {
            // When other is a plain CustomMedia, the Kurofune block in Copy is skipped.
            // CalibrationType is then set to the default name for the Destination in effect after
            // the base copy, and the other Kurofune values keep their initializer defaults.
            this.Copy(other, true);

            KurofuneMedia src = other as KurofuneMedia;
            // As in CloneCore, a source that is not a KurofuneMedia leaves PaperNameId null even
            // if Copy had assigned it.
            this.PaperNameId = src?.PaperNameId?.Clone() as string;
        }

        public override void Copy(MediaBase other, bool forClone = false)
        {
            // The base Copy runs first, so the CustomMedia fields, including PaperNameId through
            // the override, are set before the ones added here.
            base.Copy(other, forClone);
            var src = other as KurofuneMedia;
            // The source's values are taken only from another KurofuneMedia. For any other source
            // these fields keep their current values, and CalibrationType is reset to the name of
            // CalibrationType.Default for the current Destination.
            if(src != null)
            {
                this.Description = src.Description;
                this.EdgeSensitive = src.EdgeSensitive;
                this.SideSensitive = src.SideSensitive;
                this.CalibrationType = src.CalibrationType;
                this.FrontSideAcrossFeedDirection = src.FrontSideAcrossFeedDirection;
                this.FrontSideFeedDirection = src.FrontSideFeedDirection;
                this.BackSideAcrossFeedDirection = src.BackSideAcrossFeedDirection;
                this.BackSideFeedDirection = src.BackSideFeedDirection;
                this.MediaPrintRegistrationSimplexX = src.MediaPrintRegistrationSimplexX;
                this.MediaPrintRegistrationSimplexY = src.MediaPrintRegistrationSimplexY;
                this.MediaPrintRegistrationDuplexFrontX = src.MediaPrintRegistrationDuplexFrontX;
                this.MediaPrintRegistrationDuplexFrontY = src.MediaPrintRegistrationDuplexFrontY;
                this.MediaPrintRegistrationDuplexBackX = src.MediaPrintRegistrationDuplexBackX;
                this.MediaPrintRegistrationDuplexBackY = src.MediaPrintRegistrationDuplexBackY;
                this.MediaPrintRegistrationTumbleFrontX = src.MediaPrintRegistrationTumbleFrontX;
                this.MediaPrintRegistrationTumbleFrontY = src.MediaPrintRegistrationTumbleFrontY;
                this.MediaPrintRegistrationTumbleBackX = src.MediaPrintRegistrationTumbleBackX;
                this.MediaPrintRegistrationTumbleBackY = src.MediaPrintRegistrationTumbleBackY;
                this.PrintRegistrationUnit = src.PrintRegistrationUnit;
                this.PrintRegistrationAdvanced = src.PrintRegistrationAdvanced;
                this.TopMargin = src.TopMargin;
                this.TabWidth = src.TabWidth;
                this.TabHeight = src.TabHeight;
                this.TabMethod = src.TabMethod;
            }
            else
            {
                // Initialize for new media
                this.CalibrationType = Com.Ralvirix.Obdavia.Model.Machine.CalibrationType.Default(this.Destination).GetName();
            }
        }

        public override void Validate()
        {
            dev.Check(this.IsValid(), "KurofuneMedia", "Kurofune media in-corrected");
        }

        /// <summary>
        /// Check the same-value or not
        /// </summary>
        /// <param name="other">A KurofuneMedia instance</param>
        /// <returns>True: The same-value; False: Otherwise</returns>
        public override bool Equals(MediaBase other)
        {
            // The type is checked before the base comparison, so anything that is not a
            // KurofuneMedia is unequal. The base then compares its own fields, SynchState and the
            // normalized tray lists.
            KurofuneMedia o = other as KurofuneMedia;
            if (o == null)
            {
                return false;
            }

            bool result = base.Equals(other);
            if (!result)
            {
                return result;
            }

            // Null Description and CalibrationType are replaced with empty strings on both
            // objects. A null and an empty value therefore compare equal, and calling Equals
            // modifies both instances.
            this.Description = this.Description ?? string.Empty;
            o.Description = o.Description ?? string.Empty;
            this.CalibrationType = this.CalibrationType ?? string.Empty;
            o.CalibrationType = o.CalibrationType ?? string.Empty;
            result &= this.Description == o.Description;
            result &= this.EdgeSensitive == o.EdgeSensitive;
            result &= this.SideSensitive == o.SideSensitive;
            result &= this.CalibrationType == o.CalibrationType;
            // Registration offsets are compared as exact doubles with no tolerance. Feed-direction
            // adjustments, PrintRegistrationUnit and PrintRegistrationAdvanced are not part of
            // this comparison.
            result &= this.MediaPrintRegistrationSimplexX == o.MediaPrintRegistrationSimplexX;
            result &= this.MediaPrintRegistrationSimplexY == o.MediaPrintRegistrationSimplexY;
            result &= this.MediaPrintRegistrationDuplexFrontX == o.MediaPrintRegistrationDuplexFrontX;
            result &= this.MediaPrintRegistrationDuplexFrontY == o.MediaPrintRegistrationDuplexFrontY;
            result &= this.MediaPrintRegistrationDuplexBackX == o.MediaPrintRegistrationDuplexBackX;
            result &= this.MediaPrintRegistrationDuplexBackY == o.MediaPrintRegistrationDuplexBackY;
            result &= this.MediaPrintRegistrationTumbleFrontX == o.MediaPrintRegistrationTumbleFrontX;
            result &= this.MediaPrintRegistrationTumbleFrontY == o.MediaPrintRegistrationTumbleFrontY;
            result &= this.MediaPrintRegistrationTumbleBackX == o.MediaPrintRegistrationTumbleBackX;
            result &= this.MediaPrintRegistrationTumbleBackY == o.MediaPrintRegistrationTumbleBackY;
            // Tab geometry and method count only when both media use Tab paper. For any other pair
            // of paper types, differing tab values still compare equal.
            if (this.PrintControl.PaperType == (byte)PaperTypeCode.Tab && other.PrintControl.PaperType == (byte)PaperTypeCode.Tab)
            {
                result &= this.TopMargin == o.TopMargin;
                result &= this.TabWidth == o.TabWidth;
                result &= this.TabHeight == o.TabHeight;
                result &= this.TabMethod == o.TabMethod;
            }

            return result;
        }

        /// <summary>
        /// Check whether the media settings are valid
        /// </summary>
        /// <returns>True: Valid; False: Otherwise</returns>
        public override bool IsValid()
        {
            // Checks run in order and stop at the first failure: description length, then each
            // registration offset, then the base rules.
            log.Info("Valid Kurofune media info: Start");
            // A null or empty description passes. Up to 64 characters pass and 65 fails, with no
            // error logged for this case.
            if (!string.IsNullOrEmpty(this.Description) && this.Description.Length > MaxDescriptionLength)
            {
                return false;
            }

            // Short-circuit evaluation means only the first out-of-range offset is logged and
            // checked further.
            if (!IsRegistrationInRange(this.MediaPrintRegistrationSimplexX, "MediaPrintRegistrationSimplexX")
                || !IsRegistrationInRange(this.MediaPrintRegistrationSimplexY, "MediaPrintRegistrationSimplexY")
                || !IsRegistrationInRange(this.MediaPrintRegistrationDuplexFrontX, "MediaPrintRegistrationDuplexFrontX")
                || !IsRegistrationInRange(this.MediaPrintRegistrationDuplexFrontY, "MediaPrintRegistrationDuplexFrontY")
                || !IsRegistrationInRange(this.MediaPrintRegistrationDuplexBackX, "MediaPrintRegistrationDuplexBackX")
                || !IsRegistrationInRange(this.MediaPrintRegistrationDuplexBackY, "MediaPrintRegistrationDuplexBackY")
                || !IsRegistrationInRange(this.MediaPrintRegistrationTumbleFrontX, "MediaPrintRegistrationTumbleFrontX")
                || !IsRegistrationInRange(this.MediaPrintRegistrationTumbleFrontY, "MediaPrintRegistrationTumbleFrontY")
                || !IsRegistrationInRange(this.MediaPrintRegistrationTumbleBackX, "MediaPrintRegistrationTumbleBackX")
                || !IsRegistrationInRange(this.MediaPrintRegistrationTumbleBackY, "MediaPrintRegistrationTumbleBackY"))
            {
                return false;
            }

            // The base rules run only after the Kurofune checks pass. The finish message is logged
            // only when the base rules also pass.
            bool result = base.IsValid();
            if (result)
            {
                log.Info("Valid Kurofune media info. Finished");
            }

            return result;
        }

        /// <summary>
        /// Check a print registration value against its allowed range and log it when out of range
        /// </summary>
        /// <param name="value">Registration value</param>
        /// <param name="name">Name of the registration setting</param>
        /// <returns>True: In range; False: Otherwise</returns>
        private static bool IsRegistrationInRange(double value, string name)
        {
            // Bounds are inclusive: -152.4 and 152.4 pass, 152.5 fails. A NaN value fails neither
            // comparison and so passes.
            if (value < -RegistrationLimit || value > RegistrationLimit)
            {
                log.Error("In corrected " + name + ": " + value);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Description about the media
        /// </summary>
        [DataMemberAttribute(Name = "description")]
        [XmlElement("Description")]
        public string Description { get; set; }

        /// <summary>
        /// Representation of IsEdgeSensitive setting in sheet side/sheet edge window on Device.
        /// The value is true: Checkbox is checked; Value is false: Inverse.
        /// </summary>
        [DataMemberAttribute(Name = "edge_sensitive")]
        [XmlElement("EdgeSensitive")]
        public bool EdgeSensitive { get; set; }

        /// <summary>
        /// Representation of IsFrontSensitive setting in sheet side/sheet edge window on Device.
        /// The value is true: Checkbox is checked; Value is false: Inverse.
        /// </summary>
        [DataMemberAttribute(Name = "side_sensitive")]
        [XmlElement("SideSensitive")]
        public bool SideSensitive { get; set; }

        /// <summary>
        /// Stored as a name. Copy fills it with the Destination default when the source is not a
        /// KurofuneMedia. Parse stores an empty string when the element is missing, and Equals
        /// replaces null with an empty string.
        /// </summary>
        [DataMemberAttribute(Name = "calibration_type")]
        [XmlElement("CalibrationType")]
        public string CalibrationType { get; set; }

        /// <summary>
        /// The four feed-direction adjustments below are plain field-backed values. Copy and
        /// ToString include them, while Equals, IsValid and this class's Parse do not.
        /// </summary>
        [XmlElement("FrontSideAcrossFeedDirection")]
        public double FrontSideAcrossFeedDirection {
            get { return this.frontSideAcrossFeedDirection; }
            set { this.frontSideAcrossFeedDirection = value; }
        }

        [XmlElement("FrontSideFeedDirection")]
        public double FrontSideFeedDirection
        {
            get { return this.frontSideFeedDirection; }
            set { this.frontSideFeedDirection = value; }
        }

        [XmlElement("BackSideAcrossFeedDirection")]
        public double BackSideAcrossFeedDirection
        {
            get { return this.backSideAcrossFeedDirection; }
            set { this.backSideAcrossFeedDirection = value; }
        }

        [XmlElement("BackSideFeedDirection")]
        public double BackSideFeedDirection
        {
            get { return this.backSideFeedDirection; }
            set { this.backSideFeedDirection = value; }
        }

        private double frontSideAcrossFeedDirection;
        private double frontSideFeedDirection;
        private double backSideAcrossFeedDirection;
        private double backSideFeedDirection;

        /// <summary>
        /// The media printout registration value for simplex printing On sheet first side and across feed direction.
        ///  Range is from -152.4 to 152.4.
        /// </summary>
        [DataMemberAttribute(Name = "media_print_registration_simplex_x")]
        [XmlElement("MediaPrintRegistrationSimplexX")]
        public double MediaPrintRegistrationSimplexX
        {
            // The setter stores any value. The ±152.4 range is enforced only when IsValid calls
            // IsRegistrationInRange, and the same holds for the nine offsets below.
            get { return this.mediaPrintRegistrationSimplexX; }
            set { this.mediaPrintRegistrationSimplexX = value; }
        }

        /// <summary>
        /// The media printout registration value for simplex printing On sheet first side and feed direction.
        /// Range is from -152.4 to 152.4.
        /// </summary>
        [DataMemberAttribute(Name = "media_print_registration_simplex_y")]
        [XmlElement("MediaPrintRegistrationSimplexY")]
        public double MediaPrintRegistrationSimplexY
        {
            get { return this.mediaPrintRegistrationSimplexY; }
            set { this.mediaPrintRegistrationSimplexY = value; }
        }
        private double mediaPrintRegistrationSimplexX;
        private double mediaPrintRegistrationSimplexY;

        /// <summary>
        /// The media printout registration value for duplex printing On sheet first side and across feed direction
        /// Range is from -152.4 to 152.4.
        /// </summary>
        [DataMemberAttribute(Name = "media_print_registration_duplex_front_x")]
        [XmlElement("MediaPrintRegistrationDuplexFrontX")]
        public double MediaPrintRegistrationDuplexFrontX { get; set; }

        /// <summary>
        /// The media printout registration value for duplex printing On sheet first side and feed direction
        /// Range is from -152.4 to 152.4.
        /// </summary>
        [DataMemberAttribute(Name = "media_print_registration_duplex_front_y")]
        [XmlElement("MediaPrintRegistrationDuplexFrontY")]
        public double MediaPrintRegistrationDuplexFrontY { get; set; }

        /// <summary>
        /// The media printout registration value for duplex printing On sheet second side and across feed direction
        /// Range is from -152.4 to 152.4.
        /// </summary>
        [DataMemberAttribute(Name = "media_print_registration_duplex_back_x")]
        [XmlElement("MediaPrintRegistrationDuplexBackX")]
        public double MediaPrintRegistrationDuplexBackX { get; set; }

        /// <summary>
        /// The media printout registration value for duplex printing On sheet second side and feed direction.
        /// Range is from -152.4 to 152.4.
        /// </summary>
        [DataMemberAttribute(Name = "media_print_registration_duplex_back_y")]
        [XmlElement("MediaPrintRegistrationDuplexBackY")]
        public double MediaPrintRegistrationDuplexBackY { get; set; }

        /// <summary>
        /// The media printout registration value for tumble printing On sheet first side and across feed direction.
        /// Range is from -152.4 to 152.4.
        /// </summary>
        [DataMemberAttribute(Name = "media_print_registration_tumble_front_x")]
        [XmlElement("MediaPrintRegistrationTumbleFrontX")]
        public double MediaPrintRegistrationTumbleFrontX { get; set; }

        /// <summary>
        /// The media printout registration value for tumble printing On sheet first side and feed direction.
        /// Range is from -152.4 to 152.4.
        /// </summary>
        [DataMemberAttribute(Name = "media_print_registration_tumble_front_y")]
        [XmlElement("MediaPrintRegistrationTumbleFrontY")]
        public double MediaPrintRegistrationTumbleFrontY { get; set; }

        /// <summary>
        /// The media printout registration value for tumble printing On sheet second side and across feed direction.
        /// Range is from -152.4 to 152.4.
        /// </summary>
        [DataMemberAttribute(Name = "media_print_registration_tumble_back_x")]
        [XmlElement("MediaPrintRegistrationTumbleBackX")]
        public double MediaPrintRegistrationTumbleBackX { get; set; }

        /// <summary>
        /// The media printout registration value for tumble printing On sheet second side and feed direction.
        /// Range is from -152.4 to 152.4.
        /// </summary>
        [DataMemberAttribute(Name = "media_print_registration_tumble_back_y")]
        [XmlElement("MediaPrintRegistrationTumbleBackY")]
        public double MediaPrintRegistrationTumbleBackY { get; set; } 

        /// <summary>
        /// Copied and printed, but not compared in Equals or read by this class's Parse.
        /// </summary>
        [XmlElement("PrintRegistrationAdvanced")]
        public bool PrintRegistrationAdvanced { get; set; }

        public override void ResetTabInfoIfNeed()
        {
            // The base reset runs first. Tab fields are then normalized by paper type and
            // TabMethod, with -1 marking a tab value as unset.
            base.ResetTabInfoIfNeed();

            switch (this.PrintControl.PaperType)
            {
                // Tab paper keeps only the values its method uses. A TabMethod outside the three
                // cases below leaves every value untouched.
                case (byte)PaperTypeCode.Tab:
                    switch (this.TabMethod)
                    {
                        case TabMethod.None:
                            // With no method on tab paper, both PrintControl index fields and all
                            // three dimensions are cleared to -1.
                            PrintControl.PaperTypeIndexShiftQuality = -1;
                            PrintControl.PaperTypeIndexNumber = -1;
                            this.TabWidth = -1;
                            this.TabHeight = -1;
                            this.TopMargin = -1;
                            break;

                        // Shift uses only the index shift quality and index number, so the
                        // dimensions are cleared. A quality of 0 or less falls back to None and
                        // clears both index fields.
                        case TabMethod.Shift:
                            this.TabWidth = -1;
                            this.TabHeight = -1;
                            this.TopMargin = -1;
                            if (PrintControl.PaperTypeIndexShiftQuality <= 0)
                            {
                                this.TabMethod = TabMethod.None;
                                PrintControl.PaperTypeIndexShiftQuality = -1;
                                PrintControl.PaperTypeIndexNumber = -1;
                            }

                            break;
                        // Text on tab does not use the shift quality. It needs a positive width
                        // and height: width 10 with height 0 falls back to None and resets every
                        // tab value to -1, while with both positive TopMargin and the index number
                        // are kept.
                        case TabMethod.TextOnTab:
                            PrintControl.PaperTypeIndexShiftQuality = -1;
                            if (this.TabWidth <= 0 || this.TabHeight <= 0)
                            {
                                this.TabMethod = TabMethod.None;
                                PrintControl.PaperTypeIndexNumber = -1;
                                this.TabWidth = -1;
                                this.TabHeight = -1;
                                this.TopMargin = -1;
                            }

                            break;
                    }

                    break;
                // Any other paper type drops the tab method and dimensions but leaves the
                // PrintControl index fields as they are.
                default:
                    this.TabMethod = TabMethod.None;
                    this.TabWidth = -1;
                    this.TabHeight = -1;
                    this.TopMargin = -1;
                    break;
            }
        }

        /// <summary>
        /// Return the string representation of this object.
        /// </summary>
        /// <returns>The string</returns>
        public override string ToString()
        {
            // Same Name=value format as the base text, with doubles and enums in their default
            // string form.
            StringBuilder ret = new StringBuilder();
            //Base class
            ret.Append(base.ToString());
            ret.Append(",Description=" + this.Description);
            ret.Append(",EdgeSensitive=" + this.EdgeSensitive.ToString());
            ret.Append(",SideSensitive=" + this.SideSensitive.ToString());
            ret.Append(",CalibrationType=" + this.CalibrationType);
            ret.Append(",FrontSideAcrossFeedDirection=" + this.FrontSideAcrossFeedDirection);
            ret.Append(",FrontSideFeedDirection=" + this.FrontSideFeedDirection);
            ret.Append(",BackSideAcrossFeedDirection=" + this.BackSideAcrossFeedDirection);
            ret.Append(",BackSideFeedDirection=" + this.BackSideFeedDirection);
            ret.Append(",MediaPrintRegistrationSimplexX=" + this.MediaPrintRegistrationSimplexX);
            ret.Append(",MediaPrintRegistrationSimplexY=" + this.MediaPrintRegistrationSimplexY);
            ret.Append(",MediaPrintRegistrationDuplexFrontX=" + this.MediaPrintRegistrationDuplexFrontX);
            ret.Append(",MediaPrintRegistrationDuplexFrontY=" + this.MediaPrintRegistrationDuplexFrontY);
            ret.Append(",MediaPrintRegistrationDuplexBackX=" + this.MediaPrintRegistrationDuplexBackX);
            ret.Append(",MediaPrintRegistrationDuplexBackY=" + this.MediaPrintRegistrationDuplexBackY);
            ret.Append(",MediaPrintRegistrationTumbleFrontX=" + this.MediaPrintRegistrationTumbleFrontX);
            ret.Append(",MediaPrintRegistrationTumbleFrontY=" + this.MediaPrintRegistrationTumbleFrontY);
            ret.Append(",MediaPrintRegistrationTumbleBackX=" + this.MediaPrintRegistrationTumbleBackX);
            ret.Append(",MediaPrintRegistrationTumbleBackY=" + this.MediaPrintRegistrationTumbleBackY);
            ret.Append(",PrintRegistrationUnit=" + this.PrintRegistrationUnit);
            ret.Append(",PrintRegistrationAdvanced=" + this.PrintRegistrationAdvanced);
            ret.Append(",TopMargin=" + this.TopMargin);
            ret.Append(",TabWidth=" + this.TabWidth);
            ret.Append(",TabHeight=" + this.TabHeight);
            ret.Append(",TabMethod=" + this.TabMethod);
            return ret.ToString();
        }

        /// <summary>
        /// Parse xml node from file
        /// </summary>
        /// <param name="element">Media definition element</param>
        public override void Parse(XElement element)
        {
            base.Parse(element);
            // Missing Description or CalibrationType elements give empty strings. Missing flags
            // and offsets keep their current values, and a flag that fails to parse becomes false.
            this.Description = element.Element("Description") != null ? element.Element("Description").Value : string.Empty;
            if (element.Element("EdgeSensitive") != null)
            {
                bool p;
                bool.TryParse(element.Element("EdgeSensitive").Value, out p);
                this.EdgeSensitive = p;
            }

            if (element.Element("SideSensitive") != null)
            {
                bool p;
                bool.TryParse(element.Element("SideSensitive").Value, out p);
                this.SideSensitive = p;
            }

            this.CalibrationType = element.Element("CalibrationType") != null ? element.Element("CalibrationType").Value : string.Empty;
            if (element.Element("MediaPrintRegistrationSimplexX") != null)
            {
                double p;
                // The TryParse result is not checked; p is assigned whatever
                // ConvertDouble.TryParse leaves in it. The nine blocks below follow the same
                // pattern.
                ConvertDouble.TryParse(element.Element("MediaPrintRegistrationSimplexX").Value, out p);
                this.MediaPrintRegistrationSimplexX = p;
            }

            if (element.Element("MediaPrintRegistrationSimplexY") != null)
            {
                double p;
                ConvertDouble.TryParse(element.Element("MediaPrintRegistrationSimplexY").Value, out p);
                this.MediaPrintRegistrationSimplexY = p;
            }

            if (element.Element("MediaPrintRegistrationDuplexFrontX") != null)
            {
                double p;
                ConvertDouble.TryParse(element.Element("MediaPrintRegistrationDuplexFrontX").Value, out p);
                this.MediaPrintRegistrationDuplexFrontX = p;
            }

            if (element.Element("MediaPrintRegistrationDuplexFrontY") != null)
            {
                double p;
                ConvertDouble.TryParse(element.Element("MediaPrintRegistrationDuplexFrontY").Value, out p);
                this.MediaPrintRegistrationDuplexFrontY = p;
            }

            if (element.Element("MediaPrintRegistrationDuplexBackX") != null)
            {
                double p;
                ConvertDouble.TryParse(element.Element("MediaPrintRegistrationDuplexBackX").Value, out p);
                this.MediaPrintRegistrationDuplexBackX = p;
            }

            if (element.Element("MediaPrintRegistrationDuplexBackY") != null)
            {
                double p;
                ConvertDouble.TryParse(element.Element("MediaPrintRegistrationDuplexBackY").Value, out p);
                this.MediaPrintRegistrationDuplexBackY = p;
            }

            if (element.Element("MediaPrintRegistrationTumbleFrontX") != null)
            {
                double p;
                ConvertDouble.TryParse(element.Element("MediaPrintRegistrationTumbleFrontX").Value, out p);
                this.MediaPrintRegistrationTumbleFrontX = p;
            }

            if (element.Element("MediaPrintRegistrationTumbleFrontY") != null)
            {
                double p;
                ConvertDouble.TryParse(element.Element("MediaPrintRegistrationTumbleFrontY").Value, out p);
                this.MediaPrintRegistrationTumbleFrontY = p;
            }

            if (element.Element("MediaPrintRegistrationTumbleBackX") != null)
            {
                double p;
                ConvertDouble.TryParse(element.Element("MediaPrintRegistrationTumbleBackX").Value, out p);
                this.MediaPrintRegistrationTumbleBackX = p;
            }

            if (element.Element("MediaPrintRegistrationTumbleBackY") != null)
            {
                double p;
                ConvertDouble.TryParse(element.Element("MediaPrintRegistrationTumbleBackY").Value, out p);
                this.MediaPrintRegistrationTumbleBackY = p;
            }

            // Runs after every field has been read, so TabMethod and the tab values are normalized
            // against the paper type, even though this Parse reads none of the tab elements
            // itself.
            this.ResetTabInfoIfNeed();
        }

        public override bool CanChangeRegistrationName()
        {
            // The registration name of this media type may always be changed.
            return true;
        }

        public override bool IsValidStateForUnsync()
        {
            // Unsync is valid exactly when PaperNameId is null, which is the state
            // UpdateStateForUnsync leaves behind.
            if (PaperNameId == null)
            {
                return true;
            }
            return false;
        }

        public override bool IsValidStateForSync()
        {
            // Sync is valid when PaperNameId equals PrintControl.UserRegisName, including when
            // both are null. UpdateStateForSync produces that state.
            if (this.PrintControl.UserRegisName == this.PaperNameId)
            {
                return true;
            }
            return false;
        }

        public override void UpdateStateForUnsync()
        {
            // Clearing the name through the notifying setter makes IsValidStateForUnsync true and
            // IsValidStateForSync true only if the registration name is also null.
            PaperNameId = null;
        }

        public override void UpdateStateForSync()
        {
            // Copies the current registration name, so a later rename in PrintControl makes
            // IsValidStateForSync false until this runs again.
            PaperNameId = this.PrintControl.UserRegisName;
        }
    }
}
