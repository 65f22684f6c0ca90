/*
 * Holds the V1_0 column display order of the media grid and reads it from XML. Read loads the file
 * once as an XmlDocument only to inspect the root element name, then deserializes the whole file
 * again into this class or into the DownloadMediaDataGridDisplayIndexs subclass, so callers get
 * the right type through one entry point. Every property is virtual so the subclass can override
 * it. The constructor fills all twenty-one columns with 1 to 21 in declaration order from
 * MediaDataGridDefaultDisplayIndex.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using Com.Ralvirix.Obdavia.Utility.Constants;
using Com.Ralvirix.Obdavia.Utility.Helper;
using log4net;

namespace Com.Ralvirix.Obdavia.Service.Compatibility.DisplaySettings.V1_0
{
    public class MediaDataGridDisplayIndexs
    {
        public static MediaDataGridDisplayIndexs Read(string path)
        {
            XmlDocument xdoc = new XmlDocument();
            // Load throws for a missing file or malformed XML before any deserialization is
            // attempted.
            xdoc.Load(path);
            // LocalName ignores any namespace prefix, so a prefixed root with the same local name
            // still matches.
            var rootElementName = xdoc.DocumentElement.LocalName;
            // The comparison is exact and case-sensitive; for example, a root named
            // mediaDataGridDisplayIndexs falls through to the ArgumentException.
            if (rootElementName == "MediaDataGridDisplayIndexs")
            {
                return XmlHelper.Deserialize<MediaDataGridDisplayIndexs>(path);
            }
            else if (rootElementName == "DownloadMediaDataGridDisplayIndexs")
            {
                return XmlHelper.Deserialize<DownloadMediaDataGridDisplayIndexs>(path);
            }

            // Any other root is rejected with its name in the message; for example,
            // MediaDataGridColumnWidth from the widths file ends up here.
            throw new ArgumentException($"invalid root element name [{rootElementName}]");
        }

        /// <summary>
        /// Because the properties are virtual, these assignments go to the subclass overrides when
        /// a DownloadMediaDataGridDisplayIndexs is built; its own constructor then renumbers them,
        /// and the five it does not override keep the values set here.
        /// </summary>
        public MediaDataGridDisplayIndexs()
        {
            IdDisplayIndex = MediaDataGridDefaultDisplayIndex.DefualtIdDisplayIndex;
            SynchronizationDisplayIndex = MediaDataGridDefaultDisplayIndex.DefualtSynchronizationDisplayIndex;
            MediaNameDisplayIndex = MediaDataGridDefaultDisplayIndex.DefualtMediaNameDisplayIndex;
            AuthorDisplayIndex = MediaDataGridDefaultDisplayIndex.DefualtAuthorDisplayIndex;
            SizeDisplayIndex = MediaDataGridDefaultDisplayIndex.DefualtSizeDisplayIndex;
            WeightDisplayIndex = MediaDataGridDefaultDisplayIndex.DefualtWeightDisplayIndex;
            WeightValueDisplayIndex = MediaDataGridDefaultDisplayIndex.DefualtWeightValueDisplayIndex;
            ModelDisplayIndex = MediaDataGridDefaultDisplayIndex.DefualtModelDisplayIndex;
            StateDisplayIndex = MediaDataGridDefaultDisplayIndex.DefualtStateDisplayIndex;
            MachineDisplayIndex = MediaDataGridDefaultDisplayIndex.DefualtMachineDisplayIndex;
            TrayNumberDisplayIndex = MediaDataGridDefaultDisplayIndex.DefualtTrayNumberDisplayIndex;
            PaperTypeDisplayIndex = MediaDataGridDefaultDisplayIndex.DefualtPaperTypeDisplayIndex;
            ColorDisplayIndex = MediaDataGridDefaultDisplayIndex.DefualtColorDisplayIndex;
            PaperCoatedDisplayIndex = MediaDataGridDefaultDisplayIndex.DefualtPaperCoatedDisplayIndex;
            TexturedDisplayIndex = MediaDataGridDefaultDisplayIndex.DefualtTexturedDisplayIndex;
            PunchedDisplayIndex = MediaDataGridDefaultDisplayIndex.DefualtPunchedDisplayIndex;
            PaperSerialDisplayIndex = MediaDataGridDefaultDisplayIndex.DefualtPaperSerialDisplayIndex;
            MasterMediaNameDisplayIndex = MediaDataGridDefaultDisplayIndex.DefualtMasterMediaNameDisplayIndex;
            UserSpecific1DisplayIndex = MediaDataGridDefaultDisplayIndex.DefualtUserSpecific1DisplayIndex;
            UserSpecific2DisplayIndex = MediaDataGridDefaultDisplayIndex.DefualtUserSpecific2DisplayIndex;
            // Evaluation takes DefualtEvaluation2DisplayIndex, the last value in the table, which
            // is 21.
            EvaluationDisplayIndex = MediaDataGridDefaultDisplayIndex.DefualtEvaluation2DisplayIndex;
        }

        #region serialize
        /// <summary>
        /// Element names equal the property names, so changing one stops files written under the
        /// old name from filling that property.
        /// </summary>
        [XmlElement("IdDisplayIndex")]
        public virtual int IdDisplayIndex { get; set; }

        [XmlElement("SynchronizationDisplayIndex")]
        public virtual int SynchronizationDisplayIndex { get; set; }

        [XmlElement("MediaNameDisplayIndex")]
        public virtual int MediaNameDisplayIndex { get; set; }

        [XmlElement("AuthorDisplayIndex")]
        public virtual int AuthorDisplayIndex { get; set; }

        [XmlElement("SizeDisplayIndex")]
        public virtual int SizeDisplayIndex { get; set; }

        [XmlElement("WeightDisplayIndex")]
        public virtual int WeightDisplayIndex { get; set; }

        [XmlElement("WeightValueDisplayIndex")]
        public virtual int WeightValueDisplayIndex { get; set; }

        [XmlElement("ModelDisplayIndex")]
        public virtual int ModelDisplayIndex { get; set; }

        [XmlElement("StateDisplayIndex")]
        public virtual int StateDisplayIndex { get; set; }

        [XmlElement("MachineDisplayIndex")]
        public virtual int MachineDisplayIndex { get; set; }

        [XmlElement("TrayNumberDisplayIndex")]
        public virtual int TrayNumberDisplayIndex { get; set; }

        [XmlElement("PaperTypeDisplayIndex")]
        public virtual int PaperTypeDisplayIndex { get; set; }

        [XmlElement("ColorDisplayIndex")]
        public virtual int ColorDisplayIndex { get; set; }

        [XmlElement("PaperCoatedDisplayIndex")]
        public virtual int PaperCoatedDisplayIndex { get; set; }

        [XmlElement("TexturedDisplayIndex")]
        public virtual int TexturedDisplayIndex { get; set; }

        [XmlElement("PunchedDisplayIndex")]
        public virtual int PunchedDisplayIndex { get; set; }

        [XmlElement("PaperSerialDisplayIndex")]
        public virtual int PaperSerialDisplayIndex { get; set; }

        [XmlElement("MasterMediaNameDisplayIndex")]
        public virtual int MasterMediaNameDisplayIndex { get; set; }

        [XmlElement("UserSpecific1DisplayIndex")]
        public virtual int UserSpecific1DisplayIndex { get; set; }

        [XmlElement("UserSpecific2DisplayIndex")]
        public virtual int UserSpecific2DisplayIndex { get; set; }

        [XmlElement("EvaluationDisplayIndex")]
        public virtual int EvaluationDisplayIndex { get; set; }
        #endregion
    }

    /// <summary>
    /// Default column positions, each the previous plus one: Id is 1, Synchronization 2, and so on
    /// up to Evaluation2 at 21.
    /// </summary>
    internal class MediaDataGridDefaultDisplayIndex
    {
        /// <summary>
        /// Initialization follows textual order, so each field sees the one above it already set; a
        /// field that reads one declared below it would see 0 instead.
        /// </summary>
        internal static int DefualtIdDisplayIndex = 1;
        internal static int DefualtSynchronizationDisplayIndex = DefualtIdDisplayIndex + 1;
        internal static int DefualtMediaNameDisplayIndex = DefualtSynchronizationDisplayIndex + 1;
        internal static int DefualtAuthorDisplayIndex = DefualtMediaNameDisplayIndex + 1;
        internal static int DefualtSizeDisplayIndex = DefualtAuthorDisplayIndex + 1;
        internal static int DefualtWeightDisplayIndex = DefualtSizeDisplayIndex + 1;
        /// <summary>
        /// WeightValue sits between Weight and Model here; the download table has no such column.
        /// </summary>
        internal static int DefualtWeightValueDisplayIndex = DefualtWeightDisplayIndex + 1;
        internal static int DefualtModelDisplayIndex = DefualtWeightValueDisplayIndex + 1;
        internal static int DefualtStateDisplayIndex = DefualtModelDisplayIndex + 1;
        internal static int DefualtMachineDisplayIndex = DefualtStateDisplayIndex + 1;
        internal static int DefualtTrayNumberDisplayIndex = DefualtMachineDisplayIndex + 1;
        internal static int DefualtPaperTypeDisplayIndex = DefualtTrayNumberDisplayIndex + 1;
        internal static int DefualtColorDisplayIndex = DefualtPaperTypeDisplayIndex + 1;
        internal static int DefualtPaperCoatedDisplayIndex = DefualtColorDisplayIndex + 1;
        internal static int DefualtTexturedDisplayIndex = DefualtPaperCoatedDisplayIndex + 1;
        internal static int DefualtPunchedDisplayIndex = DefualtTexturedDisplayIndex + 1;
        internal static int DefualtPaperSerialDisplayIndex = DefualtPunchedDisplayIndex + 1;
        internal static int DefualtMasterMediaNameDisplayIndex = DefualtPaperSerialDisplayIndex + 1;
        internal static int DefualtUserSpecific1DisplayIndex = DefualtMasterMediaNameDisplayIndex + 1;
        internal static int DefualtUserSpecific2DisplayIndex = DefualtUserSpecific1DisplayIndex + 1;
        internal static int DefualtEvaluation2DisplayIndex = DefualtUserSpecific2DisplayIndex + 1;
    }

}
