/*
 * Maps each paper size code to a private record holding its full and orientation-free resource
 * names, its width and height, and its default unit, and answers every lookup from that one static
 * table. Code-based lookups for name, dimensions and unit read the entry for a key and fall back
 * to an empty string, zeros or Millimeter when the key is absent. Size-based lookups scan the
 * table for the first entry within five units of the given size on each axis. One of them accepts
 * only the given orientation and snaps the caller's values to the table's, while the other accepts
 * either orientation and builds a display string. No method here modifies the table after its
 * static initialisation.
 */
using Com.Ralvirix.Obdavia.Lang.Properties;
using System;
using System.Collections.Generic;
using System.Linq;
using Com.Ralvirix.Obdavia.Utility;

namespace Com.Ralvirix.Obdavia.Model.Enums
{
    public class PaperSizeConversion
    {
        /// <summary>
        /// The first number passed to each PaperSizeWH is stored as Height and the second as Width,
        /// so A4_SEF gets Width 2970 and Height 2100 while A4_LEF gets Width 2100 and Height 2970.
        /// The display fallback divides sizes by ten and labels them in millimetres, so 2970 shows
        /// as 297. Entries given no unit argument default to Millimeter. Indeterminate is entered
        /// first with 0 by 0, so it also matches any size within five units of zero.
        /// </summary>
        private static Dictionary<PaperSize, PaperSizeWH> displayMap = new Dictionary<PaperSize, PaperSizeWH>()
        {
            { PaperSize.Indeterminate, new PaperSizeWH(Resources.PaperSizeCodeType_Indeterminate ,Resources.PaperSizeCodeType_Indeterminate ,0,0) },
            { PaperSize.A3_SEF, new PaperSizeWH(Resources.PaperSizeCodeType_A3_SEF, Resources.obdavia_paper_size_item_A3,2970, 4200)},
            { PaperSize.A4_SEF, new PaperSizeWH(Resources.PaperSizeCodeType_A4_SEF, Resources.obdavia_paper_size_item_A4, 2100, 2970) },
            { PaperSize.A4_LEF, new PaperSizeWH(Resources.PaperSizeCodeType_A4_LEF, Resources.obdavia_paper_size_item_A4, 2970, 2100) },
            { PaperSize.A5_SEF, new PaperSizeWH(Resources.PaperSizeCodeType_A5_SEF, Resources.obdavia_paper_size_item_A5, 1480, 2100) },
            { PaperSize.A5_LEF, new PaperSizeWH(Resources.PaperSizeCodeType_A5_LEF, Resources.obdavia_paper_size_item_A5, 2100, 1480) },
            { PaperSize.A6_SEF, new PaperSizeWH(Resources.PaperSizeCodeType_A6_SEF, Resources.obdavia_paper_size_item_A6, 1050, 1480) },
            { PaperSize.B4_SEF, new PaperSizeWH(Resources.PaperSizeCodeType_B4_SEF, Resources.obdavia_paper_size_item_B4, 2570, 3640) },
            { PaperSize.B5_SEF, new PaperSizeWH(Resources.PaperSizeCodeType_B5_SEF, Resources.obdavia_paper_size_item_B5, 1820, 2570) },
            { PaperSize.B5_LEF, new PaperSizeWH(Resources.PaperSizeCodeType_B5_LEF, Resources.obdavia_paper_size_item_B5, 2570, 1820) },
            { PaperSize.B6_SEF, new PaperSizeWH(Resources.PaperSizeCodeType_B6_SEF, Resources.obdavia_paper_size_item_B6, 1280, 1820) },
            { PaperSize.DLT_SEF, new PaperSizeWH(Resources.PaperSizeCodeType_DLT_SEF, Resources.obdavia_paper_size_item_DLT, 2794, 4318, PaperSizeUnit.Inch)},
            { PaperSize.Legal_SEF, new PaperSizeWH(Resources.PaperSizeCodeType_Legal_SEF, Resources.obdavia_paper_size_item_Legal, 2159, 3556, PaperSizeUnit.Inch) },
            { PaperSize.Foolscap_SEF, new PaperSizeWH(Resources.PaperSizeCodeType_Foolscap_SEF, Resources.obdavia_paper_size_item_Foolscap, 2159, 3302, PaperSizeUnit.Inch) },
            { PaperSize.Letter_SEF, new PaperSizeWH(Resources.PaperSizeCodeType_Letter_SEF, Resources.obdavia_paper_size_item_Letter, 2159, 2794, PaperSizeUnit.Inch) },
            { PaperSize.Letter_LEF, new PaperSizeWH(Resources.PaperSizeCodeType_Letter_LEF, Resources.obdavia_paper_size_item_Letter, 2794, 2159, PaperSizeUnit.Inch) },
            { PaperSize.GovernmentLG_SEF, new PaperSizeWH(Resources.PaperSizeCodeType_GovernmentLG_SEF, Resources.obdavia_paper_size_item_GovernmentLG, 2095.5, 3556, PaperSizeUnit.Inch) },
            { PaperSize.Folio_SEF, new PaperSizeWH(Resources.PaperSizeCodeType_Folio_SEF, Resources.obdavia_paper_size_item_Folio, 2095.5, 3302, PaperSizeUnit.Inch) },
            { PaperSize.F_GL_SEF, new PaperSizeWH(Resources.PaperSizeCodeType_F_GL_SEF, Resources.obdavia_paper_size_item_F_GL, 2032, 3302, PaperSizeUnit.Inch) },
            { PaperSize.G_LT_SEF, new PaperSizeWH(Resources.PaperSizeCodeType_G_LT_SEF, Resources.obdavia_paper_size_item_G_LT, 2032, 2667, PaperSizeUnit.Inch) },
            { PaperSize.G_LT_LEF, new PaperSizeWH(Resources.PaperSizeCodeType_G_LT_LEF, Resources.obdavia_paper_size_item_G_LT, 2667, 2032, PaperSizeUnit.Inch) },
            { PaperSize.Eng_Quatro_SEF, new PaperSizeWH(Resources.PaperSizeCodeType_EngQuatro_SEF, Resources.obdavia_paper_size_item_Eng_Quatro, 2032, 2540, PaperSizeUnit.Inch) },
            { PaperSize.Eng_Quatro_LEF, new PaperSizeWH(Resources.PaperSizeCodeType_Eng_Quatro_LEF, Resources.obdavia_paper_size_item_Eng_Quatro, 2540, 2032, PaperSizeUnit.Inch) },
            { PaperSize.Executive_SEF, new PaperSizeWH(Resources.PaperSizeCodeType_Executive_SEF, Resources.obdavia_paper_size_item_Executive, 1841.5, 2667, PaperSizeUnit.Inch) },
            { PaperSize.Executive_LEF, new PaperSizeWH(Resources.PaperSizeCodeType_Executive_LEF, Resources.obdavia_paper_size_item_Executive, 2667, 1841.5, PaperSizeUnit.Inch) },
            { PaperSize.Half_Letter_SEF, new PaperSizeWH(Resources.PaperSizeCodeType_HalfLetter_SEF, Resources.obdavia_paper_size_item_HalfLetter, 1397, 2159, PaperSizeUnit.Inch) },
            { PaperSize.Half_Letter_LEF, new PaperSizeWH(Resources.PaperSizeCodeType_HalfLetter_LEF, Resources.obdavia_paper_size_item_HalfLetter, 2159, 1397, PaperSizeUnit.Inch) },
            { PaperSize.BD_Collection_Paper_182x210_SEF, new PaperSizeWH(Resources.PaperSizeCodeType_BD_Collection_Paper_182x210_SEF, Resources.obdavia_paper_size_item_BD_Collection_Paper_182x210, 1820, 2100) },
            { PaperSize.BD_Collection_Paper_182x210_LEF, new PaperSizeWH(Resources.PaperSizeCodeType_BD_Collection_Paper_182x210_LEF, Resources.obdavia_paper_size_item_BD_Collection_Paper_182x210, 2100, 1820) },
            { PaperSize.Line_slider_1_SEF, new PaperSizeWH(Resources.PaperSizeCodeType_LineSlider1_SEF, Resources.obdavia_paper_size_item_LineSlider1, 1700, 2100) },
            { PaperSize.Line_slider_1_LEF, new PaperSizeWH(Resources.PaperSizeCodeType_LineSlider1_LEF, Resources.obdavia_paper_size_item_LineSlider1, 2100, 1700) },
            { PaperSize.Line_slider_2_SEF, new PaperSizeWH(Resources.PaperSizeCodeType_LineSlider2_SEF, Resources.obdavia_paper_size_item_LineSlider2, 2100, 3400) },
            { PaperSize.Postcard_SEF, new PaperSizeWH(Resources.PaperSizeCodeType_Postcard_SEF, Resources.obdavia_paper_size_item_Postcard, 1000, 1480) },
            { PaperSize.Postcard_Return_SEF, new PaperSizeWH(Resources.PaperSizeCodeType_PostcardReturn_SEF, Resources.obdavia_paper_size_item_PostcardReturn, 1480, 2000) },
            { PaperSize.Postcard_Return_LEF, new PaperSizeWH(Resources.PaperSizeCodeType_PostcardReturn_LEF, Resources.obdavia_paper_size_item_PostcardReturn, 2000, 1480) },
            { PaperSize.Open_8_SEF,new PaperSizeWH(Resources.PaperSizeCodeType_Open8SEF, Resources.obdavia_paper_size_item_Open8, 2670, 3900) },
            { PaperSize.Open_16_SEF,new PaperSizeWH(Resources.PaperSizeCodeType_Open16SEF, Resources.obdavia_paper_size_item_Open16, 1950, 2670) },
            { PaperSize.Open_16_LEF,new PaperSizeWH(Resources.PaperSizeCodeType_Open16LEF, Resources.obdavia_paper_size_item_Open16, 2670, 1950 ) },
            { PaperSize.Type_12x18_SEF, new PaperSizeWH(Resources.PaperSizeCodeType_1218SEF, Resources.obdavia_paper_size_item_12x18,3048, 4572 ,PaperSizeUnit.Inch ) },
            { PaperSize.Type_11x15_SEF, new PaperSizeWH(Resources.PaperSizeCodeType_1115SEF, Resources.obdavia_paper_size_item_11x15, 2794, 3810 , PaperSizeUnit.Inch) },
            { PaperSize.Type_11x14_SEF, new PaperSizeWH(Resources.PaperSizeCodeType_1114SEF, Resources.obdavia_paper_size_item_11x14, 2794, 3556 ,PaperSizeUnit.Inch ) },
            { PaperSize.Type_10x15_SEF, new PaperSizeWH(Resources.PaperSizeCodeType_1015SEF, Resources.obdavia_paper_size_item_10x15, 2540, 3810 , PaperSizeUnit.Inch) },
            { PaperSize.Type_10x14_SEF, new PaperSizeWH(Resources.PaperSizeCodeType_1014SEF, Resources.obdavia_paper_size_item_10x14, 2540, 3556 ,PaperSizeUnit.Inch ) },
            { PaperSize.Type_13x19_2_SEF, new PaperSizeWH(Resources.PaperSizeCodeType_13192SEF, Resources.obdavia_paper_size_item_13x19_2, 3302, 4876.8 , PaperSizeUnit.Inch) },
            { PaperSize.Type_13x19_SEF, new PaperSizeWH(Resources.PaperSizeCodeType_1319SEF, Resources.obdavia_paper_size_item_13x19, 3302, 4826 , PaperSizeUnit.Inch) },
            { PaperSize.Type_12_6x19_2_SEF, new PaperSizeWH(Resources.PaperSizeCodeType_126192SEF, Resources.obdavia_paper_size_item_12_6x19_2,3200.4, 4876.8 , PaperSizeUnit.Inch) },
            { PaperSize.Type_12_6x18_5_SEF, new PaperSizeWH(Resources.PaperSizeCodeType_126185SEF, Resources.obdavia_paper_size_item_12_6x18_5, 3200.4, 4699 , PaperSizeUnit.Inch) },
            { PaperSize.Type_13x18_SEF, new PaperSizeWH(Resources.PaperSizeCodeType_1318SEF, Resources.obdavia_paper_size_item_13x18, 3302, 4572 , PaperSizeUnit.Inch) },
            { PaperSize.SRA3_SEF, new PaperSizeWH(Resources.PaperSizeCodeType_SRA3SEF, Resources.obdavia_paper_size_item_SRA3, 3200, 4500) },
            { PaperSize.SRA4_SEF, new PaperSizeWH(Resources.PaperSizeCodeType_SRA4SEF, Resources.obdavia_paper_size_item_SRA4, 2250, 3200 ) },
            { PaperSize.SRA4_LEF, new PaperSizeWH(Resources.PaperSizeCodeType_SRA4LEF, Resources.obdavia_paper_size_item_SRA4, 3200, 2250 ) },
            { PaperSize.Type_226x310_SEF, new PaperSizeWH(Resources.PaperSizeCodeType_226310SEF, Resources.obdavia_paper_size_item_226x310, 2260, 3100 ) },
            { PaperSize.Type_226x310_LEF, new PaperSizeWH(Resources.PaperSizeCodeType_226310LEF, Resources.obdavia_paper_size_item_226x310, 3100, 2260 ) },
            { PaperSize.Type_310x432_SEF, new PaperSizeWH(Resources.PaperSizeCodeType_310432SEF, Resources.obdavia_paper_size_item_310x432, 3100, 4320 ) },
            { PaperSize.Chrysanthemum_Four_Court_SEF, new PaperSizeWH(Resources.PaperSizeCodeType_ChrysanthemumFourCourtSEF, Resources.obdavia_paper_size_item_ChrysanthemumFourCourt, 3180, 4690 ) },
            { PaperSize.Type_329x483_SEF, new PaperSizeWH(Resources.PaperSizeCodeType_329483SEF, Resources.obdavia_paper_size_item_329x483, 3290, 4830 ) },
            { PaperSize.Postcard_Standard_SEF, new PaperSizeWH(Resources.PaperSizeCodeType_PostCardStandardSEF, Resources.obdavia_paper_size_item_PostCardStandard, 1067, 1397 , PaperSizeUnit.Inch) },
            { PaperSize.Type_8point5x13point4_SEF, new PaperSizeWH(Resources.APP_PaperSizeCodeType_8point5x13point4SEF, Resources.obdavia_paper_size_item_8_5x13_4, 2159, 3403.6 , PaperSizeUnit.Inch) },   
        };

        /// <summary>
        /// Gets the paper size code display name.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <returns>string.</returns>
        public static string GetPaperSizeCodeDisplayName(PaperSize type)
        {
            // Codes absent from the table, such as Auto_Sensing, yield an empty string, because
            // indexing a Dictionary with a missing key would throw KeyNotFoundException.
            if (displayMap.Keys.Contains(type))
            {
                return displayMap[type].SizeNameFull;
            }
            return string.Empty;
        }

        /// <summary>
        /// 獲取顯示格式尺寸信息
        /// </summary>
        public static string GetDisplayNameWithOrientaion(double width, double height)
        {
            // Tries the size as given and then swapped, so both a 2100 by 2970 query and a 2970 by
            // 2100 query find an A4 entry. Whichever of A4_SEF or A4_LEF is enumerated first gives
            // the same text, because both share the same orientation-free name.
            var pSizeItem = displayMap.Values.FirstOrDefault(x => x.IsMatchSize(width, height) || x.IsMatchSize(height, width));
            if (pSizeItem != null)
            {
                // Orientation comes only from the caller's values, not from the matched entry, and
                // equal sides count as Portrait. A 0 by 0 query therefore matches Indeterminate
                // and yields its name followed by Portrait.
                var flag = width > height ? Resources.Landscape : Resources.Portrait;
                return string.Format("{0}{1}{2}", pSizeItem.SizeNameWithoutFeedDirection, Resources.HalfSize_Hyphen, flag);
            }
            else
            {
                // No entry is within tolerance in either orientation, so the raw size follows the
                // Indeterminate name. Each side is divided by ten and passed to
                // CommonUtils.ToRoundDown with 1, so 2346 by 1234 becomes 234.6 and 123.4 before
                // formatting with the millimetre label.
                return string.Format("{0} ({1} x {2} {3})", displayMap[PaperSize.Indeterminate].SizeNameWithoutFeedDirection, ConvertDouble.ToString(CommonUtils.ToRoundDown(width / 10, 1)), ConvertDouble.ToString(CommonUtils.ToRoundDown(height / 10, 1)), Resources.DisplayUnitMM);
            }
        }

        /// <summary>
        /// Returns the first code whose entry matches within five units on each axis, in the given
        /// orientation only, and overwrites both ref arguments with that entry's exact values. For
        /// example, 2968 by 2103 returns A4_SEF and sets the arguments to 2970 and 2100. When
        /// nothing matches, the arguments are left unchanged and Indeterminate is returned. A query
        /// within five units of 0 by 0 also returns Indeterminate, but zeroes the arguments.
        /// </summary>
        public static PaperSize GetPaperSizeCodeFromWH(ref double width, ref double height)
        {
            // The first match in dictionary enumeration order wins, and Dictionary does not
            // document that order. If two entries' tolerance windows overlapped, the result would
            // therefore depend on enumeration order.
            foreach (var coede in displayMap.Keys)
            {
                if (displayMap[coede].IsMatchSize(width, height))
                {
                    width = displayMap[coede].Width;
                    height = displayMap[coede].Height;
                    return coede;
                }
            }
            return PaperSize.Indeterminate;
        }

        public static bool GetHWFromPaperSizeCode(PaperSize code, out double width, out double height)
        {
            // Out parameters must be assigned on every path, so a missing code reports false with
            // 0 by 0. Indeterminate is in the table, so it reports true, also with 0 by 0; a true
            // result alone therefore does not imply a nonzero size.
            width = 0;
            height = 0;
            if (displayMap.Keys.Contains(code))
            {
                width = displayMap[code].Width;
                height = displayMap[code].Height;
                return true;
            }
            return false;
        }

        public static bool IsDefined(PaperSize paperSize)
        {
            // Checks only that the value is a named member of PaperSize other than Auto_Sensing.
            // It does not consult the table, so a named code missing from the table still returns
            // true, while an integer cast to PaperSize with no name returns false.
            return Enum.IsDefined(typeof(PaperSize), paperSize) && paperSize != PaperSize.Auto_Sensing;
        }

        /// <summary>
        /// 獲取尺寸的默認單位
        /// </summary>
        public static PaperSizeUnit GetDefaultUnit(PaperSize paperSize)
        {
            // Codes missing from the table and entries built without a unit argument both give
            // Millimeter. Only entries constructed with PaperSizeUnit.Inch give Inch.
            if (displayMap.Keys.Contains(paperSize))
            {
                return displayMap[paperSize].DefaultUnit;
            }
            return PaperSizeUnit.Millimeter;
        }

        /// <summary>
        /// Holds one table entry; every property has a private setter and is assigned only in the
        /// constructor, so entries do not change after the table is built.
        /// </summary>
        private class PaperSizeWH
        {
            /// <summary>
            /// 尺寸的名稱(A3, B4 英語Resources.PaperSizeCodeType_A3 等) metre  inch
            /// </summary>
            public string SizeNameFull { get; private set; }

            /// <summary>
            /// Gets the width.
            /// </summary>
            public double Width { get; private set; }
            /// <summary>
            /// Gets the height.
            /// </summary>
            public double Height { get; private set; }
            /// <summary>
            /// Records the unit a size is normally shown in, without altering the stored numbers.
            /// The constructor keeps width and height as passed, so Letter's 2159 and A4's 2100 are
            /// in the same scale whatever the unit.
            /// </summary>
            public PaperSizeUnit DefaultUnit { get; private set; }
            /// <summary>
            /// 尺寸的名稱(A3, B4 等)
            /// </summary>
            public string SizeNameWithoutFeedDirection { get; private set; }
            /// <summary>
            /// Takes height before width, the reverse of the property order, and every table entry
            /// relies on this order: a call with 2100 then 2970 stores Height 2100 and Width 2970.
            /// </summary>
            public PaperSizeWH(string sizeName, string sizeNameWithoutFeedDirection, double height, double width, PaperSizeUnit defaultUnit = PaperSizeUnit.Millimeter)
            {
                SizeNameFull = sizeName;
                SizeNameWithoutFeedDirection = sizeNameWithoutFeedDirection;
                Width = width;
                Height = height;
                DefaultUnit = defaultUnit;
            }
            /// <summary>
            /// Determines whether the specified width is match size.
            /// </summary>
            /// <param name="width">The width.</param>
            /// <param name="height">The height.</param>
            /// <returns><c>true</c> if the specified width is match size; otherwise, <c>false</c>.</returns>
            public bool IsMatchSize(double width, double height)
            {
                // Applies an inclusive tolerance of five units to each axis independently, with no
                // swapping. An entry with Width 2970 and Height 2100 accepts widths 2965 to 2975
                // and heights 2095 to 2105, so 2975 by 2100 matches but 2975.1 by 2100 does not.
                return this.Width - 5 <= width && this.Width + 5 >= width && this.Height - 5 <= height && this.Height + 5 >= height;
            }
        }
    }
}
