/*
 * Translates the application's PaperSize enum into the size names Fiery expects, and turns custom
 * dimensions into a string in points. Both lookup methods share one static table, so the long-edge
 * and short-edge feeds of the same sheet (A4_LEF and A4_SEF) map to the same name. The methods
 * differ only in the fallback they return for sizes missing from the table, such as Indeterminate.
 * The assembly attribute lets the named test assembly reach these internal classes.
 */
using System.Collections.Generic;
using Com.Ralvirix.Obdavia.Model.Enums;
using Com.Ralvirix.Obdavia.Utility;

[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("MediaManagementTool.Tests")]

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
		{ PaperSize.A3_SEF, "A3" },
		{ PaperSize.A4_LEF, "A4" },
		{ PaperSize.A4_SEF, "A4" },
		{ PaperSize.A5_LEF, "A5" },
		{ PaperSize.A5_SEF, "A5" },
		{ PaperSize.A6_SEF, "A6R" },
		{ PaperSize.B4_SEF, "B4" },
		{ PaperSize.B5_LEF, "B5" },
		{ PaperSize.B5_SEF, "B5" },
		{ PaperSize.B6_SEF, "B6R" },

		{ PaperSize.Chrysanthemum_Four_Court_SEF,  "318x469R" },
		{ PaperSize.DLT_SEF, "Tabloid" },
		{ PaperSize.Eng_Quatro_SEF,  "8x10R" },
		{ PaperSize.Executive_LEF,  "Executive" },
		{ PaperSize.Executive_SEF,  "Executive" },
		{ PaperSize.Folio_SEF, "8.25x13R" },

		{ PaperSize.Foolscap_SEF, "FanFoldGermanLegal"},

		{ PaperSize.F_GL_SEF, "8x13" },
		{ PaperSize.GovernmentLG_SEF, "8.25x14R" },


		{ PaperSize.Half_Letter_LEF, "StatementR"},
		{ PaperSize.Half_Letter_SEF, "StatementR"},

		{ PaperSize.Legal_SEF, "Legal"},
		{ PaperSize.Letter_LEF, "Letter"},
		{ PaperSize.Letter_SEF, "Letter"},
		{ PaperSize.Open_16_LEF, "R16K"},
		{ PaperSize.Open_16_SEF, "R16K"},
		{ PaperSize.Open_8_SEF, "R8K"},
		{ PaperSize.Postcard_SEF, "PostcardR"},
		{ PaperSize.SRA3_SEF, "SRA3"},
		{ PaperSize.Postcard_Return_SEF, "SRA4R"},
		{ PaperSize.SRA4_SEF, "SRA4R"},
		{ PaperSize.Type_10x14_SEF, "10x14R" },
		{ PaperSize.Type_10x15_SEF, "10x15R" },
		{ PaperSize.Type_11x14_SEF, "11x14" },
		{ PaperSize.Type_11x15_SEF, "11x15" },
		{ PaperSize.Type_12x18_SEF,  "TabloidExtra" },

		{ PaperSize.Type_12_6x18_5_SEF, "12.6x18.5" },
		{ PaperSize.Type_12_6x19_2_SEF, "12.6x19.2" },
		{ PaperSize.Type_13x18_SEF,  "13x18" },
		{ PaperSize.Type_13x19_2_SEF,  "13x19.2R" },
		{ PaperSize.Type_13x19_SEF,  "13x19" },
		{ PaperSize.SpecialA4, "SpecialA4R" },
		{ PaperSize.SpecialA4R, "SpecialA4R" },
		{ PaperSize.SpecialA3,  "DTSpecialA3" },
		{ PaperSize.A3Extra,  "A3Extended" },
		{ PaperSize.Type_8point5x13point4_SEF,  "MXOficio" },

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
			// Each dimension is converted separately with MathUtils.ToPointFromToolSize before
			// formatting.
			var w = MathUtils.ToPointFromToolSize(width);
			var h = MathUtils.ToPointFromToolSize(height);
			// Formats to two decimals with one space between the values, e.g. 595.3 and 841.9
			// become "595.30 841.90"; because no format provider is passed, the decimal separator
			// follows the current culture.
			return string.Format("{0:f2} {1:f2}", w, h);
		}

		/// <summary>
		/// MMTの用紙サイズからFiery用紙サイズ文字列に返還する
		/// </summary>
		/// <param name="obdaviaPaperSize">MMT用紙サイズenum</param>
		/// <returns>Fiery PostScript PageSize</returns>
		public string ToFieryPageSize(PaperSize obdaviaPaperSize)
		{
			// Any size that is not in the table, including Indeterminate, becomes "custom"; the
			// caller adds explicit dimensions only for Indeterminate.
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
			// Uses the same table as ToFieryPageSize, so the two methods return the same name for
			// every mapped size and differ only in this "CustomPrintSize" fallback.
			if (_standardSizeMap.ContainsKey(obdaviaPaperSize))
			{
				return _standardSizeMap[obdaviaPaperSize];
			}
			else return "CustomPrintSize";
		}
		#endregion
	}
}
