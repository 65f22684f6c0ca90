/*
 * Holds the column display order for the download media grid in V1_0 display settings.
 * MediaDataGridDisplayIndexs.Read returns this subclass when the XML root element is
 * DownloadMediaDataGridDisplayIndexs. The constructor numbers its sixteen overridden columns 1 to
 * 16 in declaration order, taken from the internal default table. The five inherited columns it
 * does not override (synchronization, weight value, machine, tray number and evaluation) keep the
 * values the base constructor gave them: 2, 7, 10, 11 and 21.
 */
using Com.Ralvirix.Obdavia.Utility.Helper;
using System.Xml;
using System.Xml.Serialization;

namespace Com.Ralvirix.Obdavia.Service.Compatibility.DisplaySettings.V1_0
{
    public class DownloadMediaDataGridDisplayIndexs : MediaDataGridDisplayIndexs
    {


        /// <summary>
        /// This runs after the base constructor, which has already assigned every property through
        /// these overrides, and then renumbers them; for example, ModelDisplayIndex goes from the
        /// base value 8 to 6.
        /// </summary>
        public DownloadMediaDataGridDisplayIndexs()
        {
            IdDisplayIndex = DownloadMediaDataGridDefaultDisplayIndex.DefualtIdDisplayIndex;
            MediaNameDisplayIndex = DownloadMediaDataGridDefaultDisplayIndex.DefualtMediaNameDisplayIndex;
            AuthorDisplayIndex = DownloadMediaDataGridDefaultDisplayIndex.DefualtAuthorDisplayIndex;
            SizeDisplayIndex = DownloadMediaDataGridDefaultDisplayIndex.DefualtSizeDisplayIndex;
            WeightDisplayIndex = DownloadMediaDataGridDefaultDisplayIndex.DefualtWeightDisplayIndex;
            ModelDisplayIndex = DownloadMediaDataGridDefaultDisplayIndex.DefualtModelDisplayIndex;
            StateDisplayIndex = DownloadMediaDataGridDefaultDisplayIndex.DefualtStateDisplayIndex;
            PaperTypeDisplayIndex = DownloadMediaDataGridDefaultDisplayIndex.DefualtPaperTypeDisplayIndex;
            ColorDisplayIndex = DownloadMediaDataGridDefaultDisplayIndex.DefualtColorDisplayIndex;
            PaperCoatedDisplayIndex = DownloadMediaDataGridDefaultDisplayIndex.DefualtPaperCoatedDisplayIndex;
            TexturedDisplayIndex = DownloadMediaDataGridDefaultDisplayIndex.DefualtTexturedDisplayIndex;
            PunchedDisplayIndex = DownloadMediaDataGridDefaultDisplayIndex.DefualtPunchedDisplayIndex;
            PaperSerialDisplayIndex = DownloadMediaDataGridDefaultDisplayIndex.DefualtPaperSerialDisplayIndex;
            MasterMediaNameDisplayIndex = DownloadMediaDataGridDefaultDisplayIndex.DefualtMasterMediaNameDisplayIndex;
            UserSpecific1DisplayIndex = DownloadMediaDataGridDefaultDisplayIndex.DefualtUserSpecific1DisplayIndex;
            UserSpecific2DisplayIndex = DownloadMediaDataGridDefaultDisplayIndex.DefualtUserSpecific2DisplayIndex;
        }

        #region serialize
        /// <summary>
        /// Each override keeps the base element name, so both grid types use the same element
        /// names, and Read tells them apart only by the root element.
        /// </summary>
        [XmlElement("IdDisplayIndex")]
        public override int IdDisplayIndex { get; set; }

        [XmlElement("MediaNameDisplayIndex")]
        public override int MediaNameDisplayIndex { get; set; }

        [XmlElement("AuthorDisplayIndex")]
        public override int AuthorDisplayIndex { get; set; }

        [XmlElement("SizeDisplayIndex")]
        public override int SizeDisplayIndex { get; set; }

        [XmlElement("WeightDisplayIndex")]
        public override int WeightDisplayIndex { get; set; }


        [XmlElement("ModelDisplayIndex")]
        public override int ModelDisplayIndex { get; set; }

        [XmlElement("StateDisplayIndex")]
        public override int StateDisplayIndex { get; set; }

        [XmlElement("PaperTypeDisplayIndex")]
        public override int PaperTypeDisplayIndex { get; set; }

        [XmlElement("ColorDisplayIndex")]
        public override int ColorDisplayIndex { get; set; }

        [XmlElement("PaperCoatedDisplayIndex")]
        public override int PaperCoatedDisplayIndex { get; set; }

        [XmlElement("TexturedDisplayIndex")]
        public override int TexturedDisplayIndex { get; set; }

        [XmlElement("PunchedDisplayIndex")]
        public override int PunchedDisplayIndex { get; set; }

        [XmlElement("PaperSerialDisplayIndex")]
        public override int PaperSerialDisplayIndex { get; set; }

        [XmlElement("MasterMediaNameDisplayIndex")]
        public override int MasterMediaNameDisplayIndex { get; set; }

        [XmlElement("UserSpecific1DisplayIndex")]
        public override int UserSpecific1DisplayIndex { get; set; }

        [XmlElement("UserSpecific2DisplayIndex")]
        public override int UserSpecific2DisplayIndex { get; set; }
        #endregion
    }



    /// <summary>
    /// Gives the download grid's default positions, consecutive from 1; with four fewer columns
    /// than the base table, its numbers run tighter.
    /// </summary>
    internal class DownloadMediaDataGridDefaultDisplayIndex
    {
        /// <summary>
        /// Static initializers run in textual order, so each field reads the one above it already
        /// set; moving a line above the field it reads would make it see 0 and shift every later
        /// value.
        /// </summary>
        public static int DefualtIdDisplayIndex = 1;
        public static int DefualtMediaNameDisplayIndex = DefualtIdDisplayIndex + 1;
        public static int DefualtAuthorDisplayIndex = DefualtMediaNameDisplayIndex + 1;
        public static int DefualtSizeDisplayIndex = DefualtAuthorDisplayIndex + 1;
        public static int DefualtWeightDisplayIndex = DefualtSizeDisplayIndex + 1;

        /// <summary>
        /// Model follows Weight directly here at 6, whereas the base table puts WeightValue at 7
        /// and Model at 8.
        /// </summary>
        public static int DefualtModelDisplayIndex = DefualtWeightDisplayIndex + 1;
        public static int DefualtStateDisplayIndex = DefualtModelDisplayIndex + 1;
        public static int DefualtPaperTypeDisplayIndex = DefualtStateDisplayIndex + 1;
        public static int DefualtColorDisplayIndex = DefualtPaperTypeDisplayIndex + 1;
        public static int DefualtPaperCoatedDisplayIndex = DefualtColorDisplayIndex + 1;
        public static int DefualtTexturedDisplayIndex = DefualtPaperCoatedDisplayIndex + 1;
        public static int DefualtPunchedDisplayIndex = DefualtTexturedDisplayIndex + 1;
        public static int DefualtPaperSerialDisplayIndex = DefualtPunchedDisplayIndex + 1;
        public static int DefualtMasterMediaNameDisplayIndex = DefualtPaperSerialDisplayIndex + 1;
        public static int DefualtUserSpecific1DisplayIndex = DefualtMasterMediaNameDisplayIndex + 1;
        public static int DefualtUserSpecific2DisplayIndex = DefualtUserSpecific1DisplayIndex + 1;

    }

}
