/*
 * Turns a PaperSize into the text that a PJL SET command uses for the FITTOPAGESIZE variable. The
 * constructor looks the size up once in a static table and keeps the resulting string. The Value
 * and Variable overrides then supply that stored text and the fixed variable name to the
 * PjlSetCommand base. Because the lookup happens during construction, no instance can hold an
 * unmapped size, and both properties keep the same value for the life of the object.
 */
using System;
using System.Collections.Generic;
using Com.Ralvirix.Obdavia.Model.Enums;

namespace Com.Ralvirix.Obdavia.GwApi.Pjl
{
    /// <summary>
    /// FITTOPAGESIZEパラメータを指定するPJLコマンド情報を保持するクラス
    /// </summary>
    public sealed class FitToPagesizeCommand : PjlSetCommand
    {
        /// <summary>
        /// Several PaperSize members share one PJL name: the SEF and LEF variants map to the same
        /// text as their base size. The mapping is therefore many-to-one and cannot be reversed.
        /// The table is static and only read after initialization.
        /// </summary>
        private static readonly Dictionary<PaperSize, string> _papersizeMap = new Dictionary<PaperSize, string>
        {
            { PaperSize.A3_SEF, "A3" },
            { PaperSize.A4_SEF, "A4" },
            { PaperSize.A4_LEF, "A4" },
            { PaperSize.A5_SEF, "A5" },
            { PaperSize.A5_LEF, "A5" },
            { PaperSize.A6_SEF, "A6" },
            { PaperSize.B4_SEF, "JISB4" },
            { PaperSize.B5_SEF, "JISB5" },
            { PaperSize.B5_LEF, "JISB5" },
            { PaperSize.B6_SEF, "JISB6" },

            { PaperSize.Legal_SEF, "LEGAL" },
            { PaperSize.Foolscap_SEF, "FOOLSCAP" },
            { PaperSize.Letter_SEF, "LETTER" },
            { PaperSize.Letter_LEF, "LETTER" },
            { PaperSize.GovernmentLG_SEF, "GOVERNMENTLG" },
            { PaperSize.Folio_SEF, "FOLIO" },
            { PaperSize.F_GL_SEF, "FGL" },
            { PaperSize.Eng_Quatro_SEF, "ENGQUATRO" },
            { PaperSize.Eng_Quatro_LEF, "ENGQUATRO" },
            { PaperSize.Executive_SEF, "EXECUTIVE" },
            { PaperSize.Executive_LEF, "EXECUTIVE" },
            { PaperSize.Half_Letter_SEF, "HALFLETTER" },
            { PaperSize.Half_Letter_LEF, "HALFLETTER" },
            { PaperSize.Open_8_SEF, "K8" },
            { PaperSize.Open_16_SEF, "K16" },
            { PaperSize.Open_16_LEF, "K16" },
            { PaperSize.Type_11x15_SEF, "INCH11x15" },
            { PaperSize.Type_11x14_SEF, "INCH11x14" },
            { PaperSize.Type_10x15_SEF, "INCH10x15" },
            { PaperSize.Type_10x14_SEF, "INCH10x14" },
            { PaperSize.Type_13x19_2_SEF, "INCH13x19d2" },
            { PaperSize.Type_13x19_SEF, "INCH13x19" },
            { PaperSize.Type_12_6x19_2_SEF, "INCH12d6x19d2" },
            { PaperSize.Type_12_6x18_5_SEF, "INCH12d6x18d5" },
            { PaperSize.Type_13x18_SEF, "INCH13x18" },
            { PaperSize.SRA3_SEF, "SRA3" },
            { PaperSize.SRA4_SEF, "SRA4" },
            { PaperSize.SRA4_LEF, "SRA4" },
            { PaperSize.Type_226x310_SEF, "MM226x310" },
            { PaperSize.Type_226x310_LEF, "MM226x310" },
            { PaperSize.Type_310x432_SEF, "MM310x432" },
            { PaperSize.G_LT_SEF, "GLT" },
            { PaperSize.G_LT_LEF, "GLT" },
            { PaperSize.BD_Collection_Paper_182x210_SEF, "BD" },
            { PaperSize.BD_Collection_Paper_182x210_LEF, "BD" },
            { PaperSize.Line_slider_1_SEF, "LINESLIDER1" },
            { PaperSize.Line_slider_1_LEF, "LINESLIDER1" },
            { PaperSize.Line_slider_2_SEF, "LINESLIDER2" },
            { PaperSize.Chrysanthemum_Four_Court_SEF, "KIKU4" },
            { PaperSize.Type_329x483_SEF, "MM329x483" },
            { PaperSize.Postcard_Standard_SEF, "POSTCARDSTANDARD" },
            { PaperSize.Indeterminate, "CUSTOM" },
            { PaperSize.Postcard_SEF, "JPOST" },
            { PaperSize.Postcard_Return_SEF, "JPOSTD" },
            { PaperSize.Postcard_Return_LEF, "JPOSTD" },
            { PaperSize.DLT_SEF, "LEDGER" },
            { PaperSize.Sizea3T, "A3WIDE" },
            { PaperSize.Type_8point5x13point4_SEF, "OFICIO" },
        };

        /// <summary>
        /// Assigned only in the constructor and never changed afterwards, so Value returns the same
        /// text on every read. It is never null, because every table entry is a non-null string
        /// literal.
        /// </summary>
        private string _value;

        /// <summary>
        /// Unmapped sizes throw ArgumentException here, so every instance carries a value. A new
        /// PaperSize member needs an entry in the table before it can be used.
        /// </summary>
        public FitToPagesizeCommand(PaperSize size)
        {
            // PaperSize.Indeterminate is in the table and maps to "CUSTOM", so it is accepted.
            // Only members absent from the table reach the else branch, for example Type_10x15 has
            // an SEF entry but no LEF entry.
            if (_papersizeMap.ContainsKey(size))
            {
                _value = _papersizeMap[size];
            }
            else
            {
                // The size is formatted through its enum name, so a missing member X gives
                // "unsupported paper size [X]". A numeric value that is not a defined PaperSize
                // member is printed as its number instead.
                throw new ArgumentException(string.Format("unsupported paper size [{0}]", size));
            }
        }

        /// <summary>
        /// Returns the mapped text and not the enum name. For example, B5_SEF and B5_LEF both yield
        /// "JISB5", so the emitted value carries no orientation.
        /// </summary>
        protected override string Value
        {
            get
            {
                return _value;
            }
        }

        protected override string Variable
        {
            get
            {
                // Emitted as "@PJL SET FITTOPAGESIZE=A4" for both PaperSize.A4_SEF and A4_LEF.
                return "FITTOPAGESIZE";
            }
        }
    }
}
