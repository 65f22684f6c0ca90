/*
 * Media extends MediaBase with an id, a GUID, two free-text user fields, a selection flag, a
 * conformability score and an optional media-type validator. CreateInstanceCore and CloneCore let
 * the base class clone a Media: CloneCore calls Copy with forClone true, which is the only way the
 * GUID is copied. Parse reads the same fields back from an XElement after the base fields are
 * parsed. IsValid checks the local fields first, then the base class, then the injected validator,
 * and Validate passes that result to a check helper. CompareTo orders media by conformability
 * alone.
 */
using System;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;
using System.Xml.Serialization;

namespace Com.Ralvirix.Obdavia.Model.Media { 
    [Serializable]
    [DataContract]
    [XmlRoot("Media")]
    public class Media:MediaBase, IComparable<Media>
    {
        #region Variable
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(typeof(Media));
        /// <summary>
        /// Kept out of binary serialization, and XmlIgnore on the property keeps it out of XML, so
        /// a deserialized Media has no validator until one is assigned again.
        /// </summary>
        [NonSerialized]
        private IMediaTypeValidation _MediaTypeValidation;
        #endregion

        #region Constructor
        /// <summary>
        /// The GUID starts empty, so IsValid returns false for a new Media until a GUID is set.
        /// </summary>
        public Media()
        {
            Guid = String.Empty;
            UserSpecific1 = String.Empty;
            UserSpecific2 = String.Empty;
        }
        #endregion

        #region Properties
        /// <summary>
        /// Id has no DataMember, so data-contract serialization leaves it out while XML
        /// serialization writes it.
        /// </summary>
        [XmlElement("Id")]
        public long Id { get; set; }

        [DataMember(Name = "media_id")]
        [XmlElement("GUID")]
        public String Guid { get; set; }

        [DataMember(Name = "user_specific1")]
        [XmlElement("UserSpecific1")]
        public String UserSpecific1 { get; set; }

        [DataMember(Name = "user_specific2")]
        [XmlElement("UserSpecific2")]
        public String UserSpecific2 { get; set; }

        /// <summary>
        /// Check media is selected by user
        /// </summary>
        [XmlIgnore]
        public bool isSelect { get; set; }

        /// <summary>
        /// Conformability is written only by data-contract serialization and is the sole key used
        /// by CompareTo.
        /// </summary>
        [DataMember(Name = "conformability")]
        [XmlIgnore]
        public int Conformability { get; set; }

        [XmlIgnore]
        public IMediaTypeValidation MediaTypeValidation
        {
            get { return _MediaTypeValidation; }
            set { _MediaTypeValidation = value; }
        }
        #endregion

        #region implement MediaBase

        protected override MediaBase CreateInstanceCore()
        {
            return new Media();
        }
        protected override void CloneCore(MediaBase source)
        {
            this.Copy(source, true);
        }
        /// <summary>
        /// Local fields are copied only when the source is a Media, but the base copy runs for any
        /// source. Outside cloning, the GUID is left unchanged, so a plain copy keeps this object's
        /// identity. isSelect and the validator are never copied.
        /// </summary>
        public override void Copy(MediaBase other, bool forClone = false)
        {
            Media otherMedia = other as Media;
            if (otherMedia != null)
            {
                this.Id = otherMedia.Id;
                if (forClone)
                {
                    this.Guid = otherMedia.Guid;
                }
                this.UserSpecific1 = otherMedia.UserSpecific1;
                this.UserSpecific2 = otherMedia.UserSpecific2;
                this.Conformability = otherMedia.Conformability;
            }
            base.Copy(other, forClone);
        }
        /// <summary>
        /// A missing GUID or user element resets that field to an empty string instead of keeping
        /// its old value. A missing Id element leaves Id unchanged.
        /// </summary>
        public override void Parse(System.Xml.Linq.XElement element)
		{
            base.Parse(element);
            this.Guid = element.Element("GUID") != null ? element.Element("GUID").Value : string.Empty;
            this.UserSpecific1 = element.Element("UserSpecific1") != null ? element.Element("UserSpecific1").Value : string.Empty;
            this.UserSpecific2 = element.Element("UserSpecific2") != null ? element.Element("UserSpecific2").Value : string.Empty;
            if (element.Element("Id") != null)
			{
				long id;
                // If the text is not a valid long, TryParse sets id to 0, so an element such as
                // "abc" sets Id to 0.
                Int64.TryParse(element.Element("Id").Value,out id);
                this.Id = id;
			}
        }
        /// <summary>
        /// A null argument sorts below any instance. For example, conformability 5 against 3
        /// returns 1, so an ascending sort places the lower score first.
        /// </summary>
        public int CompareTo(Media other)
        {
            if (other == null || Conformability > other.Conformability)
            {
                return 1;
            }
            else if (Conformability == other.Conformability)
            {
                return 0;
            }
            else
            {
                return -1;
            }
        }
        public override void Validate()
        {
            Com.Ralvirix.Obdavia.Utility.dev.Check(IsValid(), "Media", "Media information in-corrected");
        }
        /// <summary>
        /// A user field of 256 characters passes and one of 257 fails. The media-type validator is
        /// asked only after the base check succeeds, and a null validator skips that step.
        /// </summary>
        public override bool IsValid()
        {
            log.Info("Valid media info: Start");
            // GUID Media
            if (String.IsNullOrEmpty(Guid))
            {
                log.Error("GUID incorrect");
                return false;
            }
            // User specific
            if (!string.IsNullOrEmpty(UserSpecific1) && UserSpecific1.Length > 256)
            {
                log.Error("UserSpecific1 incorrect: " + UserSpecific1);
                return false;
            }
            if (!string.IsNullOrEmpty(UserSpecific2) && UserSpecific2.Length > 256)
            {
                log.Error("UserSpecific2 incorrect: " + UserSpecific2);
                return false;
            }

            bool result = base.IsValid();
            if (result)
            {
                // Media type
                if (_MediaTypeValidation != null && !_MediaTypeValidation.IsValid(this))
                {
                    log.Error("Media type invalid");
                    return false;
                }

                log.Info("Valid media info: Finished");
            }
            return result;
        }
        /// <summary>
        /// Id, GUID and Conformability are not compared here. Only the base equality and the two
        /// user fields decide the result.
        /// </summary>
        public override bool Equals(MediaBase other)
        {
            if (!base.Equals(other))
            {
                return false;
            }
            Media media = other as Media;
            if (media == null)
            {
                return false;
            }
           
            return Com.Ralvirix.Obdavia.Utility.StringUtils.CompareIgnoreNullOrEmpty(UserSpecific1, media.UserSpecific1)
                && Com.Ralvirix.Obdavia.Utility.StringUtils.CompareIgnoreNullOrEmpty(UserSpecific2, media.UserSpecific2);
        }
        #endregion
        #region ToString
        /// <summary>
        /// The GUID is not included in this text.
        /// </summary>
        public override string ToString()
        {
            StringBuilder strResult = new StringBuilder();
            strResult.Append(base.ToString());
            strResult.Append(",Id=" + Id);
            strResult.Append(",UserSpecific1=" + UserSpecific1);
            strResult.Append(",UserSpecific2=" + UserSpecific2);
            strResult.Append(",isSelect=" + isSelect.ToString());
            strResult.Append(",Conformability=" + Conformability);
            return strResult.ToString();
        }
        #endregion

        /// <summary>
        /// The registration name can never be changed for a Media.
        /// </summary>
        public override bool CanChangeRegistrationName()
        {
            return false;
        }
    }
}
