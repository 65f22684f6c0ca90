/*
 * Maps calibration-type identifiers to value objects that carry a localized display label. The
 * static constructor registers nine preset types in one shared lookup. Three of them first pass
 * through _fiveStationCalibration so that GetCalibrationTypeList can tell them apart.
 * GetCalibrationType returns the registered instance for a known identifier and otherwise builds a
 * new object whose label is the identifier itself. Equality compares both identifier and label, so
 * an ad-hoc object and a preset with the same identifier are not equal.
 */
namespace Com.Ralvirix.Obdavia.Model.Machine
{
    using System;
    using System.Collections.Generic;
    using Com.Ralvirix.Obdavia.Model.Setting;
    using Com.Ralvirix.Obdavia.Lang.Properties;
    using Com.Ralvirix.Obdavia.Model.Enums;

    /// <summary>
    /// 検針条件
    /// </summary>
    public sealed class CalibrationType
    {
        /// <summary>
        /// Identifier-to-instance lookup of the presets, filled only in the static constructor;
        /// lookups return these shared instances rather than copies.
        /// </summary>
        private static readonly Dictionary<string, CalibrationType> _presetTypeMap = new Dictionary<string, CalibrationType>();

        /// <summary>
        /// Identifier-to-label table for the three types GetCalibrationTypeList drops when
        /// swapKSpecialToners is false; each entry is also registered in _presetTypeMap by the loop
        /// below.
        /// </summary>
        private static readonly Dictionary<string, string> _fiveStationCalibration = new Dictionary<string, string>();

        private static readonly string PlainPaperJapanName;

        private static readonly string PlainPaperName;

        private static readonly string GlossyPaperJapanName;

        private static readonly string GlossyPaperName;

        private static readonly string MattePaperJapanName;

        private static readonly string MattePaperName;

        private static readonly string BlackPaperPrintWhiteFirstName;

        private static readonly string TransperencyPrintWhiteFirstName;

        private static readonly string MetalicPaperPrintWhiteFirstName;

        static CalibrationType()
        {
            // The identifiers must be assigned before any addToMap call: the fields start as null,
            // and the private constructor would throw ArgumentNullException and fail type
            // initialization.
            PlainPaperJapanName                 = "<prb>PLAIN_PAPER_JAPAN";
            PlainPaperName                      = "<prb>PLAIN_PAPER";
            GlossyPaperJapanName                = "<prb>GLOSSY_PAPER_JAPAN";
            GlossyPaperName                     = "<prb>GLOSSY_PAPER";
            MattePaperJapanName                 = "<prb>MATTE_PAPER_JAPAN";
            MattePaperName                      = "<prb>MATTE_PAPER";
            BlackPaperPrintWhiteFirstName       = "<prb>BLACK_PAPER_PRINTWHITEFIRST";
            TransperencyPrintWhiteFirstName     = "<prb>TRANSPARENCY_PRINTWHITEFIRST";
            MetalicPaperPrintWhiteFirstName     = "<prb>METALLIC_PAPER_PRINTWHITEFIRST";

            addToMap(new CalibrationType( PlainPaperJapanName, Resources.MediaDetailExControlAdvancedCalibrationTypePlainPaperJapan));
            addToMap(new CalibrationType( PlainPaperName, Resources.MediaDetailExControlAdvancedCalibrationTypePlainPaper) );
            addToMap(new CalibrationType( GlossyPaperJapanName, Resources.MediaDetailExControlAdvancedCalibrationTypeGlossyPaperJapan));
            addToMap(new CalibrationType( GlossyPaperName, Resources.MediaDetailExControlAdvancedCalibrationTypeGlossyPaper) );
            addToMap(new CalibrationType( MattePaperJapanName, Resources.MediaDetailExControlAdvancedCalibrationTypeMattePaperJapan));
            addToMap(new CalibrationType( MattePaperName, Resources.MediaDetailExControlAdvancedCalibrationTypeMattePaper) );

            // Storing these three here first lets GetCalibrationTypeList recognize them by
            // ProductID, and the loop below then registers them like the six above.
            _fiveStationCalibration.Add( BlackPaperPrintWhiteFirstName, Resources.MediaDetailExControlAdvancedCalibrationTypeBlackPaperPrintingWhiteFirst);
            _fiveStationCalibration.Add( TransperencyPrintWhiteFirstName, Resources.MediaDetailExControlAdvancedCalibrationTypeTransparencyPrintingWhiteFirst);
            _fiveStationCalibration.Add( MetalicPaperPrintWhiteFirstName, Resources.MediaDetailExControlAdvancedCalibrationTypeMetallicPaperPrintingWhiteFirst);

            foreach (var pair in _fiveStationCalibration)
            {
                addToMap(new CalibrationType( pair.Key, pair.Value));
            }
        }

        private static void addToMap(CalibrationType type)
        {
            // Dictionary.Add throws ArgumentException on a repeated identifier, so each preset
            // name may be registered once only.
            _presetTypeMap.Add(type.GetName(), type);
        }

        private string _name;

        private string _displayName;

        /// <summary>
        /// Any destination other than Japan falls to the plain-paper preset; both branches return a
        /// registered shared instance.
        /// </summary>
        public static CalibrationType Default(Destination distination)
        {
            if (distination == Destination.Japan)
            {
                return GetCalibrationType(PlainPaperJapanName);
            }
            else
            {
                return GetCalibrationType(PlainPaperName);
            }
        }

        public static CalibrationType GetCalibrationType(string name)
        {
            if (name == null)
            {
                throw new ArgumentNullException("name");
            }

            // Example: a registered identifier returns its preset with the localized label. An
            // unknown one such as "CUSTOM_X" yields a fresh object whose name and display name are
            // both "CUSTOM_X", built anew on each call.
            if (_presetTypeMap.ContainsKey(name))
            {
                return _presetTypeMap[name];
            }
            else
            {
                return new CalibrationType(name, name);
            }
        }

        public static List<CalibrationType> GetCalibrationTypeList(List<CalibrationInfo> calibrations, bool swapKSpecialToners)
        {
            var ret = new List<CalibrationType>();

            foreach (var info in calibrations)
            {
                // An entry is kept when swapping is allowed or its ProductID is not in
                // _fiveStationCalibration. Example: with the flag false, ProductIDs for the
                // plain-paper and black-paper white-first identifiers yield only the plain-paper
                // type. Input order and duplicates are preserved, and a null ProductID throws
                // ArgumentNullException on either path.
                if (swapKSpecialToners || !_fiveStationCalibration.ContainsKey(info.ProductID))
                {
                    ret.Add(CalibrationType.GetCalibrationType(info.ProductID));
                }
            }

            return ret;
        }

        /// <summary>
        /// Private, so instances come only from the static constructor and GetCalibrationType, and
        /// both fields are guaranteed non-null.
        /// </summary>
        private CalibrationType(string name, string displayName)
        {
            if (name == null)
            {
                throw new ArgumentNullException("name");
            }

            if (displayName == null)
            {
                throw new ArgumentNullException("displayName");
            }

            _name = name;
            _displayName = displayName;
        }

        public string GetName()
        {
            return _name;
        }

        public string GetDisplayName()
        {
            return _displayName;
        }

        public override bool Equals(object obj)
        {
            var other = obj as CalibrationType;

            if (other == null)
            {
                return false;
            }

            // Identifier and label must both match, so an unknown identifier given the same text
            // as a preset's name still differs from that preset by label.
            if (_name != other._name)
            {
                return false;
            }

            if (_displayName != other._displayName)
            {
                return false;
            }

            return true;
        }

        public override int GetHashCode()
        {
            // XORs the hashes of the same two fields Equals compares, which keeps equal objects
            // hashing alike; both fields are non-null by construction.
            return _name.GetHashCode() ^ _displayName.GetHashCode();
        }
    }
}
