/*
 * Carries one media setting record as mutable properties, with sentinel values that mark numeric
 * fields as not yet set. The constructor writes those sentinels, so a fresh instance can be told
 * apart from one that holds real zero values.
 */
using Com.Ralvirix.Obdavia.Model.Kurofune.Constants;

using System.Xml.Serialization;

namespace Com.Ralvirix.Obdavia.Model.Kurofune
{
    public class Control
    {
        /// <summary>
        /// Marks MqpStatus as unset, so code that reads it must compare against this field rather
        /// than against zero.
        /// </summary>
        public static readonly int MqpStatusNotSpecifiedValue = 999999;     // Arbitrary.
        public static readonly int ThicknessNotSpecifiedValue = -1;         // Arbitrary.

        /// <summary>
        /// PaperWeight, PaperTypeIndexNumber and PaperTypeIndexShiftQuality use a literal -1 as
        /// unset. This is the same number as ThicknessNotSpecifiedValue but has no named constant.
        /// Coating starts at MA_NONE, and every other property keeps its type default, so strings
        /// and arrays start as null.
        /// </summary>
        public Control()
        {
            Thickness = ThicknessNotSpecifiedValue;
            PaperWeight = -1;
            PaperTypeIndexNumber = -1;
            PaperTypeIndexShiftQuality = -1;
            PaperCoated = MediaCoatingEnum.MA_NONE;

            MqpStatus = MqpStatusNotSpecifiedValue;
        }

        public string MakerName { get; set; }

        public string MediaName { get; set; }

        public string UserRegisName { get; set; }

        public int Thickness { get; set; }

        public double PaperWeight { get; set; }

        public int PaperTypeIndexNumber { get; set; }

        public double PaperTypeIndexShiftQuality { get; set; }
        
        public string PaperType { get; set; }
        
        public MediaCoatingEnum PaperCoated { get; set; }

        public bool TexturesSetting { get; set; }

        public bool Punched { get; set; }

        public MediaColorEnum Color { get; set; }

        public uint PaperSize { get; set; }
        
        public double PaperSizeUnknownMain { get; set; }

        public double PaperSizeUnknownVertical { get; set; }

        public byte SettingStateInfo { get; set; }

        public byte MqpEvaluationResultsManagementVersion { get; set; }

        public bool TwoSidedPrinting { get; set; }

        public bool PaperAutoSelect { get; set; }

        public byte[] MosesParam { get; set; }

        public byte[] SerialNumber { get; set; }

        public byte[] MqpRank { get; set; }

        public int MqpStatus { get; set; }
    }
}
