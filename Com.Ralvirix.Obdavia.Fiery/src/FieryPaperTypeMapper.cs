/*
 * Picks a Fiery media type name for a print control record. It walks an ordered list of predicate
 * and name pairs and returns the name of the first pair that matches. The order sets the priority:
 * paper types such as transparency, tab stock or envelope win over texture, coating, preprinted,
 * punching and color, and for tab stock and envelopes the coated variants are tested before the
 * plain fallback. A record that matches no rule gets "Plain".
 */
using Com.Ralvirix.Obdavia.Model.Media;
using System;
using System.Collections.Generic;

namespace Com.Ralvirix.Obdavia.Fiery
{
	/// <summary>
	/// MMTのメディア属性からFieryのメディア属性へのマッピングを行う
	/// </summary>
	internal class FieryPaperTypeMapper
	{
		#region fields
		/// <summary>
		/// Order matters here: PaperType 5 with PaperCoated 2 hits "MatteTabstock" before the plain
		/// "Tabstock" rule, PaperType 0 with PaperCoated 1 returns "Glossy" instead of "Plain", and
		/// an untextured, uncoated punched sheet of PaperType 1 returns "Prepunched" before the
		/// "Recycled" rule is reached.
		/// </summary>
		private static readonly List<MappingCondition> _conditions = new List<MappingCondition>()
		{
			new MappingCondition(a=> a.PaperType == 11,"Parcel")
			, new MappingCondition(a=> a.PaperType == 6,"Transparency")
			, new MappingCondition(a=> a.PaperType == 7,"Translucent")
			, new MappingCondition(a=> a.PaperType == 5 && a.PaperCoated == 3,"GlossyPaperTabstock")
			, new MappingCondition(a=> a.PaperType == 5 && a.PaperCoated == 1,"GlossyTabstock")
			, new MappingCondition(a=> a.PaperType == 5 && a.PaperCoated == 2,"MatteTabstock")
			, new MappingCondition(a=> a.PaperType == 5 ,"Tabstock")
			, new MappingCondition(a=> a.PaperType == 4,"Labels")
			, new MappingCondition(a=> a.PaperType == 10,"Metallic")
			, new MappingCondition(a=> a.PaperType == 9,"Magnet")
			, new MappingCondition(a=> a.PaperType == 8 && a.PaperCoated == 3,"GlossyPaperEnvelope")
			, new MappingCondition(a=> a.PaperType == 8 && a.PaperCoated == 1,"GlossyEnvelope")
			, new MappingCondition(a=> a.PaperType == 8 && a.PaperCoated == 2,"MatteEnvelope")
			, new MappingCondition(a=> a.PaperType == 8,"Envelope")

			, new MappingCondition(a=> a.PaperType == 12,"Synthetic")
			, new MappingCondition(a=> a.PaperType == 13,"NCR")
			, new MappingCondition(a=> a.TexturesSetting,"EmbossedPaper")
			, new MappingCondition(a=> a.PaperCoated == 3,"CoatedGlossLaser")
			, new MappingCondition(a=> a.PaperCoated == 1,"Glossy")
			, new MappingCondition(a=> a.PaperCoated == 2,"CoatedMatteLaser")
			, new MappingCondition(a=> a.PaperType == 2,"Preprinted")
			, new MappingCondition(a=> a.PaperType == 3,"Letterhead")
			, new MappingCondition(a=> a.Punched, "Prepunched")

			, new MappingCondition(a=> a.Color == 10,"Black")
			, new MappingCondition(a=> a.Color != 10 && a.Color != 0,"MultiColor")
			, new MappingCondition(a=> a.PaperType == 1 ,"Recycled")
			, new MappingCondition(a=> a.PaperType == 0 ,"Plain")
		};
		#endregion

		#region public methods
		public string ToEfMediaType(Control obdaviaPrintControl)
		{
			// Linear scan that stops at the first predicate returning true, so later rules are
			// never evaluated for that record.
			foreach (var mappingCondition in _conditions)
			{
				if (mappingCondition.Predicate(obdaviaPrintControl))
				{
					return mappingCondition.EfMediaType;
				}
			}
			// Reached only when no rule matches, e.g. a PaperType outside the listed values with
			// no coating, texture, punching or non-zero color.
			return "Plain";
		}
		#endregion
	}

	/// <summary>
	/// 分岐の表現
	/// </summary>
	internal class MappingCondition
	{
		/// <summary>
		/// Set only by the constructor; the private setters keep each rule fixed once the static
		/// list has been built.
		/// </summary>
		public Predicate<Control> Predicate { get; private set; }
		public string EfMediaType { get; private set; }

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="predicate">条件を比較する</param>
		/// <param name="efMediaType">使うFieryメディア属性名</param>
		public MappingCondition(Predicate<Control> predicate, string efMediaType)
		{
			this.Predicate = predicate;
			this.EfMediaType = efMediaType;
		}

	}
}
