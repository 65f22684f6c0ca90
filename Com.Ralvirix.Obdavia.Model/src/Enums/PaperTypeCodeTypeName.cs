/*
 * A single table of rows drives every lookup: the forward lookups search by code, the reverse
 * lookups search by library or JMF name, and Find makes any search that matches nothing give the
 * first row. That row must stay Plain, or the fallback for unknown names changes.
 */
using System;
using System.Linq;
using Com.Ralvirix.Obdavia.Lang.Properties;
using Com.Ralvirix.Obdavia.Model.Kurofune.Constants;

namespace Com.Ralvirix.Obdavia.Model.Enums
{
    /// <summary>
    /// Converts a paper type code to its screen label, its paper library name and its Kurofune
    /// (JMF) name, and back. Names not in the table are read as Plain. The GW-only types have no
    /// library or JMF name and are shown by their member name when no label exists.
    /// </summary>
    public static class PaperTypeCodeTypeName
    {
        /// <summary>Code, paper library name, JMF name, screen label.</summary>
        private static readonly Tuple<PaperTypeCode, string, string, string>[] _table =
        {
            Tuple.Create(PaperTypeCode.Plain, "plain", KurofunePaperType.Stationery, Resources.Plain),
            Tuple.Create(PaperTypeCode.Recycled, "recycled", KurofunePaperType.Recycled, Resources.RecycledPaper),
            Tuple.Create(PaperTypeCode.PrePrinted, "prePrinted", KurofunePaperType.PrePrinted, (string)null),
            Tuple.Create(PaperTypeCode.Letterhead, "letterhead", KurofunePaperType.Letterhead, Resources.Letterhead),
            Tuple.Create(PaperTypeCode.Label, "labels", KurofunePaperType.Labels, Resources.LabelPaper),
            Tuple.Create(PaperTypeCode.Tab, "tabstock", KurofunePaperType.TabStock, Resources.IndexSheet),
            Tuple.Create(PaperTypeCode.Oht, "transparency", KurofunePaperType.Transparency, Resources.TransparentSheet),
            Tuple.Create(PaperTypeCode.Translucent, "translucent", KurofunePaperType.Translucent, Resources.TracingPaper),
            Tuple.Create(PaperTypeCode.Envelope, "envelope", KurofunePaperType.Envelope, Resources.Envelope),
            Tuple.Create(PaperTypeCode.Magnet, "magnet", KurofunePaperType.Magnetic, Resources.MagnetPaper),
            Tuple.Create(PaperTypeCode.MetallicPearl, "metallicPearl", KurofunePaperType.MetallicPearl, Resources.Metallic),
            Tuple.Create(PaperTypeCode.ClearFile, "clearFile", KurofunePaperType.PlasticFolder, Resources.ClearFile),
            Tuple.Create(PaperTypeCode.Synthetic, "synthetic", KurofunePaperType.Artificial, Resources.SyntheticPaper),
            Tuple.Create(PaperTypeCode.NoCarbonRequired, "ncr", KurofunePaperType.NoCarbonRequired, Resources.APP_NoCarbon),
            Tuple.Create(PaperTypeCode.Postcard, (string)null, (string)null, Resources.obdavia_paper_size_item_Postcard),
            Tuple.Create(PaperTypeCode.Special1, (string)null, (string)null, Resources.obdavia_paper_type_item_SpecialPaper),
        };

        /// <summary>
        /// Returns the first matching row, or _table[0] (Plain) when none matches, so the caller
        /// can read any item without a null check.
        /// </summary>
        private static Tuple<PaperTypeCode, string, string, string> Find(Func<Tuple<PaperTypeCode, string, string, string>, bool> match)
        {
            // The ?? only applies when FirstOrDefault finds no row; it never replaces a matching
            // row.
            return _table.FirstOrDefault(match) ?? _table[0];
        }

        /// <summary>
        /// True for every enum member, including the GW-only types that have no row; false for a
        /// cast number such as 99.
        /// </summary>
        public static bool IsDefined(PaperTypeCode code)
        {
            return Enum.IsDefined(typeof(PaperTypeCode), code);
        }

        public static string GetDisplayNameByType(PaperTypeCode code)
        {
            // A null label falls through to the member name: PrePrinted has a row but no label, so
            // it shows "PrePrinted"; Universal has no row and shows "Universal".
            return _table.FirstOrDefault(x => x.Item1 == code)?.Item4 ?? code.ToString();
        }

        public static string GetDisplayNameByPaperLibName(string libName)
        {
            // An unknown library name becomes Plain, so it shows the Plain label rather than the
            // name itself.
            return GetDisplayNameByType(GetPaperTypeCodeFromLibName(libName));
        }

        /// <summary>Null for a type the paper library does not know.</summary>
        public static string GetPaperLibName(PaperTypeCode code)
        {
            // This uses FirstOrDefault directly rather than Find, so there is no fallback to
            // Plain; Postcard, Special1 and codes without a row give null.
            return _table.FirstOrDefault(x => x.Item1 == code)?.Item2;
        }

        public static PaperTypeCode GetPaperTypeCodeFromLibName(string libName)
        {
            // The Item2 != null test keeps a null libName from matching the Postcard row. The ==
            // comparison is case-sensitive: "ncr" gives NoCarbonRequired, but "NCR" falls back to
            // Plain.
            return Find(x => x.Item2 != null && x.Item2 == libName).Item1;
        }

        public static string GetKurofunePaperTypeName(PaperTypeCode code)
        {
            // A code whose row has no JMF name, such as Postcard, or a code with no row, falls
            // back to Plain's name, KurofunePaperType.Stationery.
            return Find(x => x.Item1 == code && x.Item3 != null).Item3;
        }

        public static PaperTypeCode GetPaperTypeCodeFromJmf(string jmfName)
        {
            // The null guard works as in GetPaperTypeCodeFromLibName; an unmatched or null JMF
            // name gives Plain.
            return Find(x => x.Item3 != null && x.Item3 == jmfName).Item1;
        }
    }
}
