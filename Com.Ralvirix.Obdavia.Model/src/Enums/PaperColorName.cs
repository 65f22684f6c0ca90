/*
 * Maps each paper color choice to three parallel names, held in one static table: a localized
 * display name from the resource strings, a lowercase SDK string and a JMF media-color value.
 * Forward methods look a choice up in that table and fall back to the White row when the choice is
 * absent. Reverse methods scan the table for the first row whose name matches, and they also fall
 * back to White. Two flags per row decide which colors are offered for GW and for Kurofune, and
 * the list methods filter the same table with those flags. The table is built once and never
 * changed, so the methods need no call order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Com.Ralvirix.Obdavia.Model.Kurofune;
using Com.Ralvirix.Obdavia.Model.Kurofune.Constants;
using Com.Ralvirix.Obdavia.Model.Paper;
using Com.Ralvirix.Obdavia.Lang.Properties;

namespace Com.Ralvirix.Obdavia.Model.Enums
{
	/// <summary>
	/// 出力用紙色のGUI表示名とSDK名の流儀に合わせた名称いずれにも変換可能な機能を提供するクラスです。
	/// </summary>
	public class PaperColorName
	{
		#region 定数

		/// <summary>
		/// One row of the conversion table; its fields are set only by the constructor and are read
		/// by the static methods below.
		/// </summary>
		private class PaperColorConversionData
		{
			public string displayColorName;
			public string ssdkColorName;
			public MediaColorEnum jmfColorName;

			public bool gwUsed;				// GW向け処理で使用するかどうかのフラグ
			public bool kurofuneUsed;		// Kurofune向け処理で使用するかどうかのフラグ

			public PaperColorConversionData(string displayColorName, string ssdkColorName, MediaColorEnum jmfColorName, bool gwUsed, bool kurofuneUsed)
			{
				this.displayColorName = displayColorName;
				this.ssdkColorName = ssdkColorName;
				this.jmfColorName = jmfColorName;
				this.gwUsed = gwUsed;
				this.kurofuneUsed = kurofuneUsed;
			}
		}


		/// <summary>
		/// Keyed by choice, so each choice has exactly one row, but values may repeat: Multicolor,
		/// ColoredPaper1 and ColoredPaper2 all carry MC_MULTI_COLOR. Purple and both ColoredPaper
		/// rows have both flags false, so they reach only the master list.
		/// </summary>
		private static readonly Dictionary<PaperColorType, PaperColorConversionData> map =
			new Dictionary<PaperColorType, PaperColorConversionData>()
		{
			{ PaperColorType.White,			new PaperColorConversionData(Resources.PaperColorWhite, "white", MediaColorEnum.MC_WHITE, true, true) },
			{ PaperColorType.Yellow,		new PaperColorConversionData(Resources.PaperColorYellow, "yellow", MediaColorEnum.MC_YELLOW, false, true) },
			{ PaperColorType.Green,			new PaperColorConversionData(Resources.PaperColorGreen, "green", MediaColorEnum.MC_GREEN, false, true) },
			{ PaperColorType.Blue,			new PaperColorConversionData(Resources.PaperColorBlue, "blue", MediaColorEnum.MC_BLUE, false, true) },
			{ PaperColorType.Purple,		new PaperColorConversionData(Resources.PaperColorPurple, "purple", MediaColorEnum.MC_VIOLET, false, false) },
			{ PaperColorType.Ivory,			new PaperColorConversionData(Resources.PaperColorIvory, "ivory", MediaColorEnum.MC_IVORY, false, true) },
			{ PaperColorType.Orange,		new PaperColorConversionData(Resources.PaperColorOrange, "orange", MediaColorEnum.MC_ORANGE, false, true) },
			{ PaperColorType.Pink,			new PaperColorConversionData(Resources.PaperColorPink, "pink", MediaColorEnum.MC_PINK, false, true) },
			{ PaperColorType.Red,			new PaperColorConversionData(Resources.PaperColorRed, "red", MediaColorEnum.MC_RED, false, true) },
			{ PaperColorType.Gray,			new PaperColorConversionData(Resources.PaperColorGray, "gray", MediaColorEnum.MC_GRAY, false, true) },
			{ PaperColorType.Black,			new PaperColorConversionData(Resources.PaperColorBlack, "black", MediaColorEnum.MC_BLACK, true, true) },
			{ PaperColorType.Multicolor,	new PaperColorConversionData(Resources.PaperColorMulticolor, "color_multiple", MediaColorEnum.MC_MULTI_COLOR, true, true) },
			{ PaperColorType.ColoredPaper1,	new PaperColorConversionData(Resources.PaperColorColoredPaper1, "color_paper", MediaColorEnum.MC_MULTI_COLOR, false, false) },
			{ PaperColorType.ColoredPaper2,	new PaperColorConversionData(Resources.PaperColorColoredPaper2, "color_paper_2", MediaColorEnum.MC_MULTI_COLOR, false, false) },
		};

		#endregion

		#region 出力用紙色のGUI表示名とSDK名の流儀に合わせた名称いずれにも変換可能な機能を提供するメソッドの定義

		/// <summary>
		/// 引数typeで指定された出力用紙色に対応した表示用名称を返却する。
		/// 引数typeに対応する表示名がない場合はWhiteが選択されているものとして、白に対応した表示名を返します。
		/// </summary>
		/// <param name="type">出力用紙色</param>
		/// <returns>出力用紙色に対応する表示名</returns>
		public static String GetPaperColorDisplayName(PaperColorType type)
		{
			// A choice with no row, such as an enum value not listed in the table, yields White's
			// display name rather than an exception.
			if (map.Keys.Contains(type))
				return map[type].displayColorName;
			else
				return map[PaperColorType.White].displayColorName;
		}

		/// <summary>
		/// 引数displayNameで指定された文字列に対応した出力用紙色の選択肢の値を返却する。
		/// 引数displayNameで指定された文字列に対応しない値が指定された場合はWhiteを返却します。
		/// </summary>
		/// <param name="displayName">出力用紙色の表示名</param>
		/// <returns>引数displayNameで指定された文字列に対応した出力用紙色の選択肢の値</returns>
		public static PaperColorType GetPaperColorType(String displayName)
		{
			// Linear scan over the table; display names come from resources, so the match depends
			// on the strings of the current language. A null or unknown name ends at the White
			// return below.
			foreach (PaperColorType tmpType in map.Keys)
				if (map[tmpType].displayColorName == displayName)
					return tmpType;

			return PaperColorType.White;
		}

		public static String GetSDKPaperColorName(PaperColorType type)
		{
			if (map.Keys.Contains(type))
				return map[type].ssdkColorName;
			else
				return map[PaperColorType.White].ssdkColorName;
		}

		public static PaperColorType GetPaperColorTypeFromSDKName(String ssdkColorName)
		{
			// The match uses string ==, which is ordinal and case-sensitive, so "White" does not
			// match "white" and falls back to White.
			foreach (PaperColorType tmpType in map.Keys)
				if (map[tmpType].ssdkColorName == ssdkColorName)
					return tmpType;

			return PaperColorType.White;
		}

		public static MediaColorEnum GetJmfPaperColorName(PaperColorType type)
		{
			if (map.Keys.Contains(type))
				return map[type].jmfColorName;
			else
				return map[PaperColorType.White].jmfColorName;
		}

		/// <summary>
		/// Three rows share MC_MULTI_COLOR, so for that value this returns whichever of them the
		/// enumeration reaches first and cannot tell the three apart.
		/// </summary>
		public static PaperColorType GetPaperColorTypeFromJmfColorName(MediaColorEnum jmfColorName)
		{
			foreach (PaperColorType tmpType in map.Keys)
				if (map[tmpType].jmfColorName == jmfColorName)
					return tmpType;

			return PaperColorType.White;
		}

		#endregion

		#region 引数machineで指定された機種で使用する表示名を返します。
		/// <summary>
		/// 引数machineで指定された機種で使用する表示名を返します。
		/// </summary>
		/// <param name="machine">機種を指定します</param>
		public static List<String> GetDisplayNames(MachineKind machine)
		{
			List<String> list = new List<String>();
			
			// Only GW uses the GW flag; every other machine kind uses the Kurofune flag. For GW
			// this collects the names of White, Black and Multicolor.
			if (machine == MachineKind.GW)
			{
				foreach (PaperColorType tmpType in map.Keys)
					if (map[tmpType].gwUsed)
						list.Add(map[tmpType].displayColorName);
			}
			else
			{
				foreach (PaperColorType tmpType in map.Keys)
					if (map[tmpType].kurofuneUsed)
						list.Add(map[tmpType].displayColorName);
			}

			return list;
		}

		#endregion

		/// <summary>
		/// Collapses every choice to one of three values without consulting the table, so any
		/// choice other than Black and White, Multicolor included, yields "color".
		/// </summary>
		public static String GetPaperLibName(PaperColorType type)
		{
			if (type == PaperColorType.Black)
			{
				return "black";
			}
			else if (type == PaperColorType.White)
			{
				return "white";
			}
			else
			{
				return "color";
			}
		}

		#region 出力用紙色変換リストを取得するメソッド

		public static List<PaperColor> GetPaperColorListForGW()
		{
			// The lambda's map parameter shadows the static field, but GetPaperColorList passes it
			// that same table.
			return GetPaperColorList((map, key) => map[key].gwUsed);
		}

		public static List<PaperColor> GetPaperColorListForKurofune()
		{
			return GetPaperColorList((map, key) => map[key].kurofuneUsed);
		}

		public static List<PaperColor> GetMasterPaperColorList()
		{
			List<PaperColor> list = new List<PaperColor>();
			// Unlike the filtered lists, this adds every row regardless of its flags, so Purple
			// and the colored-paper rows appear here too.
			foreach (PaperColorType tmpType in map.Keys)
			{
				list.Add(new PaperColor()
				{
					Code = tmpType,
					DisplayName = map[tmpType].displayColorName,
				});
			}

			return list;
		}

		/// <summary>
		/// Shared filter loop: isUsed receives the table and a key and decides whether that row
		/// becomes a PaperColor carrying its code and display name.
		/// </summary>
		private static List<PaperColor> GetPaperColorList(Func<Dictionary<PaperColorType, PaperColorConversionData>, PaperColorType, bool> isUsed)
		{
			List<PaperColor> list = new List<PaperColor>();
			foreach (PaperColorType tmpType in map.Keys)
			{
				if (isUsed(map, tmpType))
				{
					list.Add(new PaperColor()
					{
						Code = tmpType,
						DisplayName = map[tmpType].displayColorName,
					});
				}
			}

			return list;
		}

		#endregion
	}
}
