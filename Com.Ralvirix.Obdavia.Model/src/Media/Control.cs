/*
 * Holds one media (paper) setting record and moves it between forms: it is built empty, from an
 * XElement, or as a copy, and it is written back through XmlSerializer or the data-contract
 * attributes. Most setters route through SetPropertyAndNotify from ModelBase, while Version, the
 * three encodings, SettingStateInfo, the management version byte, MosesParam and the three MQP
 * ranks are plain auto-properties. IsValid checks field ranges in a fixed order, stops at the
 * first failure and logs through the shared static logger. Equals compares the whole record,
 * ComparePaperSettings only the physical paper fields, and Copy feeds both Clone and the private
 * copy constructor.
 */
using Com.Ralvirix.Obdavia.Model.Common;
using Com.Ralvirix.Obdavia.Model.Enums;
using Com.Ralvirix.Obdavia.Utility;
using Com.Ralvirix.Obdavia.Utility.Constants;
using Com.Ralvirix.Obdavia.Utility.Helper;
using log4net;
using System;
using System.Reflection;
using System.Runtime.Serialization;
using System.Text;
using System.Xml.Linq;
using System.Xml.Serialization;

namespace Com.Ralvirix.Obdavia.Model.Media
{
    /// <summary>
    /// Class Media Control info.
    /// </summary>
    [Serializable, DataContract, XmlRoot("MediaControl")]
    public class Control : ModelBase, IEquatable<Control>
    {
        /// <summary>
        /// The backing fields in this group have no initializer, so a new instance starts with
        /// false, 0 or 0.0. The fields declared beside their properties below set their own
        /// starting values, such as PaperWeight 1, PaperTypeIndexNumber -1 and PaperSizeCode 255.
        /// </summary>
        private bool _useThickness;
        private int _thichness;
        private byte _paperType;
        private byte _paperCoated;
        private bool _texturesSetting;
        private bool _punched;
        private byte _color;
        private double _paperSizeUnknownMain;
        private double _paperSizeUnknownVertical;
        private bool _twoSidedPrinting;
        private bool _paperAutoSelect;

        /// <summary>
        /// Copies each stored setting from other onto this instance through the public setters, so
        /// properties backed by SetPropertyAndNotify go through it. FeedOrientation is computed
        /// from the two size values and needs no copy. A null other throws NullReferenceException
        /// on the first assignment. A new stored property must be added here too, or Clone will
        /// drop it.
        /// </summary>
        public virtual void Copy(Control other)
        {
            this.Version = other.Version;
            this.MediaName = other.MediaName;
            this.MediaNameEncoding = other.MediaNameEncoding;
            this.MakerName = other.MakerName;
            this.MakerNameEncoding = other.MakerNameEncoding;
            this.UserRegisName = other.UserRegisName;
            this.UserRegistrationNameEncoding = other.UserRegistrationNameEncoding;
            this.PaperWeight = other.PaperWeight;
            this.UseThickness = other.UseThickness;
            this.Thickness = other.Thickness;
            this.PaperTypeIndexNumber = other.PaperTypeIndexNumber;
            this.PaperTypeIndexShiftQuality = other.PaperTypeIndexShiftQuality;
            this.PaperType = other.PaperType;
            this.PaperCoated = other.PaperCoated;
            this.TexturesSetting = other.TexturesSetting;
            this.Punched = other.Punched;
            this.Color = other.Color;
            this.PaperSizeCode = other.PaperSizeCode;
            this.PaperSizeUnknownMain = other.PaperSizeUnknownMain;
            this.PaperSizeUnknownVertical = other.PaperSizeUnknownVertical;
            this.SettingStateInfo = other.SettingStateInfo;
            this.MqpEvaluationResultsManagementVersion = other.MqpEvaluationResultsManagementVersion;
            this.TwoSidedPrinting = other.TwoSidedPrinting;
            this.PaperAutoSelect = other.PaperAutoSelect;
            this.PaperSeriaNumber = other.PaperSeriaNumber;
            // MosesParam travels through its Base64 form. Convert.FromBase64String returns a new
            // array, so this instance never shares other's byte array. A null array stays null.
            this.MosesParamBase64String = other.MosesParamBase64String;
            this.MQPRank4st = other.MQPRank4st;
            this.MQPRank5stClear = other.MQPRank5stClear;
            this.MQPRank5stWhite = other.MQPRank5stWhite;
        }

        /// <summary>
        /// Version
        /// </summary>
        [XmlElement("Version")]
        public int Version { get; set; } = 1;

        /// <summary>
        /// Media Name
        /// </summary>
        private string _mediaName = string.Empty;
        /// <summary>
        /// Version and the three encoding properties carry only XmlElement, so they appear in XML
        /// but a DataContractSerializer skips them. Properties marked DataMember use the snake_case
        /// names given in their attributes.
        /// </summary>
        [DataMember(Name = "media_name"), XmlElement("MediaName")]
        public string MediaName
        {
            get { return this._mediaName; }
            set { this.SetPropertyAndNotify(ref _mediaName, value, nameof(this.MediaName)); }
        }

        /// <summary>
        /// Media Name Encoding
        /// </summary>
        [XmlElement("MediaNameEncoding")]
        public CharacterCodeConstantsType MediaNameEncoding { get; set; }

        /// <summary>
        /// maker name
        /// </summary>
        private string _makerName = string.Empty;
        [DataMember(Name = "maker_name"), XmlElement("MakerName")]
        public string MakerName
        {
            get { return this._makerName; }
            set { this.SetPropertyAndNotify(ref _makerName, value, nameof(this.MakerName)); }
        }

        /// <summary>
        /// maker name encoding
        /// </summary>
        [XmlElement("MakerNameEncoding")]
        public CharacterCodeConstantsType MakerNameEncoding { get; set; }

        /// <summary>
        /// user regis name
        /// </summary>
        private string _userRegisName = string.Empty;
        [DataMember(Name = "user_regis_name"), XmlElement("UserRegisName")]
        public string UserRegisName
        {
            get { return this._userRegisName; }
            set { this.SetPropertyAndNotify(ref _userRegisName, value, nameof(this.UserRegisName)); }
        }

        /// <summary>
        /// user regis name encoding
        /// </summary>
        [XmlElement("UserRegistrationNameEncoding")]
        public CharacterCodeConstantsType UserRegistrationNameEncoding { get; set; }

        /// <summary>
        /// Check Use or not use Thickness
        /// </summary>
        [XmlElement("UseThickness")]
        [DataMember(Name = "use_thickness")]
        public bool UseThickness
        {
            get { return this._useThickness; }
            set { this.SetPropertyAndNotify(ref _useThickness, value, nameof(this.UseThickness)); }
        }

        /// <summary>
        /// Thickness
        /// </summary>
        [XmlElement("Thickness")]
        [DataMember(Name = "thickness")]
        public int Thickness
        {
            // Read by IsValid, Equals and ComparePaperSettings. The XElement constructor sets it
            // to 0 when its element is missing.
            get { return this._thichness; }
            set { this.SetPropertyAndNotify(ref _thichness, value, nameof(this.Thickness)); }
        }

        /// <summary>
        /// WeightGrsqm
        /// </summary>
        private uint _paperWeight = 1;
        /// <summary>
        /// Starts at 1. IsValid casts the value to PaperWeightCode and requires
        /// PaperWeightName.IsDefined to accept it.
        /// </summary>
        [DataMember(Name = "paper_weight"), XmlElement("PaperWeight")]
        public uint PaperWeight
        {
            get { return this._paperWeight; }
            set { this.SetPropertyAndNotify(ref _paperWeight, value, nameof(this.PaperWeight)); }
        }

        /// <summary>
        /// PaperTypeIndexNumber
        /// </summary>
        private int _paperTypeIndexNumber = -1;
        /// <summary>
        /// Starts at -1, which IsValid accepts because its allowed range is -1 through 255. Equals
        /// compares it only when PaperType is the Tab code.
        /// </summary>
        [DataMember(Name = "paper_type_index_number"), XmlElement("PaperTypeIndexNumber")]
        public int PaperTypeIndexNumber
        {
            get { return this._paperTypeIndexNumber; }
            set { this.SetPropertyAndNotify(ref _paperTypeIndexNumber, value, nameof(this.PaperTypeIndexNumber)); }
        }

        /// <summary>
        /// PaperTypeShiftQuality
        /// </summary>
        private double _paperTypeIndexShiftQuality = -1;
        /// <summary>
        /// Starts at -1. Like PaperTypeIndexNumber, Equals compares it only when PaperType is the
        /// Tab code.
        /// </summary>
        [DataMember(Name = "paper_type_index_shift_quality"), XmlElement("PaperTypeIndexShiftQuality")]
        public double PaperTypeIndexShiftQuality
        {
            get { return this._paperTypeIndexShiftQuality; }
            set { this.SetPropertyAndNotify(ref _paperTypeIndexShiftQuality, value, nameof(this.PaperTypeIndexShiftQuality)); }
        }

        /// <summary>
        /// [Android only] PaperType
        /// </summary>
        [DataMember(Name = "paper_type"), XmlElement("PaperType")]
        public byte PaperType
        {
            get { return this._paperType; }
            set { this.SetPropertyAndNotify(ref _paperType, value, nameof(this.PaperType)); }
        }

        /// <summary>
        /// [Android only] PaperCoated
        /// </summary>
        [DataMember(Name = "paper_coated"), XmlElement("PaperCoated")]
        public byte PaperCoated
        {
            get { return this._paperCoated; }
            set { this.SetPropertyAndNotify(ref _paperCoated, value, nameof(this.PaperCoated)); }
        }

        /// <summary>
        /// [Android only] Textures Setting.
        /// </summary>
        [DataMember(Name = "textures_setting"), XmlElement("TexturesSetting")]
        public bool TexturesSetting
        {
            get { return this._texturesSetting; }
            set { this.SetPropertyAndNotify(ref _texturesSetting, value, nameof(this.TexturesSetting)); }
        }

        /// <summary>
        /// [Android only] Punched.
        /// </summary>
        [DataMember(Name = "punched"), XmlElement("Punched")]
        public bool Punched
        {
            get { return this._punched; }
            set { this.SetPropertyAndNotify(ref _punched, value, nameof(this.Punched)); }
        }

        /// <summary>
        /// [Android only] Color
        /// </summary>
        [DataMember(Name = "color"), XmlElement("Color")]
        public byte Color
        {
            get { return this._color; }
            set { this.SetPropertyAndNotify(ref _color, value, nameof(this.Color)); }
        }
        
        /// <summary>
        /// PaperSizeCode
        /// </summary>
        private uint _PaperSizeCode = 255;
        /// <summary>
        /// Starts at 255. IsValid casts the value to PaperSize and requires
        /// PaperSizeConversion.IsDefined to accept it.
        /// </summary>
        [DataMember(Name = "paper_size_code"), XmlElement("PaperSizeCode")]
        public uint PaperSizeCode
        {
            get { return this._PaperSizeCode; }
            set { this.SetPropertyAndNotify(ref _PaperSizeCode, value, nameof(this.PaperSizeCode)); }
        }

        /// <summary>
        /// Paper size TIFF Y Resolution (unit: 1/600 inch)
        /// </summary>
        [DataMember(Name = "paper_size_unknown_main"), XmlElement("PaperSizeUnknownMain")]
        public double PaperSizeUnknownMain
        {
            // IsValid accepts 0 through 12600 for this and for PaperSizeUnknownVertical.
            // FeedOrientation compares the two.
            get { return this._paperSizeUnknownMain; }
            set { this.SetPropertyAndNotify(ref _paperSizeUnknownMain, value, nameof(this.PaperSizeUnknownMain)); }
        }

        /// <summary>
        /// Paper size TIFF X Resoluiton (unit: 1/600 inch)
        /// </summary>
        [DataMember(Name = "paper_size_unknown_vertical"), XmlElement("PaperSizeUnknownVertical")]
        public double PaperSizeUnknownVertical
        {
            get { return this._paperSizeUnknownVertical; }
            set { this.SetPropertyAndNotify(ref _paperSizeUnknownVertical, value, nameof(this.PaperSizeUnknownVertical)); }
        }
        /// <summary>
        /// Feed Orientation
        /// </summary>
        public PaperFeedOrientation FeedOrientation
        {
            get
            {
                // Only a main size strictly greater than the vertical size gives SEF, so equal
                // values fall to LEF. For example, main 7000 with vertical 4960 gives SEF, and
                // 4960 with 4960 gives LEF. The property has no setter and no DataMember, so
                // neither serializer writes it.
                if (this.PaperSizeUnknownMain > this.PaperSizeUnknownVertical)
                {
                    return PaperFeedOrientation.SEF;
                }
                else
                {
                    return PaperFeedOrientation.LEF;
                }
            }
        }

        /// <summary>
        /// Setting State Info
        /// </summary>
        [DataMember(Name = "setting_state_info"), XmlElement("SettingStateInfo")]
        public byte SettingStateInfo { get; set; }

        /// <summary>
        /// manage version
        /// </summary>
        [DataMember(Name = "mqp_evaluation_results_management_version"), XmlElement("MQPEvaluationResultsManagementVersion")]
        public byte MqpEvaluationResultsManagementVersion { get; set; }

        /// <summary>
        /// TwoSidedPrinting
        /// </summary>
        [DataMember(Name = "two_sided_printing"), XmlElement("TwoSidedPrinting")]
        public bool TwoSidedPrinting
        {
            get { return this._twoSidedPrinting; }
            set { this.SetPropertyAndNotify(ref _twoSidedPrinting, value, nameof(this.TwoSidedPrinting)); }
        }

        /// <summary>
        /// PaperAutoSelect
        /// </summary>
        [DataMember(Name = "paper_auto_select"), XmlElement("PaperAutoSelect")]
        public bool PaperAutoSelect
        {
            get { return this._paperAutoSelect; }
            set { this.SetPropertyAndNotify(ref _paperAutoSelect, value, nameof(this.PaperAutoSelect)); }
        }
        /// <summary>
        /// PaperSeriaNumber
        /// </summary>
        private string _paperSerialNumber = string.Empty;
        [DataMember(Name = "paper_seria_number"), XmlElement("PaperSeriaNumber")]
        public string PaperSeriaNumber
        {
            get { return this._paperSerialNumber; }
            set { this.SetPropertyAndNotify(ref _paperSerialNumber, value, nameof(this.PaperSeriaNumber)); }
        }
        /// <summary>
        /// Emer4
        /// </summary>
        [DataMember(Name = "moses_param"), XmlElement("MosesParam")]
        public string MosesParamBase64String
        {
            get
            {
                if (MosesParam != null)
                {
                    // The default 60-byte array encodes to 80 Base64 characters (60 / 3 × 4). Both
                    // serializers write this string rather than the array, since MosesParam is
                    // XmlIgnore and has no DataMember.
                    return Convert.ToBase64String(MosesParam);
                }
                else
                {
                    return null;
                }
            }
            set
            {
                // Null clears the array. Any non-null text must be valid Base64, or
                // Convert.FromBase64String throws FormatException, which then propagates out of
                // Copy and the XElement constructor.
                MosesParam = value == null ? null : Convert.FromBase64String(value);
            }
        }
        /// <summary>
        /// Emer4
        /// </summary>
        [XmlIgnore]
        public byte[] MosesParam { get; set; } = new byte[60];
        /// <summary>
        /// MQPRank4st
        /// </summary>
        [DataMember(Name = "mqp_rank_4st"), XmlElement("MQPRank4st")]
        public MqpRank MQPRank4st { get; set; }

        /// <summary>
        /// mqprank5stClear
        /// </summary>
        [DataMember(Name = "mqp_rank_5st_clear"), XmlElement("MQPRank5stClear")]
        public MqpRank MQPRank5stClear { get; set; }

        /// <summary>
        /// mqprank5stWhite
        /// </summary>
        [DataMember(Name = "mqp_rank_5st_white"), XmlElement("MQPRank5stWhite")]
        public MqpRank MQPRank5stWhite { get; set; }

        /// <summary>
        /// Check valid data.
        /// </summary>
        /// <returns></returns>
        public bool IsValid(MachineType machineType = MachineType.AndromedaP1)
        {
            // The method returns false at the first failing check, so only that field's error is
            // logged. The three encoding checks only log and never cause false. machineType
            // defaults to AndromedaP1 and affects only the MediaName length limit.
            log.Info("Valid Media control info: Start");
            //check UserRegisName min max
			int userRegisNameLength = CommonUtils.GetStringLength(this.UserRegisName);
			//if no data or not input utf-8 code
            if (userRegisNameLength <= 0 || userRegisNameLength > 38)
            {
                // An empty name fails here, as does one longer than 38 as counted by
                // CommonUtils.GetStringLength.
                log.Error("UserRegisName incorrect: " + this.UserRegisName);
                return false;
            }

            //check MediaName
            if(machineType == MachineType.AndromedaP1 || machineType == MachineType.TaurusC2 || machineType == MachineType.TaurusP2)
            {
                // AndromedaP1, TaurusC2 and TaurusP2 allow at most 70 characters, and AndromedaP2,
                // TaurusC3 and TaurusP3 allow 122 below. Any other machine type skips the
                // MediaName length check entirely.
                if(CommonUtils.GetStringLength(this.MediaName) > 70)
                {
                    log.Error("MediaName incorrect: " + this.MediaName);
                    return false;
                }
            }
            if (machineType == MachineType.AndromedaP2 || machineType == MachineType.TaurusC3 || machineType == MachineType.TaurusP3)
            {
                if (CommonUtils.GetStringLength(this.MediaName) > 122)
                {
                    log.Error("MediaName incorrect: " + this.MediaName);
                    return false;
                }
            }

			//check MediaNameEncoding
			//@20180817 TFS #69241 : 【機能】編集禁止項目に「文字データの種別」が含まれているため、不定値になることを許可するため、[log]に変更する。
			if (!this.MediaNameEncoding.IsDefined())
            {
                // Logged only: an undefined encoding value does not make the record invalid. The
                // same holds for the maker and user-registration encodings below.
                log.Error($"{nameof(this.MediaNameEncoding)} is incorrect: {this.MediaNameEncoding}");
            }


            //check MakerName
            if (CommonUtils.GetStringLength(this.MakerName) > 50)
            {
                // MakerName may be empty; only a length above 50 fails.
                log.Error("MakerName incorrect: " + this.MakerName);
                return false;
            }

            //check MakerNameEncoding
            //@20180817 TFS #69241 : 【機能】編集禁止項目に「文字データの種別」が含まれているため、不定値になることを許可するため、[log]に変更する。
            if (!this.MakerNameEncoding.IsDefined())
            {
                log.Error($"{nameof(this.MakerNameEncoding)} is incorrect: {this.MakerNameEncoding}");
            }

            //check UserRegistrationNameEncoding
            //@20180817 TFS #69241 : 【機能】編集禁止項目に「文字データの種別」が含まれているため、不定値になることを許可するため、[log]に変更する。
            if (!this.UserRegistrationNameEncoding.IsDefined())
            {
                log.Error($"{nameof(this.UserRegistrationNameEncoding)} is incorrect: {this.UserRegistrationNameEncoding}");
            }


            //check Paper weight value
            if (!PaperWeightName.IsDefined((PaperWeightCode)this.PaperWeight))
            {
                // The raw uint is cast to PaperWeightCode before the lookup, so any number the
                // helper does not recognize fails, including values beyond the enum's members.
                log.Error("PaperWeight incorrect: " + this.PaperWeight);
                return false;
            }

            if (this.Thickness != 0)
            {
                // A thickness of 0 skips the range test. Otherwise only 50 through 600 pass: for
                // example, 40 fails and 50 passes.
                if (this.Thickness < 50 || this.Thickness > 600)
                {
                    log.Error("Thickness incorrect: " + this.Thickness);
                    return false;
                }
            }
            // The lowest accepted value, -1, matches the field's initial value, so a new instance
            // passes this check.
            if(this.PaperTypeIndexNumber < -1 || this.PaperTypeIndexNumber > 255)
            {
                log.Error("PaperTypeIndexNumber incorrect: " + this.PaperTypeIndexNumber);
                return false;
            }
            if (this.PaperTypeIndexShiftQuality < -1 || this.PaperTypeIndexNumber > 255)
            {
                log.Error("PaperTypeIndexShiftQuality incorrect: " + this.PaperTypeIndexShiftQuality);
                return false;
            }
            //check PaperType value
            if (!PaperTypeCodeTypeName.IsDefined((PaperTypeCode)this.PaperType))
            {
                // The byte is cast to PaperTypeCode and must pass PaperTypeCodeTypeName.IsDefined.
                log.Error("PaperType incorrect: " + this.PaperType);
                return false;
            }

            //check PaperCoated value
            if (this.PaperCoated < 0 || this.PaperCoated > 3)
            {
                // Only coated codes 0 through 3 are accepted.
                log.Error("PaperCoated incorrect: " + this.PaperCoated);
                return false;
            }

            //check Color value
            if (this.Color < 0 || this.Color > 26 || (this.Color > 11 && this.Color < 25))
            {
                // Accepted colors are 0–11 and 25–26. For example, 11 and 25 pass, while 12, 24
                // and 27 fail.
                log.Error("Color incorrect: " + this.Color);
                return false;
            }

            //check PaperSizeCode
            if (!PaperSizeConversion.IsDefined((PaperSize)this.PaperSizeCode))
            {
                log.Error("PaperSizeCode incorrect: " + this.PaperSizeCode);
                return false;
            }

            //check SettingStateInfo
            if (this.SettingStateInfo < 0 || this.SettingStateInfo > 2)
            {
                // SettingStateInfo accepts 0 through 2, and the management version byte checked
                // next accepts 0 through 99.
                log.Error("SettingStateInfo incorrect: " + this.SettingStateInfo);
                return false;
            }

            //check MqpEvaluationResultsManagementVersion
            if (this.MqpEvaluationResultsManagementVersion < 0 || this.MqpEvaluationResultsManagementVersion > 99)
            {
                log.Error("SettingStateInfo incorrect : " + this.MqpEvaluationResultsManagementVersion);
                return false;
            }

            //check MosesParam vlue
            if (MosesParam != null && MosesParam.Length > 60)
            {
                // A null array passes, and so does any array of 60 bytes or fewer. Only a longer
                // array fails, such as one set through a longer Base64 string.
                log.Error("MosesParam incorrect: " + MosesParam.Length);
                return false;
            }
            //check PaperSeriaNumber
            if (CommonUtils.GetStringLength(this.PaperSeriaNumber) > 9)
            {
                // The limit of 9 is counted by CommonUtils.GetStringLength, while the logged
                // number is the string's Length.
                log.Error("PaperSeriaNumber incorrect : " + this.PaperSeriaNumber.Length);
                return false;
            }

			//check PaperSizeUnknownMain min max
			if (this.PaperSizeUnknownMain < 0 || this.PaperSizeUnknownMain > 12600)
			{
				// Both unknown-size dimensions share the inclusive range 0 through 12600.
				log.Error("PaperSizeUnknownMain incorrect: " + this.PaperSizeUnknownMain);
				return false;
			}

			//check PaperSizeUnknownVertical min max
			if (this.PaperSizeUnknownVertical < 0 || this.PaperSizeUnknownVertical > 12600)
			{
				log.Error("PaperSizeUnknownVertical incorrect : " + this.PaperSizeUnknownVertical);
				return false;
			}

            //check MQPRank4st
            if (!this.MQPRank4st.IsDefined())
            {
                // Each of the three MQP ranks must pass its IsDefined check. The XElement
                // constructor falls back to MqpRank.None when a rank element is missing.
                log.Error("MQPRank4st incorrect : " + this.MQPRank4st);
                return false;
            }

            //check MQPRank5stClear
            if (!this.MQPRank5stClear.IsDefined())
            {
                log.Error("MQPRank5stClear incorrect : " + this.MQPRank5stClear);
                return false;
            }

            //check MQPRank5stWhite
            if (!this.MQPRank5stWhite.IsDefined())
            {
                log.Error("MQPRank5stWhite incorrect : " + this.MQPRank5stWhite);
                return false;
            }

            // Reached only after every rejecting check has passed. Encoding problems may still
            // have been logged.
            return true;
        }
        /// <summary>
        /// Check two object equals.
        /// </summary>
        /// <param name="other"></param>
        /// <returns></returns>
        public bool Equals(Control other)
        {
            // A null other is unequal rather than an error.
            if (other == null)
                return false;

            // The two paper-type index values take part only when this instance's PaperType is the
            // Tab code; for any other type they may differ and the records can still be equal. The
            // test reads only this.PaperType, but the PaperType comparison below still returns
            // false when the two types differ.
            if (this.PaperType == (byte)PaperTypeCode.Tab)
            {
                if (this.PaperTypeIndexNumber != other.PaperTypeIndexNumber)
                {
                    return false;
                }
                if (this.PaperTypeIndexShiftQuality != other.PaperTypeIndexShiftQuality)
                {
                    return false;
                }
            }
            // Strings go through CompareIgnoreNullOrEmpty and everything else through ==.
            // MosesParam is compared by its Base64 text, so two separate arrays with the same
            // bytes are equal, and two null arrays match as well. Version is not part of the
            // comparison.
            return
                this.MediaName.CompareIgnoreNullOrEmpty(other.MediaName) &&
                this.MakerName.CompareIgnoreNullOrEmpty(other.MakerName) &&
                this.UserRegisName.CompareIgnoreNullOrEmpty(other.UserRegisName) &&
                this.PaperSeriaNumber.CompareIgnoreNullOrEmpty(other.PaperSeriaNumber) &&
                this.MediaNameEncoding == other.MediaNameEncoding &&
                this.MakerNameEncoding == other.MakerNameEncoding &&
                this.UserRegistrationNameEncoding == other.UserRegistrationNameEncoding &&
                this.PaperWeight == other.PaperWeight &&
                this.UseThickness == other.UseThickness &&
                this.Thickness == other.Thickness &&
                this.PaperType == other.PaperType &&
                this.PaperCoated == other.PaperCoated &&
                this.TexturesSetting == other.TexturesSetting &&
                this.Punched == other.Punched &&
                this.Color == other.Color &&
                this.PaperSizeCode == other.PaperSizeCode &&
                this.PaperSizeUnknownMain == other.PaperSizeUnknownMain &&
                this.PaperSizeUnknownVertical == other.PaperSizeUnknownVertical &&
                this.SettingStateInfo == other.SettingStateInfo &&
                this.MqpEvaluationResultsManagementVersion == other.MqpEvaluationResultsManagementVersion &&
                this.TwoSidedPrinting == other.TwoSidedPrinting &&
                this.PaperAutoSelect == other.PaperAutoSelect && 
                this.PaperSeriaNumber == other.PaperSeriaNumber &&
                this.MosesParamBase64String == other.MosesParamBase64String &&
                this.MQPRank4st == other.MQPRank4st &&
                this.MQPRank5stClear == other.MQPRank5stClear &&
                this.MQPRank5stWhite == other.MQPRank5stWhite;
        }

        /// <summary>
        /// Clone current object.
        /// </summary>
        /// <returns></returns>
        public Control Clone()
        {
            // Runs the private copy constructor, which delegates to Copy. The clone therefore gets
            // every field Copy carries, including Version, and its own MosesParam array.
            return new Control(this);
        }

        #region XmlSerializable Constructor
        /// <summary>
        /// Reads each setting from a child element of element by its XML name. When an element is
        /// missing, the property keeps its initializer value, such as Version 1, PaperWeight 1 or
        /// PaperSizeCode 255. When an element is present but fails TryParse, the out variable is 0
        /// or false, and that value is stored. For example,
        /// &lt;PaperWeight&gt;abc&lt;/PaperWeight&gt; sets PaperWeight to 0, which IsValid then
        /// judges.
        /// </summary>
        public Control(XElement element)
        {
            string strVersion = element.Element("Version")?.Value;
            int integerValue;
            if (!string.IsNullOrEmpty(strVersion) && int.TryParse(strVersion, out integerValue))
            {
                // Version changes only when the text parses as an int, so a missing or malformed
                // element leaves it at 1.
                this.Version = integerValue;
            }
            // ParseElementValue receives the default for each of these properties: an empty string
            // for names, Utf8 for encodings.
            this.MediaName = XmlHelper.ParseElementValue(element, "MediaName", string.Empty);
            this.MediaNameEncoding = XmlHelper.ParseElementValue(element, "MediaNameEncoding", CharacterCodeConstantsType.Utf8);
            this.MakerName = XmlHelper.ParseElementValue(element, "MakerName", string.Empty);
            this.MakerNameEncoding = XmlHelper.ParseElementValue(element, "MakerNameEncoding", CharacterCodeConstantsType.Utf8);
            this.UserRegisName = XmlHelper.ParseElementValue(element, "UserRegisName", string.Empty);
            this.UserRegistrationNameEncoding = XmlHelper.ParseElementValue(element, "UserRegistrationNameEncoding", CharacterCodeConstantsType.Utf8);
            if (element.Element("PaperWeight") != null)
            {
                uint a;
                uint.TryParse(element.Element("PaperWeight").Value, out a);
                this.PaperWeight = a;

            }
            this.Thickness = XmlHelper.ParseElementValue(element, "Thickness", 0); 
            if (element.Element("PaperTypeIndexNumber") != null)
            {
                byte a;
                // The value is parsed as a byte, so only text for a whole number from 0 to 255 is
                // read; any other text, including a negative number, stores 0.
                // PaperTypeIndexShiftQuality below is parsed the same way.
                byte.TryParse(element.Element("PaperTypeIndexNumber").Value, out a);
                this.PaperTypeIndexNumber = a;

            }
            if (element.Element("PaperTypeIndexShiftQuality") != null)
            {
                byte a;
                byte.TryParse(element.Element("PaperTypeIndexShiftQuality").Value, out a);
                this.PaperTypeIndexShiftQuality = a;

            }
            if (element.Element("PaperType") != null)
            {
                byte a;
                byte.TryParse(element.Element("PaperType").Value, out a);
                this.PaperType = a;

            }
            if (element.Element("PaperCoated") != null)
            {
                byte a;
                byte.TryParse(element.Element("PaperCoated").Value, out a);
                this.PaperCoated = a;
            }

            if (element.Element("TexturesSetting") != null)
            {
                bool a;
                bool.TryParse(element.Element("TexturesSetting").Value, out a);
                this.TexturesSetting = a;
            }
            if (element.Element("Punched") != null)
            {
                bool a;
                bool.TryParse(element.Element("Punched").Value, out a);
                this.Punched = a;
            }
            if (element.Element("Color") != null)
            {
                byte a;
                byte.TryParse(element.Element("Color").Value, out a);
                this.Color = a;
            }

            if (element.Element("PaperSizeCode") != null)
            {
                uint a;
                uint.TryParse(element.Element("PaperSizeCode").Value, out a);
                this.PaperSizeCode = a;

            }
            if (element.Element("PaperSizeUnknownMain") != null)
            {
                uint a;
                // The value is parsed as a uint, so text with a fractional part or a negative
                // value fails and stores 0 in this double. The vertical size below works the same
                // way.
                uint.TryParse(element.Element("PaperSizeUnknownMain").Value, out a);
                this.PaperSizeUnknownMain = a;

            }
            if (element.Element("PaperSizeUnknownVertical") != null)
            {
                uint a;
                uint.TryParse(element.Element("PaperSizeUnknownVertical").Value, out a);
                this.PaperSizeUnknownVertical = a;

            }

            if (element.Element("SettingStateInfo") != null)
            {
                byte a;
                byte.TryParse(element.Element("SettingStateInfo").Value, out a);
                this.SettingStateInfo = a;

            }

            // The element name uses the uppercase MQP spelling, matching the XmlElement attribute
            // on MqpEvaluationResultsManagementVersion.
            if (element.Element("MQPEvaluationResultsManagementVersion") != null)
            {
                byte a;
                byte.TryParse(element.Element("MQPEvaluationResultsManagementVersion").Value, out a);
                this.MqpEvaluationResultsManagementVersion = a;

            }

            if (element.Element("TwoSidedPrinting") != null)
            {
                bool a;
                bool.TryParse(element.Element("TwoSidedPrinting").Value, out a);
                this.TwoSidedPrinting = a;

            }

            if (element.Element("PaperAutoSelect") != null)
            {
                bool a;
                bool.TryParse(element.Element("PaperAutoSelect").Value, out a);
                this.PaperAutoSelect = a;
            }
            if (element.Element("PaperSeriaNumber") != null)
            {
                // Taken as raw text with no length check; IsValid later limits it to 9.
                this.PaperSeriaNumber = element.Element("PaperSeriaNumber").Value;
            }
            if (element.Element("MosesParam") != null)
            {
                // Goes through the Base64 setter, so the array is replaced by the decoded bytes,
                // and invalid Base64 throws out of this constructor. Without the element, the
                // default 60 zero bytes remain.
                MosesParamBase64String = element.Element("MosesParam").Value;
            }
            this.MQPRank4st = XmlHelper.ParseElementValue(element, "MQPRank4st", MqpRank.None);
            this.MQPRank5stClear = XmlHelper.ParseElementValue(element, "MQPRank5stClear", MqpRank.None);
            this.MQPRank5stWhite = XmlHelper.ParseElementValue(element, "MQPRank5stWhite", MqpRank.None);
        }
        #endregion

        /// <summary>
        /// Constructor copy.
        /// </summary>
        /// <param name="other"></param>
        private Control(Control other)
        {
            // Shared with Clone, so Copy alone decides which settings a clone carries.
            this.Copy(other);
        }

        /// <summary>
        /// Default constructor.
        /// </summary>
        public Control() { }

        /// <summary>
        /// Comaper paper setting.
        /// </summary>
        /// <param name="other"></param>
        /// <returns></returns>
        public bool ComparePaperSettings(Control other)
        {
            // A null other compares unequal.
            if (other == null)
            {
                return false;
            }
            // Compares only the physical paper fields. It leaves out the names, encodings,
            // UseThickness, both index values, SettingStateInfo, the management version, the
            // serial number, MosesParam and the ranks. The non-short-circuit & runs every
            // comparison, but gives the same result as &&.
            return this.PaperWeight == other.PaperWeight
                & this.Thickness == other.Thickness
                & this.PaperType == other.PaperType
                & this.PaperCoated == other.PaperCoated
                & this.TexturesSetting == other.TexturesSetting
                & this.Punched == other.Punched
                & this.Color == other.Color
                & this.PaperSizeCode == other.PaperSizeCode
                & this.PaperSizeUnknownMain == other.PaperSizeUnknownMain
                & this.PaperSizeUnknownVertical == other.PaperSizeUnknownVertical
                & this.TwoSidedPrinting == other.TwoSidedPrinting
                //@2022/02/16 add Auto pater select flg
                & this.PaperAutoSelect == other.PaperAutoSelect;
        }
        
        /// <summary>
        /// Only for test.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Builds comma-separated name=value pairs. Code fields are cast to their enums, so a
            // defined value prints as its enum name and a value with no matching member prints as
            // its number.
            StringBuilder buff = new StringBuilder();
            buff.Append("Version=" + this.Version);
            buff.Append(",MediaName=" + this.MediaName);
            buff.Append($",{nameof(this.MediaNameEncoding)}={this.MediaNameEncoding}");
            buff.Append(",MakerName=" + this.MakerName);
            buff.Append($",{nameof(this.MakerNameEncoding)}={this.MakerNameEncoding}");
            buff.Append(",UserRegisName=" + this.UserRegisName);
            buff.Append($",{nameof(this.UserRegistrationNameEncoding)}={this.UserRegistrationNameEncoding}");
            buff.Append(",PaperWeight=" + (PaperWeightCode)this.PaperWeight);
            buff.Append(",Thickness=" + this.Thickness);
            buff.Append(",PaperTypeIndexNumber=" + this.PaperTypeIndexNumber);
            buff.Append(",PaperTypeIndexShiftQuality=" + this.PaperTypeIndexShiftQuality);
            buff.Append(",PaperType=" + (PaperTypeCode)this.PaperType);
            buff.Append(",PaperCoated=" + (PaperCoatedCode)this.PaperCoated);
            buff.Append(",TexturesSetting=" + this.TexturesSetting);
            buff.Append(",Punched=" + this.Punched);
            buff.Append(",Color=" + (PaperColorType)this.Color);
            buff.Append(",PaperSizeCode=" + (PaperSize)this.PaperSizeCode);
            buff.Append(",PaperSizeUnknownMain=" + this.PaperSizeUnknownMain);
            buff.Append(",PaperSizeUnknownVertical=" + this.PaperSizeUnknownVertical);
            buff.Append(",PaperSizeUnknownVertical=" + this.SettingStateInfo);
            buff.Append(",MqpEvaluationResultsManagementVersion=" + this.MqpEvaluationResultsManagementVersion);
            buff.Append(",TwoSidedPrinting=" + this.TwoSidedPrinting);
            buff.Append(",PaperAutoSelect=" + this.PaperAutoSelect);
            buff.Append(",PaperSeriaNumber=" + this.PaperSeriaNumber);
            buff.Append(",MosesParamBase64String=" + this.MosesParamBase64String);
            buff.Append(",MQPRank4st=" + this.MQPRank4st);
            buff.Append(",MQPRank5stClear=" + this.MQPRank5stClear);
            buff.Append(",MQPRank5stWhite=" + this.MQPRank5stWhite);
            buff.Append(@"}");
            return buff.ToString();
        }

        /// <summary>
        /// Replaces the array with a new 60-byte zero array, the same as the initial value. Code
        /// still holding the old array keeps its old bytes.
        /// </summary>
        public void ResetMosesParam() => this.MosesParam = new byte[60];

        /// <summary>
        /// One logger is shared by every instance, and IsValid writes all its messages through it.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(typeof(Control));
    }
}
