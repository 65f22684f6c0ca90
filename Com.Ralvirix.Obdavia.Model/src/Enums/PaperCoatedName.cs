/*
 * Each conversion looks up one row of a four-column table by one column and returns another column
 * of that same row. Every public method goes through Find, so all conversions share the same
 * matching and fallback rules.
 */
using System;
using System.Linq;
using Com.Ralvirix.Obdavia.Lang.Properties;
using Com.Ralvirix.Obdavia.Model.Kurofune.Constants;

namespace Com.Ralvirix.Obdavia.Model.Enums
{
    /// <summary>
    /// Converts a coating code to its screen label, its paper library name and its JMF coating,
    /// and back. Anything not in the table is read as NoCoat.
    /// </summary>
    public static class PaperCoatedName
    {
        /// <summary>Code, paper library name, JMF coating, screen label.</summary>
        private static readonly Tuple<PaperCoatedCode, string, MediaCoatingEnum, string>[] _table =
        {
            Tuple.Create(PaperCoatedCode.NoCoat, "None", MediaCoatingEnum.MA_NONE, Resources.MediaDetailMediaCatalogCoatedPaperNone),
            Tuple.Create(PaperCoatedCode.Gloss, "gloss", MediaCoatingEnum.MA_GLOSSY, Resources.MediaDetailMediaCatalogCoatedPaperGloss),
            Tuple.Create(PaperCoatedCode.GlossGassed, "highGloss", MediaCoatingEnum.MA_HIGH_GLOSS, Resources.MediaDetailMediaCatalogCoatedPaperStrong),
            Tuple.Create(PaperCoatedCode.Matte, "mat", MediaCoatingEnum.MA_MATTE, Resources.MediaDetailMediaCatalogCoatedPaperMatt),
        };

        /// <summary>
        /// Returns the first row that matches, or else row 0. NoCoat must therefore stay the first
        /// entry of the table.
        /// </summary>
        private static Tuple<PaperCoatedCode, string, MediaCoatingEnum, string> Find(Func<Tuple<PaperCoatedCode, string, MediaCoatingEnum, string>, bool> match)
        {
            return _table.FirstOrDefault(match) ?? _table[0];
        }

        /// <summary>Screen label of a coating code.</summary>
        public static string GetPaperCoatedName(PaperCoatedCode code)
        {
            // A cast code outside the table, such as (PaperCoatedCode)7, gets the NoCoat label.
            return Find(x => x.Item1 == code).Item4;
        }

        public static string GetPaperLibName(PaperCoatedCode code)
        {
            return Find(x => x.Item1 == code).Item2;
        }

        public static PaperCoatedCode GetPaperCoatedTypeFromPaperLibName(string libName)
        {
            // Library names are compared with ordinal, case-sensitive equality. For example,
            // "Gloss" matches no row because the table holds "gloss", so the result is NoCoat.
            return Find(x => x.Item2 == libName).Item1;
        }

        public static string GetDisplayNameFromPaperLibName(string libName)
        {
            return Find(x => x.Item2 == libName).Item4;
        }

        public static MediaCoatingEnum GetJmfPaperCoatedName(PaperCoatedCode code)
        {
            return Find(x => x.Item1 == code).Item3;
        }

        public static PaperCoatedCode GetPaperCoatedTypeFromJmfCoatedName(MediaCoatingEnum jmfName)
        {
            // This reverses GetJmfPaperCoatedName: Matte gives MA_MATTE, and MA_MATTE gives Matte
            // again. Any JMF value that is not in the table gives NoCoat.
            return Find(x => x.Item3 == jmfName).Item1;
        }
    }
}
