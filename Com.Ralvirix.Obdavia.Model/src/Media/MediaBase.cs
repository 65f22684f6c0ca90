using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;
using System.Xml.Linq;
using System.Xml.Serialization;
using Com.Ralvirix.Obdavia.Model.Common;
using Com.Ralvirix.Obdavia.Model.Engine;
using Com.Ralvirix.Obdavia.Model.Enums;
using Com.Ralvirix.Obdavia.Utility;
using Com.Ralvirix.Obdavia.Utility.Helper;
using log4net;

namespace Com.Ralvirix.Obdavia.Model.Media
{
    /// <summary>
    /// Base of every media: the machine it belongs to, its print control, the MQP bookkeeping and
    /// the engine data. The engine data is edited through EngineItems, which are built on first use
    /// from the engine configuration manager and written back by SubmitChangedEngineItems.
    /// </summary>
    [Serializable]
    [DataContract]
    public abstract class MediaBase : ModelBase, ICloneable
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(MediaBase));

        /// <summary>
        /// State of a master (certified) media.
        /// </summary>
        private const int MasterState = 0;

        [NonSerialized]
        private IEngineConfigurationManager _engineConfigrationManager;

        /// <summary>
        /// Built for the current machine, model and destination; dropped when one of them changes.
        /// </summary>
        [NonSerialized]
        private EngineItems _engineItems;

        private MachineType _machine;
        private MachineModel _machineModel;
        private Destination _destination;
        private Control _printControl = new Control();

        #region Properties
        [DataMember(Name = "machine_type"), XmlElement("Machine")]
        public MachineType Machine
        {
            get { return this._machine; }
            set { if (this._machine != value) { this._machine = value; this._engineItems = null; } }
        }

        [DataMember(Name = "machine_model"), XmlElement("MachineModel")]
        public MachineModel MachineModel
        {
            get { return this._machineModel; }
            set { if (this._machineModel != value) { this._machineModel = value; this._engineItems = null; } }
        }

        [DataMember(Name = "destination"), XmlElement("Destination")]
        public Destination Destination
        {
            get { return this._destination; }
            set { if (this._destination != value) { this._destination = value; this._engineItems = null; } }
        }

        [DataMember(Name = "vendor"), XmlElement("Vendor")]
        public string Vendor { get; set; }

        /// <summary>
        /// 0 certified (master), 1 initialized, 2 testing, 3 released.
        /// </summary>
        [DataMember(Name = "state"), XmlElement("State")]
        public int State { get; set; }

        [DataMember(Name = "mqp_status"), XmlElement("MqpStatus")]
        public MqpStatus MqpStatus { get; set; }

        [DataMember(Name = "mqp_comment"), XmlElement("MqpComment")]
        public string MqpComment { get; set; }

        [DataMember(Name = "mqp_file_version"), XmlElement("MqpFileVersion")]
        public string MqpFileVersion { get; set; }

        [DataMember(Name = "mqp_data_version"), XmlElement("MQPDataVersion")]
        public uint MQPDataVersion { get; set; }

        [DataMember(Name = "revision"), XmlElement("Revision")]
        public int Revision { get; set; }

        [DataMember(Name = "version"), XmlElement("Version")]
        public int Version { get; set; } = 1;

        /// <summary>
        /// 0 unchanged, 1 changed in the tool, 2 read from the device.
        /// </summary>
        [DataMember(Name = "data_changed"), XmlElement("DataChanged")]
        public int DataChanged { get; set; }

        /// <summary>
        /// Unit in which the paper size is shown.
        /// </summary>
        [DataMember(Name = "paper_size_unit"), XmlElement("PaperSizeUnit")]
        public PaperSizeUnit PaperSizeUnit { get; set; }

        /// <summary>
        /// Replacing the control moves the engine items' paper tracking to the new one.
        /// </summary>
        [DataMember(Name = "print_control"), XmlElement("MediaControl")]
        public Control PrintControl
        {
            get { return this._printControl; }
            set
            {
                this._printControl = value;
                if (this._engineItems != null && value != null)
                {
                    foreach (var item in this._engineItems.GetItems())
                    {
                        item.RegisterChangedEvent(this);
                    }
                }
            }
        }

        /// <summary>
        /// Raw engine data as stored and sent to the device.
        /// </summary>
        [XmlIgnore]
        public byte[] EngineParam { get; set; }

        /// <summary>
        /// Serialised form of EngineParam; null stays null.
        /// </summary>
        [DataMember(Name = "engine_param"), XmlElement("EngineParam")]
        public string EngineParamBase64String
        {
            get { return this.EngineParam == null ? null : Convert.ToBase64String(this.EngineParam); }
            set { this.EngineParam = string.IsNullOrEmpty(value) ? null : Convert.FromBase64String(value); }
        }

        /// <summary>
        /// Not serialized; storage sets it again after reading.
        /// </summary>
        [XmlIgnore]
        public IEngineConfigurationManager EngineConfigrationManager
        {
            get { return this._engineConfigrationManager; }
            set { this._engineConfigrationManager = value; }
        }

        /// <summary>
        /// Engine items loaded from EngineParam, or holding the defaults when there is none. Null
        /// while no engine configuration manager is set, and for a K5 media (SupportMqpStatus)
        /// without a destination, as an MQP or FWU file gives it: the K5 defaults are per destination.
        /// </summary>
        [XmlIgnore]
        public EngineItems EngineItems
        {
            get
            {
                if (this._engineItems == null && this.EngineConfigrationManager != null
                    && !(this.Machine.SupportMqpStatus() && this.Destination == Destination.Unknown))
                {
                    this._engineItems = new EngineItemsFactory(this.EngineConfigrationManager).Create(this.Machine, this.MachineModel, this.Destination);
                    this._engineItems.Initialize(this);
                }
                return this._engineItems;
            }
        }

        [XmlIgnore]
        public bool IsMaster
        {
            get { return this.State == MasterState; }
        }
        #endregion

        #region Engine
        public EngineItem GetItem(int id)
        {
            return this.EngineItems?.GetItem(id);
        }

        public IEnumerable<EngineItem> GetItems()
        {
            return this.EngineItems?.GetItems() ?? Enumerable.Empty<EngineItem>();
        }

        /// <summary>
        /// Writes the engine items into EngineParam; nothing happens while they are not built.
        /// </summary>
        public void SubmitChangedEngineItems()
        {
            if (this._engineItems != null)
            {
                this.EngineParam = this._engineItems.GenerateEngineData();
            }
        }

        /// <summary>
        /// Brings out-of-range engine values back into range; the result is kept in the items.
        /// </summary>
        public void AdjustEngineData()
        {
            this.EngineItems?.Adjust(this.PrintControl);
        }

        /// <summary>
        /// Brings out-of-range engine values back into range and writes them into EngineParam.
        /// </summary>
        public void AdjustEngineParam()
        {
            this.AdjustEngineData();
            this.SubmitChangedEngineItems();
        }

        /// <summary>
        /// Resets every engine item to the default for the current paper and writes the result.
        /// </summary>
        public void InitializeEngineParam()
        {
            this.EngineParam = null;
            if (this.EngineItems != null)
            {
                this._engineItems.Initialize(this);
                this.SubmitChangedEngineItems();
            }
        }

        /// <summary>
        /// Prepares a copy for another machine: the items are rebuilt with fresh defaults, then
        /// every value not marked as not copied is taken from the current engine data.
        /// </summary>
        public virtual void InitializeEngineParamForCopy()
        {
            byte[] data = this.EngineParam;
            if (data == null || this.EngineConfigrationManager == null)
            {
                return;
            }

            this.EngineParam = null;
            this._engineItems = null;
            this.EngineItems.LoadFromEngineData(data, true);
            this.SubmitChangedEngineItems();
        }

        /// <summary>
        /// Limits of the requested engine items for this paper; ids the service has no limits for
        /// are left out.
        /// </summary>
        public Dictionary<int, MaxMin> GetEngineMinMaxExValue(IEngineMinMaxEx service, IEnumerable<int> itemIds)
        {
            var all = service.GetMinMaxValue(this);
            return itemIds.Where(all.ContainsKey).Distinct().ToDictionary(x => x, x => all[x]);
        }
        #endregion

        #region Copy and clone
        /// <summary>
        /// Builds the instance of the concrete media type that Clone fills.
        /// </summary>
        protected abstract MediaBase CreateInstanceCore();

        protected virtual void CloneCore(MediaBase source)
        {
            this.Copy(source, true);
        }

        /// <summary>
        /// A new media of the same type holding the same values.
        /// </summary>
        public object Clone()
        {
            MediaBase clone = this.CreateInstanceCore();
            clone.CloneCore(this);
            return clone;
        }

        /// <summary>
        /// Copies every value of other; the print control and engine data are copied, not shared,
        /// and engine items already built on other pass their current values on. A media without
        /// an engine configuration manager leaves this one's in place. forClone tells subclasses
        /// to copy identity as well.
        /// </summary>
        public virtual void Copy(MediaBase other, bool forClone = false)
        {
            if (other == null)
            {
                throw new ArgumentNullException(nameof(other));
            }

            this.Machine = other.Machine;
            this.MachineModel = other.MachineModel;
            this.Destination = other.Destination;
            this.Vendor = other.Vendor;
            this.State = other.State;
            this.MqpStatus = other.MqpStatus;
            this.MqpComment = other.MqpComment;
            this.MqpFileVersion = other.MqpFileVersion;
            this.MQPDataVersion = other.MQPDataVersion;
            this.Revision = other.Revision;
            this.Version = other.Version;
            this.DataChanged = other.DataChanged;
            this.PaperSizeUnit = other.PaperSizeUnit;
            this.EngineConfigrationManager = other.EngineConfigrationManager ?? this.EngineConfigrationManager;
            if (other.PrintControl == null || this.PrintControl == null)
            {
                this.PrintControl = other.PrintControl?.Clone();
            }
            else
            {
                this.PrintControl.Copy(other.PrintControl);
            }
            this.EngineParam = (byte[])other.EngineParam?.Clone();

            // Items already built keep their instances, so views bound to them stay bound.
            this._engineItems?.Initialize(this);
            if (other._engineItems != null)
            {
                this.EngineItems?.Copy(other._engineItems);
            }
        }
        #endregion

        #region Validation and comparison
        /// <summary>
        /// True when both media are for the same machine and have equal print controls, size unit
        /// and engine values; identity and MQP bookkeeping are not compared.
        /// </summary>
        public virtual bool Equals(MediaBase other)
        {
            if (other == null)
            {
                return false;
            }

            bool sameControl = this.PrintControl == null ? other.PrintControl == null : this.PrintControl.Equals(other.PrintControl);
            return sameControl
                && this.Machine == other.Machine
                && this.MachineModel == other.MachineModel
                && this.PaperSizeUnit == other.PaperSizeUnit
                && sameBytes(this.currentEngineData(), other.currentEngineData());
        }

        /// <summary>
        /// True when both are masters of the same registration on the same machine and model.
        /// </summary>
        public bool IsSameMasterInfo(MediaBase other)
        {
            return other != null && this.IsMaster && other.IsMaster
                && this.Machine == other.Machine
                && this.MachineModel == other.MachineModel
                && this.PrintControl?.UserRegisName == other.PrintControl?.UserRegisName;
        }

        /// <summary>
        /// Checks the print control for the machine and, when engine data is present, the engine
        /// values; the reason for a failure is logged.
        /// </summary>
        public virtual bool IsValid()
        {
            if (this.PrintControl == null)
            {
                log.Error("PrintControl is null");
                return false;
            }

            if (!this.PrintControl.IsValid(this.Machine))
            {
                return false;
            }

            if (this.EngineParam != null && this.EngineItems != null && !this.EngineItems.IsValid())
            {
                return false;
            }

            return true;
        }

        public virtual void Validate()
        {
            dev.Check(this.IsValid(), "MediaBase", "Media base information in-corrected");
        }

        /// <summary>
        /// Whether the registration name may be edited; fixed per media type.
        /// </summary>
        public virtual bool CanChangeRegistrationName()
        {
            return false;
        }

        /// <summary>
        /// Brings tab settings in line with the paper type; media without tab settings keep all.
        /// </summary>
        public virtual void ResetTabInfoIfNeed()
        {
        }
        #endregion

        #region Xml
        /// <summary>
        /// Reads the elements written by XmlSerializer; a missing element leaves its value as it is.
        /// </summary>
        public virtual void Parse(XElement element)
        {
            this.Machine = XmlHelper.ParseElementValue(element, "Machine", this.Machine);
            this.MachineModel = XmlHelper.ParseElementValue(element, "MachineModel", this.MachineModel);
            this.Destination = XmlHelper.ParseElementValue(element, "Destination", this.Destination);
            this.Vendor = XmlHelper.ParseElementValue(element, "Vendor", this.Vendor);
            this.State = XmlHelper.ParseElementValue(element, "State", this.State);
            this.MqpStatus = XmlHelper.ParseElementValue(element, "MqpStatus", this.MqpStatus);
            this.MqpComment = XmlHelper.ParseElementValue(element, "MqpComment", this.MqpComment);
            this.MqpFileVersion = XmlHelper.ParseElementValue(element, "MqpFileVersion", this.MqpFileVersion);
            this.MQPDataVersion = XmlHelper.ParseElementValue(element, "MQPDataVersion", this.MQPDataVersion);
            this.Revision = XmlHelper.ParseElementValue(element, "Revision", this.Revision);
            this.Version = XmlHelper.ParseElementValue(element, "Version", this.Version);
            this.DataChanged = XmlHelper.ParseElementValue(element, "DataChanged", this.DataChanged);
            this.PaperSizeUnit = XmlHelper.ParseElementValue(element, "PaperSizeUnit", this.PaperSizeUnit);
            if (element.Element("MediaControl") != null)
            {
                this.PrintControl = new Control(element.Element("MediaControl"));
            }
            if (element.Element("EngineParam") != null)
            {
                this.EngineParamBase64String = element.Element("EngineParam").Value;
            }
        }

        public override string ToString()
        {
            StringBuilder ret = new StringBuilder();
            ret.Append("Machine=" + this.Machine);
            ret.Append(",MachineModel=" + this.MachineModel);
            ret.Append(",Destination=" + this.Destination);
            ret.Append(",Vendor=" + this.Vendor);
            ret.Append(",State=" + this.State);
            ret.Append(",MqpStatus=" + this.MqpStatus);
            ret.Append(",MqpComment=" + this.MqpComment);
            ret.Append(",MqpFileVersion=" + this.MqpFileVersion);
            ret.Append(",MQPDataVersion=" + this.MQPDataVersion);
            ret.Append(",Revision=" + this.Revision);
            ret.Append(",Version=" + this.Version);
            ret.Append(",DataChanged=" + this.DataChanged);
            ret.Append(",PaperSizeUnit=" + this.PaperSizeUnit);
            ret.Append(",PrintControl={" + this.PrintControl);
            ret.Append(",EngineParam=" + this.EngineParamBase64String);
            return ret.ToString();
        }
        #endregion

        /// <summary>
        /// The engine data including changes not yet submitted.
        /// </summary>
        private byte[] currentEngineData()
        {
            return this._engineItems != null ? this._engineItems.GenerateEngineData() : this.EngineParam;
        }

        private static bool sameBytes(byte[] x, byte[] y)
        {
            return x == null ? y == null : y != null && x.SequenceEqual(y);
        }
    }
}
