/*
 * Holds one machine's configuration and reads it from a "Machine" XML element, filling in defaults
 * and moving older layouts into newer ones as it goes. The XElement constructor parses each value
 * with a fallback. It then derives InputTrays from the tray assignments, DfeVendor from the
 * external controller, a DfeConnectionSettings from a bare ExIpAddress, and feeder options from
 * the input trays when none are stored. Validate checks the loaded values and uses ExternalType to
 * decide which connection settings are required. Read-only properties such as InputTrayInfoType
 * and DefaultCalibrationTypeName derive answers from the feeder options, trays and calibrations,
 * and Clone gives a copy whose lists and connection settings are new objects.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using Com.Ralvirix.Obdavia.Model.Enums;
using Com.Ralvirix.Obdavia.Model.Machine;
using Com.Ralvirix.Obdavia.Utility;
using Com.Ralvirix.Obdavia.Utility.Helper;

namespace Com.Ralvirix.Obdavia.Model.Setting
{
    /// <summary>
    /// Serializable through XmlSerializer with root "Machine". The parameterless constructor leaves
    /// every list except Tray1AvailablePaperSizes null, while the XElement constructor sets each
    /// list it parses to a list, possibly an empty one.
    /// </summary>
    [Serializable]
    [System.Xml.Serialization.XmlRootAttribute("Machine")]
    public class MachineSetting : IModel, ICloneable
    {
        /// <summary>
        /// Feeder options that mark the Anatolia tray layout; InputTrayInfoType tests this set
        /// before the Siberia one, so Anatolia wins when options of both kinds are present.
        /// </summary>
        private static readonly HashSet<FeederOption> _anatoliaOptions = new HashSet<FeederOption>
        {
            FeederOption.LCTAnatolia1,
            FeederOption.LCTAnatolia2,
            FeederOption.LCTAnatolia3
        };

        /// <summary>
        /// Siberia counterpart, consulted only when no Anatolia option matched.
        /// </summary>
        private static readonly HashSet<FeederOption> _siberiaOptions = new HashSet<FeederOption>
        {
            FeederOption.LCTSiberia
        };

        /// <summary>
        /// Defaults to 1 both here and when the XElement constructor finds no "Version" element.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Version")]
        public int Version
        {
            get;
            set;
        } = 1;

        /// <summary>
        /// Has no XML attribute and is not read by the XElement constructor; it starts as an empty
        /// list, and Clone leaves the copy sharing this same list instance.
        /// </summary>
        public List<PaperSize> Tray1AvailablePaperSizes
        {
            get;
            set;
        } = new List<PaperSize>();

        /// <summary>
        /// Used by XmlSerializer; properties without initializers keep their type defaults, so, for
        /// example, Destination does not get the Europe fallback that the XElement constructor
        /// applies.
        /// </summary>
        public MachineSetting()
        {
        }

        /// <summary>
        /// Builds the setting from a "Machine" element; order matters where one value falls back on
        /// another, so ExternalControl is read before DfeVendor and FeederOptions, and InputTrays
        /// is read before the feeder defaults.
        /// </summary>
        public MachineSetting(XElement element)
        {
            Version = XmlHelper.ParseElementValue<int>(element, "Version", 1);
            // Descendants matches at any depth below element, unlike the Element lookups used for
            // Destination and the connection settings, which see direct children only.
            TrayAssigns = element.Descendants("Trays").Select(e => new TrayAssign(e)).ToList();
            OutputTrays = element.Descendants("OutputBin").Select(e => e.Value).ToList();
            InputTrays = element.Descendants("InputBin").Select(e => e.Value).ToList();
            // Layouts without InputBin elements fall back to the tray numbers of the assignments,
            // e.g. Trays with numbers "1", "2", "3" give InputTrays ["1","2","3"]; with neither
            // present InputTrays stays empty.
            if (InputTrays.Count == 0 && TrayAssigns.Count > 0)
            {
                InputTrays = TrayAssigns.Select(x => x.TrayNumber).ToList();
            }
            // Missing string elements become empty strings rather than null, so the not-empty
            // checks in Validate catch them.
            Guid = XmlHelper.ParseElementValue<string>(element, "Guid", string.Empty);
            ExIpAddress = XmlHelper.ParseElementValue<string>(element, "ExIpAddress", string.Empty);
            MachineName = XmlHelper.ParseElementValue<string>(element, "MachineName", string.Empty);
            DeviceUUID = XmlHelper.ParseElementValue<string>(element, "DeviceUUID", string.Empty);
            SerialNumber = XmlHelper.ParseElementValue<string>(element, "SerialNumber", string.Empty);
            this.Machine = XmlHelper.ParseElementValue<MachineType>(element, "MachineType", MachineType.Unknown);
            MachineModel = XmlHelper.ParseElementValue<MachineModel>(element, "MachineModelType", MachineModel.All);
            ExternalType = XmlHelper.ParseElementValue<ExternalControlType>(element, "ExternalControl", ExternalControlType.Unknown);
            // The default vendor depends on ExternalType, so ExternalControl has to be parsed
            // first; Kurofune gives Ralvirix, and any other type gives None.
            DfeVendor = XmlHelper.ParseElementValue<DfeVendor>(element, "DfeVendor",
                ExternalType == ExternalControlType.Kurofune ? DfeVendor.Ralvirix : DfeVendor.None);
            Calibrations = element.Descendants("Calibration").Select(e => new CalibrationInfo(e)).ToList();
            // Destination is resolved in three steps: a value the enum parser accepts is used
            // directly; if the result is Unknown, the raw text is looked up through
            // DestinationName; with no Destination element at all, Europe is assumed.
            if (element.Element("Destination") != null)
            {
                Destination = XmlHelper.ParseElementValue<Destination>(element, "Destination", Destination.Unknown);
                if (Destination == Destination.Unknown)
                {
                    Destination = DestinationName.GetDestination(element.Element("Destination").Value);
                }
            }
            else
            {
                Destination = Destination.Europe;
            }
            ModelName = XmlHelper.ParseElementValue<string>(element, "ModelName", string.Empty);
            // Becomes 0 when missing, which Validate rejects because it requires CatalogMaxEntries
            // > 0.
            CatalogMaxEntries = XmlHelper.ParseElementValue<int>(element, "CatalogMaxEntries", 0);
            ControlVersion = XmlHelper.ParseElementValue<string>(element, "ControlVersion", string.Empty);
            // NotSet is the fallback for both this and FiveStationTonerType; Validate checks them
            // with IsDefined rather than rejecting NotSet outright.
            PunchUnit = XmlHelper.ParseElementValue<PunchUnitTwoHolesType>(element, "PunchUnit", PunchUnitTwoHolesType.NotSet);
            FiveStationTonerType = XmlHelper.ParseElementValue<FiveStationTonerType>(element, "FiveStationTonerType", FiveStationTonerType.NotSet);
            SwapKSpecialToners = XmlHelper.ParseElementValue<bool>(element, "SwapKSpecialToners", false);

            // A missing connection element leaves the property null rather than an empty
            // ConnectionSettings, and HasPrinterConnectionSetting and the validation helpers test
            // for that null.
            XElement dfeElement = element.Element("DfeConnectionSettings");
            DfeConnectionSettings = dfeElement != null ? new ConnectionSettings(dfeElement) : null;
            XElement printerElement = element.Element("PrinterConnectionSettings");
            PrinterConnectionSettings = printerElement != null ? new ConnectionSettings(printerElement) : null;
            // Moves a legacy ExIpAddress into DfeConnectionSettings only when no
            // DfeConnectionSettings element exists, then sets ExIpAddress to null so the address
            // is held in one place; when both are present, ExIpAddress is kept as read.
            if (!string.IsNullOrEmpty(ExIpAddress) && DfeConnectionSettings == null)
            {
                DfeConnectionSettings = new ConnectionSettings(ExIpAddress);
                ExIpAddress = null;
            }

            // Both element names are read into one list, FeederOptions entries first and
            // FinisherOptions entries after, and each element's text is parsed as a FeederOption.
            FeederOptions = element.Descendants("FeederOptions")
                .Concat(element.Descendants("FinisherOptions"))
                .Select(e => XmlHelper.ParseValue<FeederOption>(e.Value))
                .ToList();
            // With no stored options and any ExternalType except None, defaults are derived;
            // because a missing ExternalControl falls back to Unknown, a file lacking that element
            // also gets them. A3TrayKit is always added, and the tray layout then decides which
            // LCT option follows.
            if (FeederOptions.Count == 0 && ExternalType != ExternalControlType.None)
            {
                FeederOptions.Add(FeederOption.A3TrayKit);
                InputTrayInfoType trayType = InputTrayNames.GetInputTrayType(InputTrays);
                if (trayType == InputTrayInfoType.Siberia)
                {
                    FeederOptions.Add(FeederOption.LCTSiberia);
                }
                else if (trayType == InputTrayInfoType.Anatolia)
                {
                    // Each Anatolia option is tied to one tray number, e.g. InputTrays
                    // ["1","2","3","5"] adds LCTAnatolia1 and LCTAnatolia2 but not LCTAnatolia3.
                    if (InputTrays.Contains("3"))
                    {
                        FeederOptions.Add(FeederOption.LCTAnatolia1);
                    }
                    if (InputTrays.Contains("5"))
                    {
                        FeederOptions.Add(FeederOption.LCTAnatolia2);
                    }
                    if (InputTrays.Contains("7"))
                    {
                        FeederOptions.Add(FeederOption.LCTAnatolia3);
                    }
                }
            }
        }

        /// <summary>
        /// Serialized as repeated "Trays" elements, the name the XElement constructor reads back
        /// with Descendants.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Trays")]
        public List<TrayAssign> TrayAssigns
        {
            get;
            set;
        }

        /// <summary>
        /// The XML element name is "FinisherOptions"; the XElement constructor reads it as well as
        /// "FeederOptions".
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("FinisherOptions")]
        public List<FeederOption> FeederOptions
        {
            get;
            set;
        }

        /// <summary>
        /// Each string is written as its own OutputBin element with no enclosing wrapper, the shape
        /// the XElement constructor reads back; InputTrays works the same way with InputBin.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("OutputBin")]
        public List<string> OutputTrays
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("InputBin")]
        public List<string> InputTrays
        {
            get;
            set;
        }

        /// <summary>
        /// Computed on every read and not serialized. It returns a new list of the assignment tray
        /// numbers that InputTrayNames accepts as assignable, sorted with the default string
        /// comparer, so "10" comes before "2". The result is empty, not null, when there are no
        /// assignments.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute]
        public IEnumerable<string> AssignableInputTrayNameList
        {
            get
            {
                List<string> trayNames = new List<string>();
                if (TrayAssigns == null || TrayAssigns.Count == 0)
                {
                    return trayNames;
                }
                foreach (TrayAssign tray in TrayAssigns)
                {
                    if (InputTrayNames.IsAssignableTray(tray.TrayNumber))
                    {
                        trayNames.Add(tray.TrayNumber);
                    }
                }
                trayNames.Sort();
                return trayNames;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("Guid")]
        public string Guid
        {
            get;
            set;
        }

        /// <summary>
        /// Older location of the DFE address; the XElement constructor moves it into
        /// DfeConnectionSettings and clears it when no DfeConnectionSettings element is present.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("ExIpAddress")]
        public string ExIpAddress
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("MachineName")]
        public string MachineName
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("DeviceUUID")]
        public string DeviceUUID
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("SerialNumber")]
        public string SerialNumber
        {
            get;
            set;
        }

        /// <summary>
        /// The property is named Machine, but its XML element is "MachineType", matching the name
        /// the XElement constructor reads.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("MachineType")]
        public MachineType Machine
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("MachineModelType")]
        public MachineModel MachineModel
        {
            get;
            set;
        }

        /// <summary>
        /// Not read by the XElement constructor, so it is set only through XmlSerializer or direct
        /// assignment; ToString still prints it.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("SystemVersion")]
        public string SystemVersion
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("ExternalControl")]
        public ExternalControlType ExternalType
        {
            get;
            set;
        }

        /// <summary>
        /// Validate pairs this with ExternalType: Fiery needs EFI, Kurofune needs Ralvirix or HDM,
        /// and None needs None.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("DfeVendor")]
        public DfeVendor DfeVendor
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("Calibration")]
        public List<CalibrationInfo> Calibrations
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("Destination")]
        public Destination Destination
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("ModelName")]
        public string ModelName
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("CatalogMaxEntries")]
        public int CatalogMaxEntries
        {
            get;
            set;
        }

        /// <summary>
        /// Not read by the XElement constructor, not printed by ToString and not checked by
        /// Validate.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("AdvancedInfoMax")]
        public int AdvancedInfoMax
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("ControlVersion")]
        public string ControlVersion
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("PunchUnit")]
        public PunchUnitTwoHolesType PunchUnit
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("FiveStationTonerType")]
        public FiveStationTonerType FiveStationTonerType
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("SwapKSpecialToners")]
        public bool SwapKSpecialToners
        {
            get;
            set;
        }

        /// <summary>
        /// Has no XML attribute and is not read by the XElement constructor; Clone leaves the copy
        /// referring to the same instance.
        /// </summary>
        public SizeRange Tray1FreeSizeRange
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("DfeConnectionSettings")]
        public ConnectionSettings DfeConnectionSettings
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("PrinterConnectionSettings")]
        public ConnectionSettings PrinterConnectionSettings
        {
            get;
            set;
        }

        /// <summary>
        /// Derives the tray layout from FeederOptions whenever that list is non-null, even when it
        /// is empty (which gives Other); only a null list falls back to classifying InputTrays
        /// through InputTrayNames.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute]
        public InputTrayInfoType InputTrayInfoType
        {
            get
            {
                if (FeederOptions != null)
                {
                    if (FeederOptions.Any(x => _anatoliaOptions.Contains(x)))
                    {
                        return InputTrayInfoType.Anatolia;
                    }
                    if (FeederOptions.Any(x => _siberiaOptions.Contains(x)))
                    {
                        return InputTrayInfoType.Siberia;
                    }
                    return InputTrayInfoType.Other;
                }
                return InputTrayNames.GetInputTrayType(InputTrays);
            }
        }

        public bool IsSameTypeAndModel(MachineType type, MachineModel model)
        {
            return this.Machine == type && MachineModel == model;
        }

        /// <summary>
        /// With no calibrations, only a null or empty name counts as valid; otherwise the name must
        /// equal the ProductID of some entry, compared with ==, so case matters.
        /// </summary>
        public bool IsValidCalibrationTypeName(string typeName)
        {
            if (Calibrations == null || Calibrations.Count == 0)
            {
                return string.IsNullOrEmpty(typeName);
            }
            return Calibrations.Any(x => x.ProductID == typeName);
        }

        /// <summary>
        /// Returns null when there are no calibrations. Otherwise it prefers the destination's
        /// default calibration type if some entry carries that name, and falls back to the first
        /// entry's ProductID.
        /// </summary>
        public string DefaultCalibrationTypeName
        {
            get
            {
                if (Calibrations == null || Calibrations.Count == 0)
                {
                    return null;
                }
                CalibrationType defaultType = CalibrationType.Default(Destination);
                if (Calibrations.Any(x => x.ProductID == defaultType.GetName()))
                {
                    return defaultType.GetName();
                }
                return Calibrations.First().ProductID;
            }
        }

        /// <summary>
        /// True only when printer settings exist and have a non-empty HostName, the same test the
        /// DFE and Fiery validators use to decide whether to validate the printer settings.
        /// </summary>
        public bool HasPrinterConnectionSetting
        {
            get
            {
                return PrinterConnectionSettings != null && !string.IsNullOrEmpty(PrinterConnectionSettings.HostName);
            }
        }

        /// <summary>
        /// Writes one "Name=value" line per property in a fixed order, with lists joined by commas;
        /// Guid, TrayAssigns, FeederOptions, DfeVendor and the connection settings are not
        /// included.
        /// </summary>
        public override string ToString()
        {
            StringBuilder builder = new StringBuilder();
            builder.AppendLine(string.Format("{0}={1}", "ExIpAddress", ExIpAddress));
            builder.AppendLine(string.Format("{0}={1}", "MachineName", MachineName));
            builder.AppendLine(string.Format("{0}={1}", "DeviceUUID", DeviceUUID));
            builder.AppendLine(string.Format("{0}={1}", "SerialNumber", SerialNumber));
            builder.AppendLine(string.Format("{0}={1}", "Machine", this.Machine));
            builder.AppendLine(string.Format("{0}={1}", "MachineModel", MachineModel));
            builder.AppendLine(string.Format("{0}={1}", "SystemVersion", SystemVersion));
            builder.AppendLine(string.Format("{0}={1}", "ExternalType", ExternalType));
            builder.AppendLine(string.Format("{0}={1}", "Calibrations", toStringList(Calibrations?.Select(x => x.ProductID))));
            builder.AppendLine(string.Format("{0}={1}", "Destination", Destination));
            builder.AppendLine(string.Format("{0}={1}", "ModelName", ModelName));
            builder.AppendLine(string.Format("{0}={1}", "CatalogMaxEntries", CatalogMaxEntries));
            builder.AppendLine(string.Format("{0}={1}", "ControlVersion", ControlVersion));
            builder.AppendLine(string.Format("{0}={1}", "PunchUnit", PunchUnit));
            builder.AppendLine(string.Format("{0}={1}", "FiveStationTonerType", FiveStationTonerType));
            builder.AppendLine(string.Format("{0}={1}", "SwapKSpecialToners", SwapKSpecialToners));
            builder.AppendLine(string.Format("{0}={1}", "OutputTrays", toStringList(OutputTrays)));
            builder.AppendLine(string.Format("{0}={1}", "InputTrays", toStringList(InputTrays)));
            return builder.ToString();
        }

        /// <summary>
        /// A null sequence yields an empty string, so ToString prints "Calibrations=" when
        /// Calibrations is null.
        /// </summary>
        private static string toStringList<T>(IEnumerable<T> list)
        {
            if (list == null)
            {
                return string.Empty;
            }
            return string.Join(",", list.ToArray());
        }

        /// <summary>
        /// Checks run in a fixed order: general fields first, then the connection settings and
        /// vendor pairing for the ExternalType, then the remaining identity and capability fields.
        /// Each dev.Check call is given a condition, the property name and a message. For
        /// ExternalType values other than Fiery, Kurofune and None, the switch does nothing, so
        /// neither the connection settings nor DfeVendor are checked.
        /// </summary>
        public void Validate()
        {
            // MachineName must have a length from 1 to 64 as measured by
            // CommonUtils.GetStringLength.
            int nameLength = CommonUtils.GetStringLength(MachineName);
            dev.Check(nameLength > 0 && nameLength <= 64, "MachineName", string.Format("MachineName uncorrected: {0}", MachineName));
            dev.Check(DestinationEx.IsSupported(Destination), "Destination", string.Format("Destination uncorrected: {0}", Destination));
            dev.Check(ExternalControlEx.IsSupported(ExternalType), "ExternalType", string.Format("External controller is not supported: {0}", ExternalType));
            switch (ExternalType)
            {
                case ExternalControlType.Fiery:
                    _validateFeiryConnectionInfo();
                    if (DfeVendor != DfeVendor.EFI)
                    {
                        // A vendor mismatch is reported by throwing ArgumentException directly
                        // rather than through dev.
                        throw new ArgumentException(string.Format("invalid ExternalType[{0}] & DfeVendor[{1}]", ExternalType, DfeVendor));
                    }
                    break;
                case ExternalControlType.Kurofune:
                    _validateDfeConnectionInfo();
                    if (DfeVendor != DfeVendor.Ralvirix && DfeVendor != DfeVendor.HDM)
                    {
                        throw new ArgumentException(string.Format("invalid ExternalType[{0}] & DfeVendor[{1}]", ExternalType, DfeVendor));
                    }
                    break;
                case ExternalControlType.None:
                    _validateGwConnectionInfo();
                    if (DfeVendor != DfeVendor.None)
                    {
                        throw new ArgumentException(string.Format("invalid ExternalType[{0}] & DfeVendor[{1}]", ExternalType, DfeVendor));
                    }
                    break;
            }
            // An empty InputTrays fails here; the XElement constructor leaves it empty only when
            // neither InputBin nor Trays elements exist.
            dev.Check(InputTrays != null && InputTrays.Count > 0, "InputTrays", "Input tray not corrected");
            dev.CheckNotNullOrEmpty(Guid, "Guid", "Guid not corrected");
            dev.CheckNotNullOrEmpty(DeviceUUID, "DeviceUUID", "DeviceUUID not corrected");
            dev.CheckNotNullOrEmpty(SerialNumber, "SerialNumber", "SerialNumber not corrected");
            dev.Check(MachineTypeExt.IsSupported(this.Machine), "Machine", string.Format("Machine not corrected: {0}", this.Machine));
            dev.Check(MachineModelEx.IsSupported(MachineModel), "MachineModel", string.Format("MachineModel not corrected: {0}", MachineModel));
            dev.CheckNotNullOrEmpty(ModelName, "ModelName", "ModelName not corrected");
            dev.Check(CatalogMaxEntries > 0, "CatalogMaxEntries", string.Format("CatalogMaxEntries not corrected: {0}", CatalogMaxEntries));
            dev.CheckNotNullOrEmpty(ControlVersion, "ControlVersion", "ControlVersion not corrected");
            dev.Check(PunchUnitTwoHolesTypeEx.IsDefined(PunchUnit), "PunchUnit", string.Format("PunchUnit not corrected: {0}", PunchUnit));
            dev.Check(FiveStationTonerTypeEx.IsDefined(FiveStationTonerType), "FiveStationTonerType", string.Format("FiveStationTonerType not corrected: {0}", FiveStationTonerType));
        }

        /// <summary>
        /// Requires printer settings to be present, with host name, user name and password all
        /// non-empty; host and user name appear in their messages, while the password is left out
        /// of its message.
        /// </summary>
        private void _validateGwConnectionInfo()
        {
            dev.CheckNotNull(PrinterConnectionSettings, "PrinterConnectionSettings", "Must set data for PrinterConnectionSettings");
            dev.CheckNotNullOrEmpty(PrinterConnectionSettings.HostName, "HostName", string.Format("GW HostName uncorrected: {0}", PrinterConnectionSettings.HostName));
            dev.CheckNotNullOrEmpty(PrinterConnectionSettings.UserName, "UserName", string.Format("GW UserName uncorrected: {0}", PrinterConnectionSettings.UserName));
            dev.CheckNotNullOrEmpty(PrinterConnectionSettings.Password, "Password", "GW Password uncorrected");
        }

        /// <summary>
        /// Fiery needs full DFE credentials; the printer settings are validated too, but only when
        /// they carry a host name, so an absent or host-less printer entry is accepted.
        /// </summary>
        private void _validateFeiryConnectionInfo()
        {
            dev.CheckNotNull(DfeConnectionSettings, "DfeConnectionSettings", "Must set data for DfeConnectionSettings");
            dev.CheckNotNullOrEmpty(DfeConnectionSettings.HostName, "HostName", string.Format("Fiery HostName uncorrected: {0}", DfeConnectionSettings.HostName));
            dev.CheckNotNullOrEmpty(DfeConnectionSettings.UserName, "UserName", string.Format("Fiery UserName uncorrected: {0}", DfeConnectionSettings.UserName));
            dev.CheckNotNullOrEmpty(DfeConnectionSettings.Password, "Password", "Fiery Password uncorrected");
            if (PrinterConnectionSettings != null && !string.IsNullOrEmpty(PrinterConnectionSettings.HostName))
            {
                _validateGwConnectionInfo();
            }
        }

        /// <summary>
        /// Unlike the Fiery case, only the DFE host name is required here; user name and password
        /// may be empty.
        /// </summary>
        private void _validateDfeConnectionInfo()
        {
            dev.CheckNotNull(DfeConnectionSettings, "DfeConnectionSettings", "Must set data for DfeConnectionSettings");
            dev.CheckNotNullOrEmpty(DfeConnectionSettings.HostName, "HostName", string.Format("DFE HostName uncorrected: {0}", DfeConnectionSettings.HostName));
            if (PrinterConnectionSettings != null && !string.IsNullOrEmpty(PrinterConnectionSettings.HostName))
            {
                _validateGwConnectionInfo();
            }
        }

        /// <summary>
        /// Starts from a shallow MemberwiseClone, so strings, enums and numbers carry over as they
        /// are. It then replaces each non-null list and connection settings object with a new one,
        /// so changes to the copy's collections leave the original untouched. Members that are null
        /// stay null in the copy.
        /// </summary>
        public MachineSetting Clone()
        {
            MachineSetting copy = (MachineSetting)MemberwiseClone();
            if (Calibrations != null)
            {
                // Each CalibrationInfo is rebuilt with only its ProductID set.
                copy.Calibrations = Calibrations.Select(x => new CalibrationInfo { ProductID = x.ProductID }).ToList();
            }
            if (DfeConnectionSettings != null)
            {
                copy.DfeConnectionSettings = new ConnectionSettings(DfeConnectionSettings.HostName, DfeConnectionSettings.UserName, DfeConnectionSettings.Password);
            }
            if (FeederOptions != null)
            {
                copy.FeederOptions = new List<FeederOption>(FeederOptions);
            }
            if (InputTrays != null)
            {
                copy.InputTrays = new List<string>(InputTrays);
            }
            if (OutputTrays != null)
            {
                copy.OutputTrays = new List<string>(OutputTrays);
            }
            if (PrinterConnectionSettings != null)
            {
                copy.PrinterConnectionSettings = new ConnectionSettings(PrinterConnectionSettings.HostName, PrinterConnectionSettings.UserName, PrinterConnectionSettings.Password);
            }
            if (TrayAssigns != null)
            {
                // Each TrayAssign copy is built from CustomPaperId, MediaName and TrayNumber.
                copy.TrayAssigns = TrayAssigns.Select(x => new TrayAssign
                {
                    CustomPaperId = x.CustomPaperId,
                    MediaName = x.MediaName,
                    TrayNumber = x.TrayNumber
                }).ToList();
            }
            return copy;
        }

        /// <summary>
        /// Explicit ICloneable implementation that returns the typed Clone result as object.
        /// </summary>
        object ICloneable.Clone()
        {
            return Clone();
        }
    }
}
