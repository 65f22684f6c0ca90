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
        /// Several PaperSize members share one PJL name: the Tk and Tmp1 variants map to the same
        /// text as their base size. The mapping is therefore many-to-one and cannot be reversed.
        /// The table is static and only read after initialization.
        /// </summary>
        private static readonly Dictionary<PaperSize, string> _papersizeMap = new Dictionary<PaperSize, string>
        {
            { PaperSize.Sizea3, "A3" },
            { PaperSize.Sizea4, "A4" },
            { PaperSize.Sizea4Tk, "A4" },
            { PaperSize.Sizea5, "A5" },
            { PaperSize.Sizea5Tk, "A5" },
            { PaperSize.Sizea6, "A6" },
            { PaperSize.Jisb4, "JISB4" },
            { PaperSize.Jisb5, "JISB5" },
            { PaperSize.Jisb5Tmp1, "JISB5" },
            { PaperSize.Jisb6, "JISB6" },

            { PaperSize.Legal, "LEGAL" },
            { PaperSize.Foolscap, "FOOLSCAP" },
            { PaperSize.Letter, "LETTER" },
            { PaperSize.LetterTmp1, "LETTER" },
            { PaperSize.GovernmentLetter, "GOVERNMENTLG" },
            { PaperSize.Folio, "FOLIO" },
            { PaperSize.Fgl, "FGL" },
            { PaperSize.Quarto, "ENGQUATRO" },
            { PaperSize.QuartoTmp1, "ENGQUATRO" },
            { PaperSize.Executive, "EXECUTIVE" },
            { PaperSize.ExecutiveTmp1, "EXECUTIVE" },
            { PaperSize.HalfLetter, "HALFLETTER" },
            { PaperSize.HalfLetterTmp1, "HALFLETTER" },
            { PaperSize.K8, "K8" },
            { PaperSize.K016, "K16" },
            { PaperSize.K016Tmp1, "K16" },
            { PaperSize.Inch11x15, "INCH11x15" },
            { PaperSize.Inch11x14, "INCH11x14" },
            { PaperSize.Inch10x15, "INCH10x15" },
            { PaperSize.Inch10x14, "INCH10x14" },
            { PaperSize.Inch13x19d2, "INCH13x19d2" },
            { PaperSize.Inch13x19, "INCH13x19" },
            { PaperSize.Inch12d6x19d2, "INCH12d6x19d2" },
            { PaperSize.Inch12d6x18d5, "INCH12d6x18d5" },
            { PaperSize.Inch13x18, "INCH13x18" },
            { PaperSize.Sizesra3, "SRA3" },
            { PaperSize.Sizesra4, "SRA4" },
            { PaperSize.Sizesra4Tmp1, "SRA4" },
            { PaperSize.PrtImish, "MM226x310" },
            { PaperSize.PrtImishTmp1, "MM226x310" },
            { PaperSize.PrtImish2, "MM310x432" },
            { PaperSize.Glt, "GLT" },
            { PaperSize.GltTmp1, "GLT" },
            { PaperSize.Bd, "BD" },
            { PaperSize.BdTmp1, "BD" },
            { PaperSize.Lineslider, "LINESLIDER1" },
            { PaperSize.LinesliderTmp1, "LINESLIDER1" },
            { PaperSize.LineSlider2, "LINESLIDER2" },
            { PaperSize.Sizekikuyon, "KIKU4" },
            { PaperSize.PrtImlali, "MM329x483" },
            { PaperSize.JpStandard, "POSTCARDSTANDARD" },
            { PaperSize.Sizecustom, "CUSTOM" },
            { PaperSize.CoverJpost, "JPOST" },
            { PaperSize.CoverJpost2, "JPOSTD" },
            { PaperSize.CoverJpost2Tmp1, "JPOSTD" },
            { PaperSize.Ledger, "LEDGER" },
            { PaperSize.Sizea3T, "A3WIDE" },
            { PaperSize.Oficio, "OFICIO" },
        };

        private string _value;

        /// <summary>
        /// Unmapped sizes throw ArgumentException here, so every instance carries a value. A new
        /// PaperSize member needs an entry in the table before it can be used.
        /// </summary>
        public FitToPagesizeCommand(PaperSize size)
        {
            if (_papersizeMap.ContainsKey(size))
            {
                _value = _papersizeMap[size];
            }
            else
            {
                throw new ArgumentException(string.Format("unsupported paper size [{0}]", size));
            }
        }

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
                // Emitted as "@PJL SET FITTOPAGESIZE=A4" for both PaperSize.Sizea4 and Sizea4Tk.
                return "FITTOPAGESIZE";
            }
        }
    }
}
