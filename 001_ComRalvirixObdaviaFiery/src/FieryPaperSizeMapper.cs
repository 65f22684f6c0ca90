using System.Collections.Generic;
using Com.Ralvirix.Obdavia.Model.Enums;
using Com.Ralvirix.Obdavia.Utility;

namespace Com.Ralvirix.Obdavia.Fiery{
	/// <summary>
	/// 用紙サイズをマッピングするクラス
	/// </summary>
	internal class FieryPaperSizeMapper
	{
		#region fields
		/// <summary>
		/// 用紙サイズを変換するマップ
		/// </summary>
		static readonly Dictionary<PaperSize, string> _standardSizeMap = new Dictionary<PaperSize, string>
		{
		{ PaperSize.A3, "A3" },
		{ PaperSize.A4, "A4" },
		{ PaperSize.A4R, "A4" },
		{ PaperSize.A5, "A5" },
		{ PaperSize.A5R, "A5" },
		{ PaperSize.A6R, "A6R" },
		{ PaperSize.B4, "B4" },
		{ PaperSize.B5, "B5" },
		{ PaperSize.B5R, "B5" },
		{ PaperSize.B6R, "B6R" },

		{ PaperSize.KAI212x318R,  "318x469R" },
		{ PaperSize.Ledger, "Tabloid" },
		{ PaperSize.L8x10R,  "8x10R" },
		{ PaperSize.Executive,  "Executive" },
		{ PaperSize.ExecutiveR,  "Executive" },
		{ PaperSize.Eight2513R, "8.25x13R" },

		{ PaperSize.FanFoldGermanLegal, "FanFoldGermanLegal"},

		{ PaperSize.Eight13R, "8x13" },
		{ PaperSize.Eight2514R, "8.25x14R" },


		{ PaperSize.Statement, "StatementR"},
		{ PaperSize.StatementR, "StatementR"},

		{ PaperSize.Legal, "Legal"},
		{ PaperSize.Letter, "Letter"},
		{ PaperSize.LetterR, "Letter"},
		{ PaperSize.KAI16, "R16K"},
		{ PaperSize.KAI16R, "R16K"},
		{ PaperSize.KAI8, "R8K"},
		{ PaperSize.Oufuku_Hagaki_H354_W148R, "PostcardR"},
		{ PaperSize.SRA3, "SRA3"},
		{ PaperSize.Oufuku_Hagaki_H148_W200R, "SRA4R"},
		{ PaperSize.SRA4R, "SRA4R"},
		{ PaperSize.L10x14R, "10x14R" },
		{ PaperSize.L10x15R, "10x15R" },
		{ PaperSize.L11x14R, "11x14" },
		{ PaperSize.L15x11R, "11x15" },
		{ PaperSize.ExtTabloid,  "TabloidExtra" },

		{ PaperSize.L18_5x12_6R, "12.6x18.5" },
		{ PaperSize.L19_2x12_6R, "12.6x19.2" },
		{ PaperSize.L18x13R,  "13x18" },
		{ PaperSize.L19_2x13R,  "13x19.2R" },
		{ PaperSize.L19x13R,  "13x19" },
		{ PaperSize.SpecialA4, "SpecialA4R" },
		{ PaperSize.SpecialA4R, "SpecialA4R" },
		{ PaperSize.SpecialA3,  "DTSpecialA3" },
		{ PaperSize.A3Extra,  "A3Extended" },
		{ PaperSize.B5_KAI,  "MXOficio" },

		};
		#endregion

		#region public methods
		/// <summary>
		/// カスタム用紙サイズをFiery互換形に変換する
		/// </summary>
		/// <param name="width">用紙幅</param>
		/// <param name="height">用紙高</param>
		/// <returns>Fiery互換の用紙サイズ文字列</returns>
		public string ToFieryCustomPaperSize(double width, double height)
		{
			// Both sizes are converted to points and formatted with two decimals, separated by one
			// space, e.g. "595.28 841.89".
			var w = MathUtils.ToPointFromToolSize(width);
			var h = MathUtils.ToPointFromToolSize(height);
			return string.Format("{0:f2} {1:f2}", w, h);
		}

		/// <summary>
		/// MMTの用紙サイズからFiery用紙サイズ文字列に返還する
		/// </summary>
		/// <param name="obdaviaPaperSize">MMT用紙サイズenum</param>
		/// <returns>Fiery PostScript PageSize</returns>
		public string ToFieryPageSize(PaperSize obdaviaPaperSize)
		{
			// Rotated and unrotated variants often share one name, e.g. A4 and A4R both give "A4".
			if (_standardSizeMap.ContainsKey(obdaviaPaperSize))
			{
				return _standardSizeMap[obdaviaPaperSize];
			}
			else return "custom";
		}

		/// <summary>
		/// MMTの用紙サイズからFiery用紙サイズ文字列に返還する
		/// </summary>
		/// <param name="obdaviaPaperSize">MMT用紙サイズenum</param>
		/// <returns>Fiery Email Print Size</returns>
		public string ToFieryEFPrintSize(PaperSize obdaviaPaperSize)
		{
			if (_standardSizeMap.ContainsKey(obdaviaPaperSize))
			{
				return _standardSizeMap[obdaviaPaperSize];
			}
			else return "CustomPrintSize";
		}
		#endregion
	}
}
