/*
 * Holds a printer media definition bound to a device: machine and serial identifiers, a
 * comma-separated tray assignment, a sync flag and a committed-check value, all layered on the
 * Media base. Tray assignments are kept as one string. GetTrayList splits, trims and sorts it,
 * SetTrayList joins a sequence back, and RemoveTrays and Equals both work through these two. Copy,
 * Parse, Equals and ToString each call the base version first and then handle the fields added
 * here, so subclasses extend them the same way. The paper-id properties and the sync hooks are
 * virtual and do little here, leaving subclasses to give them storage and meaning.
 */
namespace Com.Ralvirix.Obdavia.Model.Media
{
    using Com.Ralvirix.Obdavia.Utility;
    using log4net;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.Serialization;
    using System.Text;
    using System.Xml;
    using System.Xml.Linq;
    using System.Xml.Serialization;

    /// <summary>
    /// CustomMedia model
    /// </summary>
    [Serializable]
    [DataContractAttribute]
    [XmlRootAttribute("Media")]
    public class CustomMedia : Media
    {
        /// <summary>
        /// Define log
        /// </summary>
        private readonly static ILog log = LogManager.GetLogger(typeof(CustomMedia));

        /// <summary>
        /// Custom paper id.
        /// Default: empty string
        /// </summary>
        public virtual string CustomPaperId
        {
            // The getter returns an empty string and the setter discards its value, so the
            // assignments in Copy, UpdateStateForUnsync and InitializeForExport change nothing
            // unless a subclass overrides the property.
            get
            {
                return string.Empty;
            }
            set
            {
            }
        }

        /// <summary>
        /// Media registration name
        /// </summary>
        public virtual string PaperNameId
        {
            // Same empty-string behaviour as CustomPaperId. KurofuneMedia overrides it with a
            // stored value that notifies on change.
            get
            {
                return string.Empty;
            }
            set
            {
            }
        }

        /// <summary>
        /// Tray list
        /// </summary>
        private string _trayList;

        /// <summary>
        /// Synchronized state with device
        /// </summary>
        private bool _synchState;

        /// <summary>
        /// A plain auto-property with no change notification. Parse sets it to an empty string when
        /// the element is absent, and InitializeForExport sets it to null.
        /// </summary>
        [XmlElement("MachineGuid")]
        public string MachineGuid { get; set; }

        [XmlElement("TrayAssignment")]
        public string TrayList
        {
            get
            {
                return this._trayList;
            }

            set
            {
                // Unlike the plain auto-properties beside it, this goes through
                // SetPropertyAndNotify with the property name. IsAssignedToTray and GetTrayList
                // read the raw string it stores.
                this.SetPropertyAndNotify<string>(ref this._trayList, value, "TrayList");
            }
        }

        [XmlElement("SynchState")]
        public bool SynchState
        {
            get
            {
                return this._synchState;
            }

            set
            {
                this.SetPropertyAndNotify<bool>(ref this._synchState, value, "SynchState");
            }
        }

        [XmlElement("DeviceSerialNumber")]
        public string DeviceSerialNumber { get; set; }

        /// <summary>
        /// A public field rather than a property. Copy carries it over,
        /// InitializeEngineParamForCopy sets it to 0, and neither Parse nor Equals reads it.
        /// </summary>
        [XmlElement("CommittedCheck")]
        public ulong CommittedCheck;

        /// <summary>
        /// Media manual dialog
        /// </summary>
        [XmlIgnore]
        public string MediaManual { get; set; }

        [XmlIgnore]
        public bool IsAssignedToTray
        {
            get
            {
                // A null or whitespace-only string counts as no assignment, which matches the
                // empty list that GetTrayList returns.
                return !string.IsNullOrWhiteSpace(this.TrayList);
            }
        }

        /// <summary>
        /// Is all settings applied on the Device or not
        /// </summary>
        private bool _isApplied;

        [XmlIgnore]
        public bool IsApplied
        {
            get
            {
                return _isApplied;
            }
            set
            {
                this.SetPropertyAndNotify<bool>(ref this._isApplied, value, "IsApplied");
            }
        }

        /// <summary>
        /// Check whether the other media is the same media on the device
        /// </summary>
        /// <param name="other">A CustomMedia instance</param>
        /// <returns>True: The same media; False: Otherwise</returns>
        public virtual bool IsSame(CustomMedia other)
        {
            return false;
        }

        public virtual bool IsValidStateForUnsync()
        {
            // With the base CustomPaperId getter returning an empty string, this is false. It can
            // only become true through an override that stores null, the value
            // UpdateStateForUnsync assigns.
            if (this.CustomPaperId == null)
            {
                return true;
            }
            return false;
        }

        public virtual bool IsValidStateForSync()
        {
            return true;
        }

        public virtual void UpdateStateForUnsync()
        {
            this.CustomPaperId = null;
        }

        public virtual void UpdateStateForSync()
        {
        }

        protected override MediaBase CreateInstanceCore()
        {
            return new CustomMedia();
        }

        protected override void CloneCore(MediaBase source)
        {
            // Cloning reuses Copy with forClone set, so every field Copy handles is carried into
            // the instance made by CreateInstanceCore.
            this.Copy(source, true);
        }

        public override void Validate()
        {
            dev.Check(this.IsValid(), "CustomMedia", "CustomMedia in-corrected");
        }

        public override void Copy(MediaBase other, bool forClone = false)
        {
            // Base fields are copied first. The block below runs only when the source is a
            // CustomMedia; otherwise these fields keep their current values.
            base.Copy(other, forClone);
            var src = other as CustomMedia;
            if (src != null)
            {
                this.MachineGuid = src.MachineGuid;
                this.TrayList = src.TrayList;
                this.SynchState = src.SynchState;
                this.CustomPaperId = src.CustomPaperId;
                this.PaperNameId = src.PaperNameId;
                this.DeviceSerialNumber = src.DeviceSerialNumber;
                this.CommittedCheck = src.CommittedCheck;
                this.MediaManual = src.MediaManual;
            }
        }

        public override void InitializeEngineParamForCopy()
        {
            // Sets the committed check to 0 so the copy does not carry the source's value, then
            // lets the base reset its own parameters.
            this.CommittedCheck = 0;
            base.InitializeEngineParamForCopy();
        }

        /// <summary>
        /// Get tray list as IEnumerable
        /// </summary>
        /// <returns></returns>
        public IEnumerable<string> GetTrayList()
        {
            if (string.IsNullOrWhiteSpace(this.TrayList))
            {
                return new List<string>();
            }

            // Splits on commas, trims each entry and sorts with the default string comparer, so '
            // 3,1 , 2' gives 1, 2, 3. Ordering is textual, so '10' sorts before '2', and the empty
            // entry in '1,,2' is kept and sorts first.
            return this.TrayList.Split(new char[] { ',' }).Select<string, string>(p => p.Trim()).OrderBy(x => x).ToList();
        }

        /// <summary>
        /// Set tray list
        /// </summary>
        /// <param name="trayList">The tray number list to configure.</param>
        public void SetTrayList(IEnumerable<string> trayList)
        {
            // Null or empty input stores an empty string, not null. Otherwise entries are joined
            // with commas as given, without trimming or sorting; GetTrayList normalizes them on
            // read.
            if (trayList == null || trayList.Count() == 0)
            {
                this.TrayList = string.Empty;
                return;
            }

            this.TrayList = string.Join(",", trayList.ToArray<string>());
        }

        /// <summary>
        /// Remove specified trays from the assigned tray list
        /// </summary>
        /// <param name="trayNumbers">Tray numbers to remove.</param>
        /// <returns>True: The tray list is changed; False: The tray list is not changed.</returns>
        public bool RemoveTrays(IEnumerable<string> trayNumbers)
        {
            var trays = this.GetTrayList().ToList<string>();
            var result = false;
            foreach (var t in trayNumbers)
            {
                // List.Remove drops only the first match: for trays 1,2,2, removing 2 leaves 1,2
                // and returns true. A null trayNumbers throws in the foreach.
                result |= trays.Remove(t);
            }

            // The list is written back even when nothing was removed, so TrayList always ends up
            // trimmed and sorted after this call.
            this.SetTrayList(trays);

            return result;
        }

        /// <summary>
        /// Initialize value for export
        /// </summary>
        public virtual void InitializeForExport()
        {
            // Clears the device binding (paper ids, trays, sync flag, machine id) but leaves
            // DeviceSerialNumber, CommittedCheck and MediaManual as they are.
            this.CustomPaperId = null;
            this.PaperNameId = null;
            this.TrayList = null;
            this.SynchState = false;
            this.MachineGuid = null;
        }

        /// <summary>
        /// Parse xml node from file
        /// </summary>
        /// <param name="element">Media definition element</param>
        public override void Parse(XElement element)
        {
            base.Parse(element);
            var mGuid = element.Element("MachineGuid");
            var tList = element.Element("TrayAssignment");
            var dSNumber = element.Element("DeviceSerialNumber");
            this.MachineGuid = mGuid == null ? string.Empty : mGuid.Value;
            this.TrayList = tList == null ? string.Empty : tList.Value;
            this.DeviceSerialNumber = dSNumber == null ? string.Empty : dSNumber.Value;

            // SynchState stays unchanged when the element is absent. A present but unparsable
            // value sets it to false, because bool.TryParse outputs false on failure.
            if (element.Element("SynchState") != null)
            {
                bool p;
                bool.TryParse(element.Element("SynchState").Value, out p);
                this.SynchState = p;
            }
        }

        /// <summary>
        /// Check the same-value or not
        /// </summary>
        /// <param name="other">A CustomMedia instance</param>
        /// <returns>True: The same-value; False: Otherwise</returns>
        public override bool Equals(MediaBase other)
        {
            if (!base.Equals(other))
            {
                return false;
            }

            CustomMedia o = other as CustomMedia;
            if (o == null)
            {
                return false;
            }

            if (this.SynchState != o.SynchState)
            {
                return false;
            }

            // Compares the sorted, trimmed lists, so '2,1' and '1, 2' are equal. MachineGuid,
            // DeviceSerialNumber, CommittedCheck and MediaManual are not part of equality.
            if (!(CommonUtils.AreEqualCollectionItems(this.GetTrayList(), o.GetTrayList())))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Return the string representation of this object.
        /// </summary>
        /// <returns>The string</returns>
        public override string ToString()
        {
            StringBuilder ret = new StringBuilder();
            //Base class
            ret.Append(base.ToString());
            // Appends comma-separated Name=value pairs after the base text. Null strings appear as
            // empty values.
            ret.Append(",MachineGuid=" + this.MachineGuid);
            ret.Append(",TrayList=" + this.TrayList);
            ret.Append(",SynchState=" + this.SynchState.ToString());
            ret.Append(",DeviceSerialNumber=" + this.DeviceSerialNumber);
            ret.Append(",CommittedCheck=" + this.CommittedCheck);
            ret.Append(",MediaManual=" + this.MediaManual);
            return ret.ToString();
        }
    }
}
